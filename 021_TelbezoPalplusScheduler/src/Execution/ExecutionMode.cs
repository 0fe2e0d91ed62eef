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

        /// <summary>
        /// The standard scheduler runs samples one after the other, without a schedule.
        /// </summary>
        Standard = NonScheduled,

        /// <summary>
        /// The overlapping scheduler runs the samples' jobs by a schedule.
        /// </summary>
        Overlapped = Scheduled,
    }
}
