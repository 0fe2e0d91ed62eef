namespace Telbezo.Palplus.Scheduler.Execution {
    using Telbezo.Palplus.SampleLibrary;
    
    
    /// <summary>
    /// Chain of responsibility for samples. Processing continues only while each processor returns
    /// true.
    /// </summary>
    internal interface ISampleProcessor {
        
        /// <summary>
        /// Adds a sample processor that handles the sample after successfuly checking one of the following scenarios:
        /// - Locked by claiming instrument
        /// </summary>
        bool ProcessSample(ISample sample);
        
        /// <summary>
        /// Each processor is called in a chain of processor until one of them returns false or the last process has been processed.
        /// </summary>
        void AppendProcessor(ISampleProcessor processor);
    }
}
