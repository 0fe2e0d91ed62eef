namespace Telbezo.Palplus.Scheduler {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.Scheduler.DtoImplementation;
    using Telbezo.Palplus.Scheduler.Implementation;
    using Telbezo.Palplus.PalPlusApi;    
    
    
    public interface ISampleExecutionService : IService {
        
        /// <summary>
        /// Builds a sample from an id and a description. The id is what ReadSchedule and
        /// GetExecutionLog later use to look the sample up.
        /// </summary>
        ISample CreateSample (string sampleId, SampleDescription sampleDescription);
        
        /// <summary>
        /// Calculates a timing information based on the samples.
        /// Attention: Each sample that is executed will be only calculated once!
        /// </summary>
        /// <param name="clientId">ID of the client as received in the Lock method</param>
        /// <param name="samples">The array of samples.</param>
        void CalculateSchedule (string clientId, IEnumerable<ISample> samples);

        /// <summary>
        /// Overload without a client id. It behaves like the clientId overload, which requires the
        /// id received from Lock.
        /// </summary>
        void CalculateSchedule (IEnumerable<ISample> samples);
        
        /// <summary>
        /// Deletes all timing information and locked executionvessel identifiers.
        /// </summary>
        /// <remarks>
        /// There is no way to invalidate only some of the timing information. However, it is always more safe to invalidate
        /// a larger amount of samples than too few. If not all samples are invalidated, this might lead to conflicting
        /// situations (e.g. frozen executions).
        /// </remarks>
        void DeleteSchedule();

        /// <summary>
        /// Reads the entire that was previous calculated by the CalculateSchedule method
        /// regardless of the samples used for the calculation.
        /// Use <see cref="ReadSchedule"/> if you're only interested in the schedule for certain samples.
        /// The timing information returned by this method might not be up to date, depending on your
        /// scheduler settings.
        /// </summary>
        /// <returns>the current schedule.</returns>
        ITimingInformation ReadEntireSchedule();

        /// <summary>
        /// Reads any calculated schedule for the given samples.
        /// If no schedule is available, this method will return an empty result.
        /// The timing information returned by this method might not be up to date, depending on your
        /// scheduler settings.
        /// </summary>
        /// <param name="sampleIds">The sample ids the schedule shall be read for.</param>
        /// <param name="includeResources">If set to true, the result will also contain the resource usage table.</param>
        /// <returns>the current schedule for the samples</returns>
        ITimingInformation ReadSchedule(IList<string> sampleIds, bool includeResources);
        
        /// <summary>
        /// Notifies when the schedule has been updated.
        /// This event is fired only if it subscribed, otherwise it is not called.
        /// </summary>
        event EventHandler ScheduleUpdated;
        
        /// <summary>
        /// Notifies the execution engine events.
        /// </summary>
        event EventHandler<ScheduleEventArgs> ScheduleExecutionEvent;

        /// <summary>
        /// Gets the execution status.
        /// </summary>
        /// <returns>An object with the process status.</returns>
        SampleExecutionStatus GetSampleExecutionStatus();

        /// <summary>
        /// Gets the execution status for a sample
        /// </summary>
        /// <param name="clientId">The client's identification</param>
        /// <returns>An object with the process status.</returns>
        SampleExecutionStatus GetSampleExecutionStatus(string clientId);

        /// <summary>
        /// Gets the execution status.
        /// </summary>
        /// <returns>An object with the process status.</returns>
        SequenceStatus GetSequenceStatus();

        /// <summary>
        /// Gets the execution status for a client.
        /// </summary>
        /// <param name="clientId">The client's identification</param>
        /// <returns>An object with the process status.</returns>
        SequenceStatus GetSequenceStatus(string clientId);

        /// <summary>
        /// Executes an sample
        /// In order to use these functions there need to be either an existing locked resource or some valid timing information should exist for the samples.
        /// </summary>
        /// <param name="clientId">Client identification chosen by attachee</param>
        /// <param name="samples">List of samples to execute</param>
        /// <param name="useOverlappableScheduler">Use an overlapping scheduling for executing the sample list</param>
        void ExecuteSamples(string clientId, IEnumerable<ISample> samples, Boolean useOverlappableScheduler);

        /// <summary>
        /// Executes an sample
        /// In order to use these functions there need to be either an existing locked resource or some valid timing information should exist for the samples.
        /// </summary>
        /// <param name="samples">List of samples to execute</param>
        /// <param name="useOverlappableScheduler">Use an overlapping scheduling for executing the sample list</param>
        void ExecuteSamples(IEnumerable<ISample> samples, Boolean useOverlappableScheduler);
        
        /// <summary>
        /// Notifies, when the sample state has been changed.
        /// </summary>
        event EventHandler<SampleStateChangedEventArgs> SampleStateChanged;

        /// <summary>
        /// Notifies when a sequence was aborted.
        /// </summary>
        event EventHandler SequenceAborted;
        
        /// <summary>
        /// Tests whether a sample is already executed
        /// </summary>
        /// <param name="clientId">Client identification chosen by attachee</param>
        /// <returns>true --> Another client is not running a sample</returns>
        bool CanExecuteSample(string clientId);

        /// <summary>
        /// Tests whether a sample is already executed
        /// </summary>
        /// <returns>true --> Scheduler is not running a sample</returns>
        bool CanExecuteSample();
        
        /// <summary>
        /// Returns a data transfer object with status data and the execution log.
        /// </summary>
        /// <param name="clientId">The client id of the client which currently executes the sample</param>
        /// <param name="sampleId">The sample id which is executed</param>
        IExecutionLogData GetExecutionLogAsDto (string clientId, string sampleId);
        
        /// <summary>
        /// Returns a data transfer object with status data and the execution log.
        /// </summary>
        /// <param name="sampleId">the sample id which is executed</param>
        IExecutionLogData GetExecutionLogAsDto(string sampleId);

        /// <summary>
        /// Returns the execution log as stream.
        /// </summary>
        /// <param name="clientId">The client id of the client which currently executes the sample</param>
        /// <param name="sampleId">The sample id which is executed</param>
        Stream GetExecutionLog(string clientId, string sampleId);

        /// <summary>
        /// Stops all samples owned by clientId
        /// </summary>
        /// <param name="clientId">Client the samples belong to</param>
        void StopMySamples(string clientId);

        /// <summary>
        /// Stops all samples that are queued.
        /// </summary>
        void StopMySamples();

        /// <summary>
        /// Aborts all samples owned by clientId
        /// </summary>
        /// <param name="clientId">Client the samples belong to</param>
        void AbortMySamples(string clientId);

        /// <summary>
        /// Aborts all samples that are queued.
        /// </summary>
        void AbortMySamples();

        /// <summary>
        /// Aborts all samples that were started by roleName
        /// </summary>
        /// <param name="roleName">Role name</param>
        void AbortTheirSamples(string roleName);

        /// <summary>
        /// Aborts all queued samples. 
        /// </summary>
        void AbortAllSamples();

        /// <summary>
        /// Tests whether a sample is already executed
        /// </summary>
        /// <param name="clientId">Client identification chosen by attachee</param>
        /// <returns>true --> Next sample(s) ready to be executed</returns>
        bool IsCdsReady(string clientId);

        /// <summary>
        /// Tests whether a sample is already executed
        /// </summary>
        /// <returns>true --> Next sample(s) ready to be executed</returns>
        bool IsCdsReady();

        /// <summary>
        /// Sets the cds ready states, allows executing samples after this client ConnectToScheduler have been called for another time.
        /// This needs to be set to cdsReady = True after cycle protection occured to continue sample execution.
        /// </summary>
        /// <param name="clientId">Client identification chosen by attachee</param>
        /// <param name="state">CDS ready state to be set, true == ready la</param>
        void SetCdsReady(string clientId, bool state);

        /// <summary>
        /// Sets the cds ready states, allows executing samples after this client ConnectToScheduler have been called for another time.
        /// This needs to be set to cdsReady = True after cycle protection occured to continue sample execution.
        /// </summary>
        /// <param name="state">CDS ready state to be set, true == ready la</param>
        void SetCdsReady(bool state);
    }
}
