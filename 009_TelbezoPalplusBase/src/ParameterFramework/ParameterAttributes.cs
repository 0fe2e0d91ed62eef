using System;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Enumeration holding all attributes a parameter might have
    /// </summary>
    [Flags]
    public enum ParameterAttributes
    {
        /// <summary>
        /// Undefined
        /// </summary>
        None = 0,
        // Names other parts use; each stands where Enum.ToString keeps giving the original name.
        Required = Mandatory,
        /// <summary>
        /// Mandatory
        /// </summary>
        Mandatory = 1,
        /// <summary>
        /// Read only for user
        /// </summary>
        ReadOnly = 2,
        /// <summary>
        /// Access from Client
        /// </summary>
        ClientAccessible = 4,
        /// <summary>
        /// Persistent over sessions
        /// </summary>
        Persistent = 8,
        /// <summary>
        /// Self initialization from HAL
        /// </summary>
        SelfInitialized = 16,
        /// <summary>
        /// Tooltip available
        /// </summary>
        Documented = 32,
        /// <summary>
        /// Relative precision. Required for some ValueFormatters.
        /// </summary>
        RelativePrecision = 64,
        /// <summary>
        /// Can be data logged
        /// </summary>
        DataLoggable = 128,
        /// <summary>
        /// Is versionable
        /// </summary>
        Versionable = 256,
        Output = OutputParameter,
        OUT = OutputParameter,
        /// <summary>
        /// Output parameter
        /// </summary>
        OutputParameter = 512,
        /// <summary>
        /// Local system access only
        /// </summary>
        LocalSystem = 1024,
        /// <summary>
        /// Hardware based instead of user setting.
        /// </summary>
        HardwareBased = 2048,

        // Further values other parts use.
        IsMutable = 4096,
        IsOptional = 8192,
        HideConfirmation = 16384
    }
}
