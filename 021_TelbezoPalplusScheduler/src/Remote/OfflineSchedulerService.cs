/*
 * Implements the scheduler service interfaces without a connected instrument. Validation and
 * script creation are passed to ScriptValidatorHelper and ScriptFactory, while execution is
 * simulated on a thread-pool worker that walks the samples with fixed delays and raises
 * SampleStateChanged for each state change. A single abort flag is set by any stop or abort call
 * and cleared by ExecuteSamples, and is shared between callers and the worker. The worker also
 * publishes progress through currentSequenceStatus, which GetSequenceStatus returns. Locking,
 * readiness and access-mode calls either accept everything or only log, and settings reads and
 * writes return fresh defaults.
 */
namespace Telbezo.Palplus.Scheduler.Remote
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;

    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Scheduler.DtoImplementation;
    using Telbezo.Palplus.Scheduler.Implementation;
    using Telbezo.Palplus.SampleLibrary;

    using NLog;

    public class OfflineSchedulerService : ISampleExecutionService, ISampleCreationService, ISchedulerTestingService,
                                           ISchedulerAdministrationService, IService
    {
        /// <summary>
        /// Upper bound on script size reported by DefaultOfflineSchedulerSettings, which the
        /// constructor copies into the static SampleValidator.MaximumScriptSize.
        /// </summary>
        internal const int MaximumScriptSizeOffline = 2048000;

        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.Remote.OfflineSchedulerService");

        /// <summary>
        /// A new GUID per instance, so two instances never share a client id; ClientId returns it
        /// and ValidateSample stamps it onto each validated sample.
        /// </summary>
        private readonly string OfflineClientId = Guid.NewGuid().ToString();
        private readonly IMachineDataService dataService;

        private readonly ScriptValidatorHelper scriptValidatorHelper;

        /// <summary>
        /// Shared between caller threads and the execution worker; set by every stop and abort
        /// method, cleared only at the start of ExecuteSamples, and read by
        /// CanExecuteSample(string).
        /// </summary>
        private bool abort;

        /// <summary>
        /// Replaced by the worker at the start and end of a run and mutated in between; both
        /// GetSequenceStatus overloads return this same object rather than a snapshot.
        /// </summary>
        private SequenceStatus currentSequenceStatus = SequenceStatus.Empty;

        public OfflineSchedulerService(IMachineDataService dataService)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            this.dataService = dataService;
            // ReadSchedulerSettings always yields new defaults, so the validator limit becomes
            // MaximumScriptSizeOffline (2048000); being set on the type, it applies to every
            // SampleValidator use in the process.
            ISchedulerSettings settings = this.ReadSchedulerSettings();
            SampleValidator.MaximumScriptSize = settings.MaximumScriptSize;
            // The helper is built with SchedulerSettings.Instance(), not with the offline defaults
            // read above, and with a new MachineObjectDataCache per service instance.
            this.scriptValidatorHelper = new ScriptValidatorHelper(this.dataService,
                                                                   SchedulerSettings.Instance(),
                                                                   new MachineObjectDataCache());
            // Loaded at construction, before any ScriptFactory-based CreateMethod or
            // CreateProcedure call can be made on this instance.
            ScriptFactory.LoadGrammar();
        }

        /// <summary>
        /// Unlike the client-id overload further down, this overload ignores the abort flag and
        /// always reports true.
        /// </summary>
        public bool CanExecuteSample()
        {
            return true;
        }

        public event EventHandler<SampleStateChangedEventArgs> SampleStateChanged = delegate { };

        public event EventHandler SequenceAborted;

        public event EventHandler<StoppedAtNextActivityEventArgs> StoppedAtNextActivity;

        public IEnumerable<string> GetConnectedCds()
        {
            throw new NotImplementedException();
        }

        public string ClientId
        {
            get
            {
                return this.OfflineClientId;
            }
        }

        /// <summary>
        /// Locks are not tracked: every lock request succeeds, Unlock does nothing, and CanLock
        /// always reports true, whatever client id is given.
        /// </summary>
        public bool Lock(string cdsDescription)
        {
            return true;
        }

        public bool Lock(string clientId, string cdsDescription)
        {
            return this.Lock(cdsDescription);
        }

        public void Unlock()
        {
        }

        public void Unlock(string clientId)
        {
            this.Unlock();
        }

        public bool CanLock()
        {
            return true;
        }

        public bool CanLock(string clientId)
        {
            return this.CanLock();
        }

        /// <summary>
        /// The passed settings are not stored; the caller gets a new default instance, so a
        /// following ReadSchedulerSettings does not reflect them.
        /// </summary>
        public ISchedulerSettings WriteSchedulerSettings(ISchedulerSettings newSettings)
        {
            return new DefaultOfflineSchedulerSettings();
        }

        public string GetSystemConfigurationInformation()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Access mode is only logged; GetAccessMode keeps reporting ReadWrite.
        /// </summary>
        public void SetAccessMode(string clientId, SchedulerAccessMode newMode)
        {
            logger.Debug("SetAccessMode client={0} mode={1}", clientId, newMode);
        }

        public void SetAccessMode(SchedulerAccessMode newMode)
        {
            logger.Debug("SetAccessMode client={0} mode={1}", this.ClientId, newMode);
        }

        public SchedulerAccessMode GetAccessMode()
        {
            return SchedulerAccessMode.ReadWrite;
        }

        public ISample CreateSample(IJobBuilder builder, string jobId, string displayName)
        {
            return builder.Create(jobId, displayName);
        }

        /// <summary>
        /// The display name comes from the description's own ScriptDefinition, so the caller
        /// supplies only the sample id.
        /// </summary>
        public ISample CreateSample(string sampleId, SampleDescription sampleDescription)
        {
            return sampleDescription.Create(sampleId, sampleDescription.ScriptDefinition.DisplayName);
        }

        public bool ValidateSample(string clientId, ISample sampleToValidate, out ErrorLogger errorLogger)
        {
            return this.ValidateSample(sampleToValidate, out errorLogger);
        }

        public bool ValidateSample(ISample sampleToValidate, out ErrorLogger errorLogger)
        {
            // The sample is tagged with this instance's GUID before validation, overwriting any
            // client id it carried; the clientId overload above discards its argument, so it tags
            // the same way.
            sampleToValidate.AssignedClientId = this.OfflineClientId;
            return this.scriptValidatorHelper.ValidateScript(sampleToValidate, out errorLogger);
        }

        public bool ValidateMethod(string clientId, IMethod methodToValidate, out ErrorLogger errorLogger)
        {
            return this.ValidateMethod(methodToValidate, out errorLogger);
        }

        public bool ValidateMethod(IMethod methodToValidate, out ErrorLogger errorLogger)
        {
            return this.scriptValidatorHelper.ValidateScript(methodToValidate, out errorLogger);
        }

        public bool ValidateProcedure(string clientId, IProcedure procedureToValidate, out ErrorLogger errorLogger)
        {
            return this.ValidateProcedure(procedureToValidate, out errorLogger);
        }

        public bool ValidateProcedure(IProcedure procedureToValidate, out ErrorLogger errorLogger)
        {
            return this.scriptValidatorHelper.ValidateScript(procedureToValidate, out errorLogger);
        }

        public List<IParameterDescription> GetProcedureParameterDescriptions(IProcedure procedure)
        {
            return this.scriptValidatorHelper.GetProcedureParameterDescriptions(procedure);
        }

        public SequenceStatus GetSequenceStatus(string clientId)
        {
            return this.currentSequenceStatus;
        }

        /// <summary>
        /// Returns as soon as the work is queued; progress is reported only through
        /// SampleStateChanged and currentSequenceStatus. Each sample takes about 1500 ms after an
        /// initial 500 ms pause, so three samples run for roughly 500 + 3 × 1500 = 5000 ms.
        /// </summary>
        public void ExecuteSamples(string clientId, IEnumerable<ISample> samples, bool useOverlappableScheduler)
        {
            if (clientId == null)
            {
                throw new ArgumentNullException("clientId");
            }

            if (samples == null)
            {
                throw new ArgumentNullException("samples");
            }

            // Count() enumerates the caller's sequence here, and ToList at the bottom enumerates
            // it again to build the copy the worker uses, so later changes to the caller's
            // collection do not reach the worker.
            logger.Debug("ExecuteSamples {0}", samples.Count());

            // Clearing the flag here means a stop requested before this call has no effect on this
            // run.
            this.abort = false;

            ThreadPool.QueueUserWorkItem(state =>
                {
                    // state is the list built by samples.ToList() at the bottom of the call;
                    // copying it again gives the worker an indexable list for the next-sample
                    // lookahead.
                    var list = ((IEnumerable<ISample>)state).ToList();
                    foreach (var sample in list)
                    {
                        logger.Debug("Sample:{0}", sample);
                        sample.State = SampleState.Queued;
                        // SampleStateChanged always holds an empty handler, so it is raised without
                        // a null check even when there is no subscriber.
                        this.SampleStateChanged(this, new SampleStateChangedEventArgs(clientId, sample.SampleId, sample.State, "", DateTime.Now));

                        // Ready (waiting for its start) is set without raising an event; the next
                        // event a subscriber sees for this sample is Running, Aborted or Done.
                        sample.State = SampleState.Ready;
                    }

                    // An abort during queueing skips the pause, so the second loop starts at once
                    // and marks every sample Aborted.
                    if (!this.abort)
                    {
                        Thread.Sleep(500);
                    }

                    // EndTime estimates 1500 ms per sample from now; for example, 4 samples give
                    // StartTime + 6000 ms. The 500 ms pause already spent is not included.
                    this.currentSequenceStatus =
                        new SequenceStatus { StartTime = DateTime.Now, EndTime = DateTime.Now.AddMilliseconds(list.Count * 1500) };
                    var sampleIndex = 0;
                    foreach (var sample in list)
                    {
                        // Incremented before use, so sampleIndex is the zero-based position of the
                        // following sample: with 3 samples the first pass reads list[1], and on
                        // the third pass 3 < 3 fails and NextSample is not reassigned.
                        sampleIndex++;
                        // Once abort is set, every remaining sample is reported as Aborted and
                        // gets no Running or completion state.
                        if (this.abort)
                        {
                            sample.State = SampleState.Aborted;
                            this.SampleStateChanged(this, new SampleStateChangedEventArgs(clientId, sample.SampleId, sample.State, "", DateTime.Now));
                            continue;
                        }

                        sample.State = SampleState.Running;
                        // CurrentSample uses this.ClientId while the events use the clientId
                        // argument, so the two differ when the clientId overload is called with
                        // another id.
                        this.currentSequenceStatus.CurrentSample = new SampleStateInfo(this.ClientId, sample.SampleId, sample.State) {
                            StartTime = DateTime.Now,
                            EndTime = DateTime.Now.AddMilliseconds(1500)
                        };
                        if (sampleIndex < list.Count)
                        {
                            // The next sample still shows Ready here, since its state is only
                            // changed when the loop reaches it.
                            var nextSample = list[sampleIndex];
                            this.currentSequenceStatus.NextSample = new SampleStateInfo(this.ClientId, nextSample.SampleId, nextSample.State) {
                                StartTime = DateTime.Now.AddMilliseconds(1500),
                                EndTime = DateTime.Now.AddMilliseconds(3000)
                            };
                        }

                        // Running is raised after CurrentSample and NextSample are updated, so a
                        // handler calling GetSequenceStatus sees the new values.
                        this.SampleStateChanged(this, new SampleStateChangedEventArgs(clientId, sample.SampleId, sample.State, "", DateTime.Now));

                        // The flag is checked only before the wait. An abort set during the 1500
                        // ms sleep still lets this sample end as Done, and one set just before the
                        // check skips the wait but also ends in Done.
                        if (!this.abort)
                        {
                            Thread.Sleep(1500);
                        }

                        sample.State = SampleState.Done;
                        this.SampleStateChanged(this, new SampleStateChangedEventArgs(clientId, sample.SampleId, sample.State, "", DateTime.Now));
                    }

                    // Reset so GetSequenceStatus reports an empty sequence after the run; an
                    // aborted run ends here too.
                    this.currentSequenceStatus = SequenceStatus.Empty;
                }, samples.ToList());
        }

        public void ExecuteSamples(IEnumerable<ISample> samples, bool useOverlappingScheduler)
        {
            this.ExecuteSamples(this.ClientId, samples, useOverlappingScheduler);
        }

        /// <summary>
        /// Stays false after any stop or abort until the next ExecuteSamples call clears the flag.
        /// </summary>
        public bool CanExecuteSample(string clientId)
        {
            return !this.abort;
        }

        public void ExecuteSampleForTesting(string clientId, ISample sample, bool executeStepwise,
                                                   bool suppressAnyCleanupAndReset)
        {
            throw new NotImplementedException();
        }

        public void ExecuteSampleForTesting(ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            throw new NotImplementedException();
        }

        public IExecutionLogData GetExecutionLogAsDto(string sampleId)
        {
            return this.GetExecutionLogAsDto(this.ClientId, sampleId);
        }

        /// <summary>
        /// No execution is looked up: for sample id "S1" the log text is "Executed S1" whether or
        /// not that sample ran, and the other fields keep their defaults.
        /// </summary>
        public IExecutionLogData GetExecutionLogAsDto(string clientId, string sampleId)
        {
            return new OfflineExecutionLogData() { ExecutionLog = "Executed " + sampleId };
        }

        public Stream GetExecutionLog(string clientId, string sampleId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Stop and abort are the same here. Each of these six methods sets the one shared flag and
        /// ignores the client id or role name, so one caller's stop ends every run on this
        /// instance.
        /// </summary>
        public void StopMySamples(string clientId)
        {
            this.abort = true;
        }

        public void StopMySamples()
        {
            this.abort = true;
        }

        public void AbortMySamples(string clientId)
        {
            this.abort = true;
        }

        public void AbortMySamples()
        {
            this.abort = true;
        }

        public void AbortTheirSamples(string roleName)
        {
            this.abort = true;
        }

        public void AbortAllSamples()
        {
            this.abort = true;
        }

        /// <summary>
        /// Readiness is not tracked; IsCdsReady always reports true and SetCdsReady only logs.
        /// </summary>
        public bool IsCdsReady(string clientId)
        {
            return true;
        }

        public bool IsCdsReady()
        {
            return true;
        }

        public void SetCdsReady(string clientId, bool state)
        {
            logger.Debug("SetCdsReady client={0} state={1}", clientId, state);
        }

        public void SetCdsReady(bool state)
        {
            logger.Debug("SetCdsReady client={0} state={1}", this.ClientId, state);
        }

        public void DisableStepwiseExecution()
        {
            throw new NotImplementedException();
        }

        public void StepToNextActivity()
        {
            throw new NotImplementedException();
        }

        public void CalculateSchedule(IEnumerable<ISample> samples)
        {
            throw new NotImplementedException();
        }

        public void DeleteSchedule()
        {
            throw new NotImplementedException();
        }

        public void CalculateSchedule(string clientId, IEnumerable<ISample> samples)
        {
            throw new NotImplementedException();
        }

        public ITimingInformation ReadSchedule(IList<string> sampleIds, bool includeResources)
        {
            throw new NotImplementedException();
        }

        public ITimingInformation ReadEntireSchedule()
        {
            throw new NotImplementedException();
        }

        public SampleExecutionStatus GetSampleExecutionStatus()
        {
            throw new NotImplementedException();
        }

        public SampleExecutionStatus GetSampleExecutionStatus(string clientId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the live object the worker mutates, not a copy.
        /// </summary>
        public SequenceStatus GetSequenceStatus()
        {
            return this.currentSequenceStatus;
        }

        public event EventHandler ScheduleUpdated;

        public event EventHandler<ScheduleEventArgs> ScheduleExecutionEvent;

        public void DisableExecutor()
        {
            throw new NotImplementedException();
        }

        public void EnableExecutor()
        {
            throw new NotImplementedException();
        }

        public int GetTotalNumberOfQueuedSamples()
        {
            throw new NotImplementedException();
        }

        public int GetNumberOfQueuedSamples(string clientId)
        {
            throw new NotImplementedException();
        }

        public int GetNumberOfQueuedSamples()
        {
            throw new NotImplementedException();
        }

        public int GetTotalNumberOfRunningSamples()
        {
            throw new NotImplementedException();
        }

        public ISampleTimingInformation ReadTimingInformationData(string methodName, string methodHash)
        {
            throw new NotImplementedException();
        }

        public void WriteTimingInformationData(string methodName, string methodVersion,
                                                      ISampleTimingInformation sampleTimingInformationData)
        {
            throw new NotImplementedException();
        }

        public void DeleteTimingInformationData(string methodName, string methodHash)
        {
            throw new NotImplementedException();
        }

        public void DeleteAllTimingInformationData()
        {
            throw new NotImplementedException();
        }

        public int GetNumberOfStoredTimingInfos()
        {
            throw new NotImplementedException();
        }

        public SampleExecutionInformation CurrentlyRunningSample(string clientId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Passes straight to ScriptFactory; this service adds no validation or size check of its
        /// own.
        /// </summary>
        public IMethod CreateMethod(string methodEntryPoint, string methodScript)
        {
            return ScriptFactory.CreateMethodFromScript(methodEntryPoint, methodScript);
        }

        public IMethod CreateMethod(
            string methodEntryPoint,
            IEnumerable<IParameterDescription> sampleListParameters,
            IDictionary<string, object> methodParameterValues,
            ScriptReturnValueType returnValueType,
            IProcedure procedure)
        {
            return ScriptFactory.CreateMethodFromProcedure(methodEntryPoint, sampleListParameters, methodParameterValues, returnValueType, procedure);
        }

        public IProcedure CreateProcedure(string procedureEntryPoint, string procedureScript)
        {
            return ScriptFactory.CreateProcedureFromScript(procedureEntryPoint, procedureScript);
        }

        public IProcedure CreateProcedureFromSubprocedures(
            string enclosingProcedureName,
            IEnumerable<IParameterDescription> enclosingProcedureParameters,
            IEnumerable<IDictionary<string, object>> subProceduresParameterValues,
            IEnumerable<ScriptReturnValueType> returnValueTypes,
            IEnumerable<IProcedure> subProcedures)
        {
            return ScriptFactory.CreateProcedureFromSubprocedures(enclosingProcedureName, enclosingProcedureParameters,
                subProceduresParameterValues, returnValueTypes, subProcedures);
        }

        public ISchedulerSettings ReadSchedulerSettings()
        {
            return new DefaultOfflineSchedulerSettings();
        }

        public ISchedulerSettings WriteSchedulerSettings(string clientId, ISchedulerSettings newSettings)
        {
            return new DefaultOfflineSchedulerSettings();
        }
    }

    /// <summary>
    /// Defaults returned by every settings read or write. ScriptSyntaxVersion and MaximumScriptSize
    /// have private setters, so outside this class they keep the values set in the constructor.
    /// </summary>
    internal class DefaultOfflineSchedulerSettings : ISchedulerSettings
    {
        public int BufferTime { get; set; }
        public SchedulerAccessMode AccessMode { get; set; }
        public bool ResetRobotWhenGoingIdle { get; set; }
        public bool TemporarySuppressResetRobot { get; set; }
        public bool AutomaticResetOnAbort { get; set; }
        public bool AutomaticResetOnError { get; set; }
        public ErrorReaction ErrorReactionMode { get; set; }
        public string ScriptSyntaxVersion { get; private set; }
        public long MaximumScriptSize { get; private set; }
        public bool EnableDebugInExecutionLog { get; set; }
        public bool DisableTerminalStopDuringRun { get; set; }

        internal DefaultOfflineSchedulerSettings()
        {
            this.BufferTime = 0;
            // The settings report ReadOnly while the service's GetAccessMode reports ReadWrite;
            // the two values are independent.
            this.AccessMode = SchedulerAccessMode.ReadOnly;
            this.ResetRobotWhenGoingIdle = true;
            this.AutomaticResetOnAbort = true;
            this.TemporarySuppressResetRobot = false;
            this.AutomaticResetOnError = true;
            this.ErrorReactionMode = ErrorReaction.ShowMessageYesNo;
            this.ScriptSyntaxVersion = "0.1";
            this.MaximumScriptSize = OfflineSchedulerService.MaximumScriptSizeOffline;
        }
    }

    /// <summary>
    /// Log object returned by GetExecutionLogAsDto; apart from ExecutionLog, its fields keep their
    /// defaults.
    /// </summary>
    internal class OfflineExecutionLogData : IExecutionLogData, IDisposable
    {
        public SampleState FinalState { get; set; }
        public string ExecutionLog { get; set; }
        /// <summary>
        /// True only once a non-null ReturnValue is assigned, which GetExecutionLogAsDto never
        /// does.
        /// </summary>
        public bool HasReturnValue { get { return this.ReturnValue != null;} }
        public object ReturnValue { get; set; }
        /// <summary>
        /// Errors yields nothing, so HasErrors is always false.
        /// </summary>
        public bool HasErrors { get { return this.Errors.Any(); } }
        public IEnumerable<ILocalizableError> Errors { get { yield break; } }

        public IEnumerable<string> GetTimeNames()
        {
            throw new System.NotImplementedException();
        }

        public TimeSpan GetTime(string name)
        {
            throw new System.NotImplementedException();
        }

        public bool FakeInjectionPerformed { get; set; }
        public bool HasIncubationTemperature { get; set; }
        public int IncubationTemperatureMinimum { get; set; }
        public int IncubationTemperatureMaximum { get; set; }
        public int IncubationTemperatureAverage { get; set; }
        /// <summary>
        /// These private setters are not called within this class, so both values stay false.
        /// </summary>
        public bool SkippedSample { get; private set; }
        public bool SequenceAborted { get; private set; }

        /// <summary>
        /// Holds no resources, so Dispose has nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
