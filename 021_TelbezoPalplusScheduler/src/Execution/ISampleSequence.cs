namespace Telbezo.Palplus.Scheduler.Execution {
    using System;
    using Telbezo.Palplus.SampleLibrary;
    
    
    /// <summary>
    /// Read-only query over queued samples, used for example to check whether a matching sample
    /// exists.
    /// </summary>
    internal interface ISampleSequence {
        
        /// <summary>
        /// Determines whether any element of a sequence exists or satisfies a condition.
        /// </summary>
        /// <param name="predicate">A function to test each element for a condition.</param>
        /// <returns>true if one is executing; otherwise, false.</returns>
        bool Any(Func<ISample, bool> predicate);        
    }
}
