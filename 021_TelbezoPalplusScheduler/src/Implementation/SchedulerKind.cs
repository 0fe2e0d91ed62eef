namespace Telbezo.Palplus.Scheduler.Implementation {
    /// <summary>
    /// Selects the scheduler, matching the useOverlappingScheduler flag of ExecuteSamples.
    /// </summary>
    public enum SchedulerKind {
        
        StandardScheduler = 0,
        
        OverlappingScheduler = 1,
    }
}
