using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Defines the subsystems a machine object can be visible to.
    /// </summary>
    [Flags]
    public enum VisibilityComponents
    {
        /// <summary>
        /// The machine subsystem.
        /// </summary>
        Machine = 1,

        /// <summary>
        /// The terminal subsystem.
        /// </summary>
        Terminal = 2,

        // Names other parts use; each stands where Enum.ToString keeps giving the original name.
        DirectExecutionDriver = Driver,
        /// <summary>
        /// The driver subsystem.
        /// </summary>
        Driver = 4
    }
}
