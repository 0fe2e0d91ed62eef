namespace Telbezo.Palplus.Scheduler {
    using Telbezo.Palplus.SampleLibrary;
    
    
    /// <summary>
    /// Receives samples for later execution. The batch processors remove handled samples from this
    /// list again.
    /// </summary>
    internal interface ISampleQueue {
        
        /// <summary>
        /// Adds a sample to the list
        /// </summary>
        /// <param name="sample">Sample to add</param>
        void AddSample(ISample sample);
    }
}
