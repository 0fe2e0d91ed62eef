namespace Telbezo.Palplus.Scheduler.DtoImplementation {
    /// <summary>
    /// Kind of Script (Sample, Method or Cycle)
    /// </summary>
    public enum ScriptKind {
        
        /// <summary>
        /// SAMPLE
        /// </summary>
        Sample = 0,
        
        /// <summary>
        /// METHOD
        /// </summary>
        Method = 1,
        
        /// <summary>
        /// CYCLE
        /// </summary>
        Cycle = 2,
    }
}
