namespace Telbezo.Palplus.Scheduler.Implementation {
    using System;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;
    
    
    /// <summary>
    /// Represents a jitter handling strategy.
    /// </summary>
    public interface IJitterStrategy {
        
        /// <summary>
        /// Handle jitter type.
        /// </summary>
        /// <param name="jitteringActionBlock">Jittering action block.</param>
        /// <param name="elapsedTime">Elapsed time of the jitter</param>
        void HandleJitter(ActionBlock jitteringActionBlock, TimeSpan elapsedTime);
    }
}
