namespace Telbezo.Palplus.Scheduler.Implementation {
    /// <summary>
    /// Selects the scheduler, matching the useOverlappingScheduler flag of ExecuteSamples.
    /// </summary>
    public enum SchedulerKind {
        
        StandardScheduler = 0,
        
        OverlappingScheduler = 1,
        // Names the scheduler's code uses that this enum lacked.
        Standard = StandardScheduler,
        Overlapping = OverlappingScheduler
    }
}
