using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Defines an activity's functionality behavior.
    /// </summary>
    [Flags, PublicAPI]
    public enum ActivityCharacteristics
    {
        // Names other parts use for these values (the values are written as numbers).
        Default = None,
        /// <summary>
        /// No characteristic flags are set.
        /// </summary>
        None = 0,

        /// <summary>
        /// The activity has output parameters.
        /// </summary>
        HasOutputParameters = 1 << 1,

        /// <summary>
        /// The activity does not require to check values against plausibility
        /// </summary>
        BypassPlausibilityChecks = 1 << 2,

        /// <summary>
        /// Concurrenty executing multiple activities at the same time
        /// </summary>
        IsConcurrentlyExecutable = 1 << 3,

        // Further values other parts use.
        CanRunWithoutMachineContext = 1 << 4
    }
}
