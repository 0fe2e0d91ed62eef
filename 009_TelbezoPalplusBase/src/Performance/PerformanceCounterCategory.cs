using System;

namespace Telbezo.Palplus.Base.Performance
{
    /// <summary>
    /// Categories of Performance Counter to be collected.
    /// </summary>
    [Flags]
    public enum PerformanceCounterCategory
    {
        /// <summary>
        /// Not assigned to a category.
        /// </summary>
        None = 0,
        /// <summary>
        /// Memory related counters.
        /// </summary>
        Memory = 0x01,
        /// <summary>
        /// Process related counters.
        /// </summary>
        Process = 0x02,
        /// <summary>
        /// Windows related counters.
        /// </summary>
        OS = 0x04,
        /// <summary>
        /// Workload counters.
        /// </summary>
        WorkLoad = 0x08,
        /// <summary>
        /// Communication (TCP) counters.
        /// </summary>
        Communication = 0x10,
        /// <summary>
        /// PalBus specific counters.
        /// </summary>
        PalBus = 0x20,
        /// <summary>
        /// All categories.
        /// </summary>
        All = 0x3F,

        // Further values other parts use.
        Generic = 0x40,
        CustomerApplications = 0x80
    }
}
