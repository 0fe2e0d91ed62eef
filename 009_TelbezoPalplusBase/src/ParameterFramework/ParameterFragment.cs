using System;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Enumeration holding information on how to read a parameter.
    /// </summary>
    [Flags]
    public enum ParameterFragment
    {
        /// <summary>
        /// Undefined setting.
        /// </summary>
        None = 0,

        /// <summary>
        /// Read from memory buffer.
        /// </summary>
        MemoryRead = 1,

        /// <summary>
        /// Read from hardware device.
        /// </summary>
        HardwareRead = 2,

        /// <summary>
        /// Read from memory first and only read from hardware if memory is not available.
        /// </summary>
        All = MemoryRead + HardwareRead
    }
}
