namespace Telbezo.Palplus.Scheduler {
    using System;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.PalPlusApi;
    
    
    /// <summary>
    /// Testing and measurement operations. The stored timing information here is keyed by method
    /// name plus method hash, so a changed script is stored as a separate entry.
    /// </summary>
    public interface ISchedulerTestingService : IService {
        
        /// <summary>
        /// Stops processing of any samples.
        /// All samples queued, whether its executed or not, will be cleared and are not executed any more.
        /// </summary>
        void DisableExecutor ();
        
        /// <summary>
        /// Enables processing queued samples.
        /// </summary>
        void EnableExecutor ();
        
        /// <summary>
        /// Returns the total number of queued samples.
        /// </summary>
        Int32 GetTotalNumberOfQueuedSamples ();
        
        /// <summary>
        /// Returns number of queued samples by the client id.
        /// </summary>
        /// <param name="clientId"> Client id </param>
        Int32 GetNumberOfQueuedSamples (string clientId);
        
        /// <summary>
        /// Returns number of queued samples by the client id.
        /// Client id will be generated automatically in the library.
        /// </summary>
        Int32 GetNumberOfQueuedSamples ();
        
        /// <summary>
        /// Returns the total number of running samples.
        /// </summary>
        Int32 GetTotalNumberOfRunningSamples ();
        
        /// <summary>
        /// Reads the stored timing information for one method name and hash pair.
        /// </summary>
        ISampleTimingInformation ReadTimingInformationData (string methodName, string methodHash);
        
        /// <summary>
        /// Stores timing information under the given method name and hash pair.
        /// </summary>
        void WriteTimingInformationData (string methodName, string methodHash, ISampleTimingInformation sampleTimingInformationData);
        
        /// <summary>
        /// Removes the timing information for one method name and hash pair.
        /// </summary>
        void DeleteTimingInformationData (string methodName, string methodHash);
        
        /// <summary>
        /// Removes every stored timing entry.
        /// </summary>
        void DeleteAllTimingInformationData ();
        
        /// <summary>
        /// Returns how many timing entries are stored.
        /// </summary>
        Int32 GetNumberOfStoredTimingInfos ();
    }
}
