namespace Telbezo.Palplus.Scheduler.Execution {
    /// <summary>
    /// Whether samples run against a calculated schedule or without one.
    /// </summary>
    internal enum ExecutionMode {
        
        /// <summary>
        /// Runs without a schedule.
        /// </summary>
        NonScheduled = 0,
        
        /// <summary>
        /// Runs against a calculated schedule.
        /// </summary>
        Scheduled = 1,
    }
}
