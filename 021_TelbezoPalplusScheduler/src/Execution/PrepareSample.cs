using System;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Prepare a sample before running it (e.g. init objects)
    /// </summary>
    internal class PrepareSample : SampleProcessor
    {
        private string clientId;
        private IMachineLayerAccess machineLayerAccess;
        private IMachineStatusService statusService;
        private IMachineDataService dataService;
        private IMachineExecutionService executionService;
        private ISchedulerSettings schedulerSettings;
        private SchedulerConfiguration schedulerConfiguration;
        private ISampleSequence sampleCollection;

        /// <summary>
        /// Sets the properties needed to prepare a sample
        /// </summary>
        /// <param name="machineLayerAccess">SiLA methods machine access object.</param>
        /// <param name="schedulerSettings">Settings from default files and options file to use.</param>
        public PrepareSample(string clientId, IMachineLayerAccess machineLayerAccess, IMachineStatusService machineStatusService, IMachineDataService machineDataService, IMachineExecutionService machineExecutionService, SchedulerConfiguration schedulerConfiguration, SchedulerSettings schedulerSettings, ISampleSequence sampleCollection)
        {
            this.clientId = clientId;
            this.machineLayerAccess = machineLayerAccess;
            this.statusService = machineStatusService;
            this.dataService = machineDataService;
            this.executionService = machineExecutionService;
            this.schedulerSettings = schedulerSettings.ReadSettings();
            this.schedulerConfiguration = schedulerConfiguration;
            this.sampleCollection = sampleCollection;
        }

        /// <summary>
        /// Checks Preconditions: Script is not null
        /// Script MethodName and MethodHash are not null
        /// <exception cref="InvalidOperationException">Script not initialized properly</exception>
        /// </summary>
        protected override void CheckPreconditions(ISample sample)
        {
            // Throws InvalidOperationException for a missing script, but PalSchedulerException for
            // a missing method name or hash.
            if (sample.Script == null)
            {
                throw new InvalidOperationException("Sample.Script not set.");
            }
            if (string.IsNullOrEmpty(sample.Script.MethodName) || string.IsNullOrEmpty(sample.Script.MethodHash))
            {
                throw new PalSchedulerException("Sample.Script MethodName/MethodHash not set.");
            }
        }

        /// <summary>
        /// Initialize all the necessary objects for the sample (also Sample.Context).
        /// Instantiates also an execution logs file where the log shall be saved.
        /// Sets the Sample.Context.* dependent objects (SchedulerSettings, ErrorLogger and ParserEnvironment).
        /// </summary>
        protected override bool DoProcess(ISample sample)
        {
            // Debug output in the execution log is never enabled for encrypted script sources.
            bool enableDebug = !(sample.Script.Source is EncryptedScriptSource) && schedulerSettings.EnableDebugInExecutionLog;

            sample.Context.MachineLayerAccess = machineLayerAccess;
            sample.Context.ScriptCache = sample.Batch.ScriptCache;
            sample.Context.SchedulerSettings = schedulerSettings;
            // The first argument, 500, is passed to the in-memory logger; this code does not show
            // what it limits.
            sample.Context.ExecutionLogger = new SampleExecutionMemoryLogger(500, clientId, sample.SampleId, sample.Script.MethodName, schedulerConfiguration.ExecutionLogStorageDirectory, schedulerConfiguration.ExecutionLogStoreCount, schedulerConfiguration.ExecutionLogExceptionDetails, enableDebug);
            // Uses Context.ErrorLogger, which must already be set because it is not assigned here.
            sample.Context.ParserEnvironment = new ParserEnvironment(sample, sample.Context.ErrorLogger, machineLayerAccess.MachineObjectCache, statusService, dataService, executionService);

            // Must be set before the duplicate check below, which compares against this client id.
            sample.AssignedClientId = sample.Context.ClientId;
            sample.AssignedExecutionLogger = sample.Context.ExecutionLogger;
            sample.ParserEnvironment = sample.Context.ParserEnvironment;
            sample.ParserEnvironment.SchedulerSettings = sample.Context.SchedulerSettings;

            // A sample whose id and client id match a queued sample is refused and the pipeline
            // stops.
            if (sampleCollection.Any(queuedSample => sample.SampleId == queuedSample.SampleId && sample.AssignedClientId == queuedSample.AssignedClientId))
            {
                ErrorLogger logger = new ErrorLogger();
                logger.AddDuplicateSampleIdError(sample.AssignedClientId, sample.SampleId, false);
                sample.Refuse(logger.LastErrorReason);
                return false;
            }

            // The sample script parses, checks and times the expanded text (the runnable program).
            sample.ExpandScript();
            sample.Script.PlainTextScript = sample.GetScript();
            return true;
        }
    }
}
