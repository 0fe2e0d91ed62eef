namespace Telbezo.Palplus.Scheduler.Implementation {
    /// <summary>
    /// Kinds of runtime events raised during schedule execution.
    /// </summary>
    public enum ScheduleRuntimeEvent {
        
        ActionBlockStarted = 0,
        
        ActionBlockFinished = 1,
        
        ActionBlockJitters = 2,
        
        ExecutionStarted = 3,
        
        ExecutionStopped = 4,

        // Names the integration controls' overlapping chart uses for the same events.
        ActionBlockJitter = ActionBlockJitters,

        PlanExecutionStarted = ExecutionStarted,

        PlanExecutionEnded = ExecutionStopped,
    }
}
