/*
 * Runs the scheduler service by wiring six machine-layer services into helpers for locking, sample
 * queues, robot resource locks, script validation and performance data, and by turning client
 * calls into work for a batch processor. The constructor validates and stores the services,
 * subscribes to terminal notifications and client state changes, and registers the performance
 * provider. Start must run before the schedule, execution, status and abort calls, because it
 * creates the SampleListExecutor and BatchProcessor those calls use. When the robot lock is held
 * for the requested scheduler kind, samples wait in one of two queues until the robot lock
 * controller signals that the lock is free. Sample state changes come back through
 * OnSampleStateChanged, which raises SampleStateChanged and then applies the sample's error
 * reaction strategy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Xml;
using System.Runtime.CompilerServices;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Performance;
using Telbezo.Palplus.Base.Session;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.DtoImplementation;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using NLog;
using Telbezo.Palplus.Scheduler.Execution;
using Telbezo.Palplus.Scheduler.DtoImplementation;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// The controller class for the palPlus scheduler service
    /// </summary>
    public sealed class SchedulerController : IDisposable, IApplicationService, IService, IScheduleEventNotifier
    {
        /// <summary>
        /// Named logger used for queue activity and for warnings logged just before a
        /// PalOperationFailedException is thrown.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.SchedulerController");

        /// <summary>
        /// The maximum of action block replan calls for each downtime
        /// </summary>
        public const int RecalculationThreshold = 5;
        /// <summary>
        /// Static, so one count is shared by every instance in the process. Start increments it
        /// inside its lock after a real start, and Stop decrements it only when the state was
        /// Running.
        /// </summary>
        private static int numberOfActiveSchedulers;

        /// <summary>
        /// Object interface
        /// </summary>
        private readonly IMachineDataService machineDataService;
        private readonly IMachineExecutionService machineExecutionService;
        private readonly IMachineStatusService machineStatusService;
        private readonly IMachineControlService machineControlService;
        private readonly IMachineMaintenanceService machineMaintenanceService;
        /// <summary>
        /// Assigned inside the constructor's null-guarded block rather than with the other
        /// services, and Dispose unsubscribes ClientStateChanged only when it is set.
        /// </summary>
        private readonly IMachineLocalService machineLocalService;

        /// <summary>
        /// Configuration
        /// </summary>
        private readonly SchedulerConfiguration schedulerConfiguration = SchedulerConfiguration.Instance();
        /// <summary>
        /// Settings are fetched with ReadSettings at each use rather than held in a field. As a
        /// result, values written by WriteSchedulerSettings or SetAccessMode reach samples that are
        /// prepared afterwards.
        /// </summary>
        private readonly SchedulerSettings schedulerSettings = SchedulerSettings.Instance();

        /// <summary>
        /// Cache
        /// </summary>
        private readonly MethodCache methodCache = new MethodCache();
        /// <summary>
        /// The same cache instance is handed to ScriptValidatorHelper in the constructor and to
        /// SampleListExecutor in Start.
        /// </summary>
        private readonly MachineObjectDataCache machineObjectDataCache = new MachineObjectDataCache();

        /// <summary>
        /// Adapter to the Coordinatedstate machine
        /// </summary>
        private readonly CSObjectCoordinator csObjectCoordinator;

        /// <summary>
        /// Variables
        /// </summary>
        private readonly LocalSampleList localSampleList;
        /// <summary>
        /// Moves from Instanciated to Running only in Start, and back to Instanciated only in Stop.
        /// IsServiceRunning reads it directly.
        /// </summary>
        private ServiceState serviceState = ServiceState.Instanciated;
        private readonly TimingInformationStore timingInformationStore = TimingInformationStore.Instance;
        /// <summary>
        /// Null until Start runs. SetStepwiseExecutionMode checks IsServiceRunning before touching
        /// it, but most other members use it without a check.
        /// </summary>
        private SampleListExecutor sampleListExecutor;
        /// <summary>
        /// Makes Dispose idempotent, so the Dispose call inside Stop followed by an explicit
        /// Dispose does the cleanup only once.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// a list of all sample-ids which can run in overlapping and may be queued if the robot is locked by the standard scheduler
        /// </summary>
        private readonly List<ISample> queuedOverlappingSamples = new List<ISample>();
        /// <summary>
        /// Holds samples that were requested for the standard scheduler while the robot lock was
        /// held. OnRobotLockReturned resubmits this queue only after the overlapping queue is
        /// empty.
        /// </summary>
        private readonly List<ISample> queuedStandardSamples = new List<ISample>();
        private readonly RobotResoureLockController robotResoureLockController;
        /// <summary>
        /// Created in Start. Execution, schedule, abort and stop calls are delegated to it, so they
        /// depend on Start having run.
        /// </summary>
        private BatchProcessor batchProcessor;
        /// <summary>
        /// Jobs that ReadSchedule reports. CalculateSchedule passes it to the batch processor, and
        /// DeleteSamples removes jobs from it after releasing their resources.
        /// </summary>
        private readonly JobList sampleList;
        /// <summary>
        /// Set by CalculateSchedule and cleared by DeleteSchedule. It lets a calculated schedule be
        /// deleted even while the batch processor reports that samples are executing.
        /// </summary>
        private bool isCalculateScheduleCall;
        private readonly ScriptValidatorHelper scriptValidatorHelper;
        private readonly LockAndRoleManager lockAndRoleManager;
        private MachineLayerAccess machineLayerAccess;
        /// <summary>
        /// Kept in a field so the same provider that was registered with PerformanceDataCollector
        /// stays reachable from this controller.
        /// </summary>
        private readonly SchedulerPerformanceProvider schedulerPerformanceProvider;

        /// <summary>
        /// IScheduleEventNotifier members
        /// </summary>
        public event EventHandler ScheduleUpdated;
        public event EventHandler<ScheduleEventArgs> ScheduleExecutionEvent;
        public event EventHandler<SampleStateChangedEventArgs> SampleStateChanged;
        public event EventHandler SequenceAborted;
        public event EventHandler<StoppedAtNextActivityEventArgs> StoppedAtNextActivity;

        /// <summary>
        /// Constructs the scheduler and takes care that he is registered at the notification service.
        /// </summary>
        /// <param name="machineDataService"></param>
        /// <param name="machineExecutionService"></param>
        /// <param name="machineStatusService"></param>
        /// <param name="machineControlService"></param>
        /// <param name="machineMaintenanceService"></param>
        /// <param name="machineLocalService"></param>
        internal SchedulerController(IMachineDataService machineDataService,
            IMachineExecutionService machineExecutionService,
            IMachineStatusService machineStatusService,
            IMachineControlService machineControlService,
            IMachineMaintenanceService machineMaintenanceService,
            IMachineLocalService machineLocalService)
        {
            // Each service is checked before anything is stored, so a null argument fails fast
            // with the parameter name. In that case no subscription or client session has been
            // opened yet.
            if (machineDataService == null)
                throw new ArgumentNullException("machineDataService");
            if (machineExecutionService == null)
                throw new ArgumentNullException("machineExecutionService");
            if (machineStatusService == null)
                throw new ArgumentNullException("machineStatusService");
            if (machineControlService == null)
                throw new ArgumentNullException("machineControlService");
            if (machineMaintenanceService == null)
                throw new ArgumentNullException("machineMaintenanceService");
            if (machineLocalService == null)
                throw new ArgumentNullException("machineLocalService");

            // machineLocalService is not stored here; it is assigned together with its event
            // subscription below.
            this.machineDataService = machineDataService;
            this.machineControlService = machineControlService;
            this.machineExecutionService = machineExecutionService;
            this.machineStatusService = machineStatusService;
            this.machineMaintenanceService = machineMaintenanceService;

            // These helpers receive the already validated service references, so none of them is
            // ever built around a null service.
            machineLayerAccess = new MachineLayerAccess(this.machineDataService, this.machineExecutionService, this.machineStatusService);
            this.csObjectCoordinator = new CSObjectCoordinator(this.machineDataService, this.machineExecutionService);

            // The lock manager is bounded by the configured maximum number of connected clients.
            // Its NumberOfReservedLocks count is what the exclusive-mode checks compare against.
            this.lockAndRoleManager = new LockAndRoleManager(this.schedulerConfiguration.MaxNumberOfConnectedCds, machineControlService);
            this.localSampleList = new LocalSampleList(this.machineStatusService);
            // Subscribed for the controller's lifetime. OnNewNotificationReceived reacts only to
            // Terminal notifications, by aborting every sample.
            this.machineStatusService.NotificationReceived += OnNewNotificationReceived;

            // Subscribe to client state changes
            if (machineLocalService != null)
            {
                this.machineLocalService = machineLocalService;
                this.machineLocalService.ClientStateChanged += HandleClientStateChanged;
            }

            // Init the parameter validator
            SampleValidator.MaximumScriptSize = schedulerSettings.ReadSettings().MaximumScriptSize;

            // Shared by ExecuteSamplesInternal, CanExecuteSample and the queue retry path, and
            // passed into SampleListExecutor and BatchProcessor in Start.
            this.robotResoureLockController = new RobotResoureLockController(machineControlService);

            this.sampleList = new JobList();
            // The validator reads the maximum script size and other limits through
            // schedulerSettings, and it shares the object data cache.
            scriptValidatorHelper = new ScriptValidatorHelper(machineDataService, schedulerSettings, machineObjectDataCache);

            // Reset access Mode
            machineLocalService.OpenClientSession(MachineAccessHelper.SchedulerClientId, ClientLocation.ControlModule, string.Empty, "Scheduler Component");

            // Registered with the process-wide collector during construction, so the sample count
            // is reported even before Start. The count comes from localSampleList.
            this.schedulerPerformanceProvider = new SchedulerPerformanceProvider(this);
            PerformanceDataCollector.Instance.AddPerformanceProvider(schedulerPerformanceProvider);
        }

        /// <summary>
        /// Dispose pattern
        /// <see cref="http://msdn.microsoft.com/de-de/library/b1yfkh5e"/>
        /// </summary>
        public void Dispose()
        {
            // Runs the managed cleanup and then suppresses the finalizer, so Dispose(false) is not
            // called later for this instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The finalizer passes false, which only sets the disposed flag. The executor and the
        /// event subscriptions are left alone.
        /// </summary>
        ~SchedulerController() { Dispose(false); }

        private void Dispose(bool disposing)
        {
            // A second call returns at once, so the executor is never disposed twice.
            if (this.disposed) return;

            // Managed members are touched only on the explicit Dispose path. During finalization,
            // other objects may already have been finalized.
            if (disposing)
            {
                if (this.sampleListExecutor != null)
                    this.sampleListExecutor.Dispose();

                if (this.machineLocalService != null)
                    this.machineLocalService.ClientStateChanged -= HandleClientStateChanged;
            }

            this.disposed = true;
        }

        private void OnNewNotificationReceived(object sender, NotificationEventArgs notificationEvent)
        {
            // Every other notification kind is ignored. Because the origin is Terminal,
            // AbortAllSamples calls AbortAll instead of AbortCurrentBatch.
            if (notificationEvent.NotificationEvent == Notification.Terminal)
            {
                logger.Info("Notification received: {0}", notificationEvent.NotificationEvent);
                AbortAllSamples(AbortOrigin.Terminal);
            }
        }

        private void HandleClientStateChanged(object sender, ClientSessionEventArgs e)
        {
            // Forwards client session changes so the lock manager can update its reservations and
            // roles.
            this.lockAndRoleManager.OnClientStateChanged(e.Client, e.State);
        }

        public void DeleteSchedule()
        {
            // An empty job list returns early. In that case batchProcessor is never touched and
            // ScheduleUpdated is not raised.
            if (sampleList.Count == 0)
                return;

            // While samples run, only a schedule that came from CalculateSchedule may be deleted.
            // Any other delete throws PalOperationFailedException after a warning is logged.
            if (batchProcessor.IsExecutingSamples && !isCalculateScheduleCall)
            {
                logger.Warn("Cannot delete schedule while samples are executed.");
                throw new PalOperationFailedException("Cannot delete schedule while samples are executed.");
            }

            if (isCalculateScheduleCall)
                isCalculateScheduleCall = false;

            // The flag is reset before the delete, so a later delete during execution is refused
            // again unless CalculateSchedule runs first.
            batchProcessor.DeleteSchedule();
            NotifyScheduleUpdated(EventArgs.Empty);
        }

        public void CalculateSchedule(string clientId, IEnumerable<ISample> samples)
        {
            // Runs before the lock check and before the flag is set, so a call made while samples
            // execute changes nothing.
            if (batchProcessor.IsExecutingSamples)
            {
                logger.Warn("Cannot calculate schedule while samples are executed.");
                throw new PalOperationFailedException("Cannot calculate schedule while samples are executed.");
            }
            isCalculateScheduleCall = true;
            lockAndRoleManager.HasLockAndThrowExceptionIfNot(clientId);

            // The samples are prepared as ExecuteSamples prepares them, and their jobs join the
            // schedule ReadSchedule reads.
            foreach (var sample in samples)
            {
                // Unlike ExecuteSamplesInternal, no OnSampleStateChanged handler is attached here,
                // so these samples raise no SampleStateChanged events through this controller.
                sample.AssignedClientId = clientId;
                sample.Context.SchedulerSettings = schedulerSettings.ReadSettings();
                sample.Context.ClientId = clientId;
                sample.Context.ClientRoleName = lockAndRoleManager.GetAssignedRole(clientId);
                sample.Status.Enqueue();
            }
            // The batch processor receives sampleList, which is the list ReadSchedule later reads.
            batchProcessor.CalculateSchedule(clientId, samples, sampleList);
            NotifyScheduleUpdated(EventArgs.Empty);
        }

        public ITimingInformation ReadEntireSchedule()
        {
            // The result always carries non-null ActionBlockTimings and AllocatedResources lists,
            // even when the schedule is empty.
            var ti = new DtoImplementation.TimingInformation();
            var atiList = new List<IActionBlockTimingInformation>();
            ti.ActionBlockTimings = atiList;
            ti.AllocatedResources = new List<IResourceDescription>();

            var jl = batchProcessor.GetSchedule().ToList();
            // An empty schedule returns without querying machine resources, so AllocatedResources
            // stays an empty list.
            if (jl.Count == 0)
                return ti;

            int atiId = 0;
            ti.AllocatedResources = GetAvailableResourceDescriptions();

            foreach (var j in jl)
            {
                var actionBlocksPerSample = new List<IActionBlockTimingInformation>();
                foreach (var ab in j.ActionBlocks)
                {
                    // Action blocks that match in type, resource id, resource index, start time
                    // and duration are merged into one shared entry. For example, two samples that
                    // both hold a block on one resource at index 0, starting at 10 with duration
                    // 5, produce one entry with id 0, and each sample gets a reference to it
                    // carrying its own action block id.
                    var tempActionBlockTi = new ActionBlockTimingInformation(atiId, ab.Type, ab.AssignedResource.ResourceType, ab.AssignedResource.Identifier, ab.AssignedResourceIndex, ab.StartTime, ab.Duration);
                    // check if action block is already in atiList
                    var abAlreadyInList = atiList.Find(other => other.Type == tempActionBlockTi.Type
                                                             && other.AssignedResourceId == tempActionBlockTi.AssignedResourceId
                                                             && other.AssignedResourceIndex == tempActionBlockTi.AssignedResourceIndex
                                                             && other.StartTime == tempActionBlockTi.StartTime
                                                             && other.Duration == tempActionBlockTi.Duration);
                    ActionBlockTimingInformation masterActionBlockTi;

                    if (abAlreadyInList == null)
                    {
                        atiList.Add(tempActionBlockTi);
                        masterActionBlockTi = tempActionBlockTi;
                        // The id grows only when a new entry is added, so the shared entries are
                        // numbered 0, 1, 2 and so on without gaps, in the order they are first
                        // seen.
                        atiId++;
                    }
                    else
                        masterActionBlockTi = (ActionBlockTimingInformation)abAlreadyInList;
                    // Only ActionBlockTimingInformation objects are ever added to atiList, so the
                    // cast above always holds.
                    actionBlocksPerSample.Add(new ActionBlockTimingInformationReference(ab.Id, masterActionBlockTi));
                }
                // Each sample keeps the job's start time and its own list of references. Sample
                // order follows the order of the schedule.
                var sti = new DtoImplementation.SampleTimingInformation(j.Id, j.StartTime, actionBlocksPerSample);
                ti.AddSampleTimingInfo(sti);
            }

            return ti;
        }

        /// <summary>
        /// Reads the controller's own job list rather than asking the batch processor. It uses the
        /// same deduplication as ReadEntireSchedule.
        /// </summary>
        public ITimingInformation ReadSchedule(IList<string> sampleIds, bool includeResources)
        {
            var ti = new DtoImplementation.TimingInformation();
            // Resources are filled before the job loop, so the result lists them even when no job
            // matches. ReadEntireSchedule behaves differently on an empty schedule.
            ti.AllocatedResources = GetAvailableResourceDescriptions();

            /* Build a DTO of the schedule that is in the Scheduler internal memory */
            int atiId = 0;
            var atiList = new List<IActionBlockTimingInformation>();

            var jl = sampleList.ToList();
            foreach (var j in jl)
            {
                // A null id list selects every job. Otherwise a job is included only if its id
                // appears in the list, found by a linear Contains search.
                if (sampleIds == null || sampleIds.Contains(j.Id))
                {
                    var actionBlocksPerSample = new List<IActionBlockTimingInformation>();
                    foreach (var ab in j.ActionBlocks)
                    {
                        var tempActionBlockTi = new ActionBlockTimingInformation(atiId, ab.Type, ab.AssignedResource.ResourceType, ab.AssignedResource.Identifier, ab.AssignedResourceIndex, ab.StartTime, ab.Duration);
                        // check if action block is already in atiList
                        var abAlreadyInList = atiList.Find(other => other.Type == tempActionBlockTi.Type
                                                                 && other.AssignedResourceId == tempActionBlockTi.AssignedResourceId
                                                                 && other.AssignedResourceIndex == tempActionBlockTi.AssignedResourceIndex
                                                                 && other.StartTime == tempActionBlockTi.StartTime
                                                                 && other.Duration == tempActionBlockTi.Duration);
                        ActionBlockTimingInformation masterActionBlockTi;

                        if (abAlreadyInList == null)
                        {
                            atiList.Add(tempActionBlockTi);
                            masterActionBlockTi = tempActionBlockTi;
                            atiId++;
                        }
                        else
                            masterActionBlockTi = (ActionBlockTimingInformation)abAlreadyInList;
                        actionBlocksPerSample.Add(new ActionBlockTimingInformationReference(ab.Id, masterActionBlockTi));
                    }
                    var sti = new DtoImplementation.SampleTimingInformation(j.Id, j.StartTime,
                                                                                              actionBlocksPerSample);
                    ti.AddSampleTimingInfo(sti);
                }
            }
            // The shared action block list is attached only after all selected jobs have been
            // processed.
            ti.ActionBlockTimings = atiList;
            return ti;
        }

        public SampleExecutionStatus GetSampleExecutionStatus(string clientId)
        {
            // A null client id is treated as the empty string before it is passed to the batch
            // processor or the local list.
            if (clientId == null)
                clientId = string.Empty;

            var status = SampleExecutionStatus.Empty;
            // After Start, the batch processor answers. Before Start, the status is built from
            // localSampleList, and only when it reports running samples; otherwise
            // SampleExecutionStatus.Empty is returned.
            if (batchProcessor != null)
            {
                status = batchProcessor.GetExecutionStatus(clientId);
            }
            else if (localSampleList != null && localSampleList.RunningSampleCount > 0)
            {
                status.IsRunning = true;
                List<SampleStateInfo> sampleStatus = new List<SampleStateInfo>();
                IEnumerable<ISample> samples = null;
                // Each entry is tagged with the requested client id and the sample's current
                // state.
                samples = localSampleList.GetAll(clientId);
                foreach (ISample sample in samples)
                {
                    sampleStatus.Add(new SampleStateInfo(clientId, sample.SampleId, sample.State));
                }
                status.SampleStates = sampleStatus;
            }
            return status;
        }

        public SequenceStatus GetSequenceStatus(string clientId)
        {
            if (clientId == null)
                clientId = string.Empty;

            // Stays null when Start has not created the batch processor.
            SequenceStatus status = null;

            if (batchProcessor != null)
                status = batchProcessor.GetSequenceStatus(clientId);

            return status;
        }

        private IEnumerable<IResourceDescription> GetAvailableResourceDescriptions()
        {
            // Converts each machine resource into a description that keeps its identifier, type
            // and position count.
            var resourceDescriptions = new List<IResourceDescription>();
            foreach (Resource r in machineLayerAccess.GetAvailableResources())
            {
                resourceDescriptions.Add(new ResourceDescription(r.Identifier, r.ResourceType, r.PositionCount));
            }
            return resourceDescriptions;
        }

        public IEnumerable<string> GetConnectedCds()
        {
            return lockAndRoleManager.GetConnectedClientsDescription();
        }

        public bool Lock(string clientId, string cdsDescription)
        {
            bool lockingStateHasChanged;
            // Notification happens only when the lock is granted and the manager reports that the
            // locking state actually changed. A refused lock, or a granted one with no change,
            // notifies nobody.
            bool locked = lockAndRoleManager.Lock(clientId, cdsDescription, out lockingStateHasChanged);
            if (locked)
            {
                if (lockingStateHasChanged)
                    NotifyLockingStateChanged();
            }
            return locked;
        }

        public void Unlock(string clientId)
        {
            // Notifies only when the unlock changed the locking state.
            bool lockingStateChanged = lockAndRoleManager.Unlock(clientId);
            if (lockingStateChanged)
                NotifyLockingStateChanged();
        }

        public bool CanLock(string clientId)
        {
            return lockAndRoleManager.CanLock(clientId);
        }

        public ISchedulerSettings ReadSchedulerSettings()
        {
            return schedulerSettings.ReadSettings();
        }

        public ISchedulerSettings WriteSchedulerSettings(string clientId, ISchedulerSettings newSettings)
        {
            lockAndRoleManager.HasLockAndThrowExceptionIfNot(clientId);
            // Exclusive mode is refused while more than one lock is reserved. The caller's lock
            // has already been checked on the line above.
            if (newSettings.AccessMode == SchedulerAccessMode.Exclusive && lockAndRoleManager.NumberOfReservedLocks > 1)
            {
                logger.Warn("Cannot set exclusive mode: Other CDS are connected too");
                throw new PalOperationFailedException("Cannot set exclusive mode: Other CDS are connected too");
            }
            return schedulerSettings.WriteSettings(newSettings);
        }

        public string GetSystemConfigurationInformation()
        {
            var systemInformation = machineDataService.GetSystemInformation();
            // StringWriter reports UTF-16 as its encoding, so the XML declaration that
            // WriteStartDocument produces names utf-16. The output is one
            // robotConfigurationInformation element with four attributes.
            TextWriter configInfo = new StringWriter(CultureInfo.InvariantCulture);
            XmlWriter writer = new XmlTextWriter(configInfo);
            writer.WriteStartDocument();
            writer.WriteStartElement("robotConfigurationInformation");
            writer.WriteAttributeString("robotName", systemInformation.Name);
            writer.WriteAttributeString("serialNumber", systemInformation.SerialNumber);
            writer.WriteAttributeString("productId", systemInformation.ProductId);
            writer.WriteAttributeString("applicationSoftwareVersion", systemInformation.SoftwareVersion.ToString());
            writer.WriteEndElement();
            writer.WriteEndDocument();
            return configInfo.ToString();
        }

        public void SetAccessMode(string clientId, SchedulerAccessMode newMode)
        {
            lockAndRoleManager.HasLockAndThrowExceptionIfNot(clientId);

            var settings = schedulerSettings.ReadSettings();
            // Settings are written only when the mode really changes. Therefore the exclusive-mode
            // check applies only when switching into Exclusive from another mode.
            if (newMode != settings.AccessMode)
            {
                if (newMode == SchedulerAccessMode.Exclusive && lockAndRoleManager.NumberOfReservedLocks > 1)
                {
                    logger.Info("Already too many CDS connected. Cannot set exclusive mode");
                    throw new PalOperationFailedException(
                        "Already too many CDS connected. Cannot set exclusive mode");
                }
                settings.AccessMode = newMode;
                schedulerSettings.WriteSettings(settings);
            }
        }

        public SchedulerAccessMode GetAccessMode()
        {
            return schedulerSettings.ReadSettings().AccessMode;
        }

        public bool CanExecuteSample(string clientId)
        {
            // A client id that is empty or cannot be parsed as a Guid is rejected before the lock
            // manager is asked.
            if (!IsValidClientId(clientId))
                return false;

            if (!lockAndRoleManager.CanLock(clientId))
                return false;

            // Access mode is read from settings separately for each test.
            bool accessModeParallel = (GetAccessMode() == SchedulerAccessMode.Parallel);
            bool accessModeIsExclusiveAndUserHasGotAccess = (GetAccessMode() == SchedulerAccessMode.Exclusive
                                                             && lockAndRoleManager.NumberOfReservedLocks == 0);
            bool samplesAreExecuting = robotResoureLockController.HasAnyLock();
            bool isSafeRunOrRecoveryActive = machineControlService.CanLockResource(MachineAccessHelper.SchedulerClientId,
                                                                                   RobotResources.SafetyMode);
            bool hasLock = lockAndRoleManager.HasLock(clientId);

            // The client qualifies through any of three conditions: it holds the lock, the mode is
            // Parallel, or the mode is Exclusive with no reserved locks. Even then, the result is
            // true only if the robot lock controller reports any lock or the SafetyMode resource
            // can be locked. For example, in Parallel mode with no robot lock held and SafetyMode
            // not lockable, the result is false.
            if ((hasLock || accessModeParallel || accessModeIsExclusiveAndUserHasGotAccess))
            {
                return samplesAreExecuting || isSafeRunOrRecoveryActive;
            }
            return false;
        }

        private static bool IsValidClientId(string clientId)
        {
            // Null or empty strings fail before Guid parsing.
            if (string.IsNullOrEmpty(clientId))
                return false;

            // Validity means the Guid constructor accepts the string, in any of its supported
            // formats such as 32 hex digits with or without hyphens or braces. Its parse failures
            // are turned into false.
            try
            { new Guid(clientId); }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            return true;
        }

        public void ExecuteSamples(string clientId, IEnumerable<ISample> samples, bool useOverlappableScheduler)
        {
            // Stepwise mode is switched off first. This throws PalInvalidOperationException when
            // the service is not running, and it also confirms any pending step so a paused
            // executor continues.
            DisableStepwiseExecution();
            ExecuteSamplesInternal(clientId, samples, useOverlappableScheduler);
        }

        public void ExecuteSampleForTesting(string clientId, ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            // Unlike ExecuteSamples, this can leave the executor in stepwise mode, where it waits
            // for StepToNextActivity between activities.
            SetStepwiseExecutionMode(executeStepwise);
            if (suppressAnyCleanupAndReset)
            {
                // The suppression flag is stored both on the sample and in the persisted settings.
                // The settings flag stays set after this call.
                sample.SuppressAnyCleanupAndReset = true;
                var settings = schedulerSettings.ReadSettings();
                settings.TemporarySuppressResetRobot = true;
                schedulerSettings.WriteSettings(settings);
            }
            IList<ISample> samples = new List<ISample> { sample };
            // Test samples always use the standard scheduler.
            ExecuteSamplesInternal(clientId, samples, false);
        }

        private void ExecuteSamplesInternal(string clientId, IEnumerable<ISample> samples, bool useOverlappingScheduler)
        {
            // Count() enumerates the sequence. An empty request returns before the lock check, so
            // it never throws.
            if (samples.Count() == 0)
                return;

            // Throws when the client does not hold the lock, before any sample is changed.
            lockAndRoleManager.HasLockAndThrowExceptionIfNot(clientId);

            var usedScheduler = useOverlappingScheduler ? SchedulerKind.Overlapping : SchedulerKind.Standard;
            // If the robot lock controller reports a robot lock for the chosen scheduler kind, the
            // samples are parked in a queue instead of being enqueued now. This request does no
            // further preparation.
            if (robotResoureLockController.HasRobotLock(usedScheduler))
            {
                RetryWhenRobotLockFree(clientId, samples, useOverlappingScheduler);
                return;
            }

            // The role is looked up once and stored in every sample's context. AbortTheirSamples
            // later matches on it.
            var clientRoleName = lockAndRoleManager.GetAssignedRole(clientId);
            foreach (var sample in samples)
            {
                sample.AssignedClientId = clientId;
                sample.Context.SchedulerSettings = schedulerSettings.ReadSettings();
                sample.Context.ClientId = clientId;
                sample.Context.ClientRoleName = clientRoleName;
                // Each submitted sample reports its state changes to OnSampleStateChanged, which
                // drives events and the error reaction strategy.
                sample.SampleStateChanged += OnSampleStateChanged;
                sample.Status.Enqueue();
            }

            var executionMode = useOverlappingScheduler ? ExecutionMode.Overlapped : ExecutionMode.Standard;
            // All samples of one call go into a single batch, with the execution mode taken from
            // the scheduler flag.
            var batch = Batch.Create(clientId, samples, executionMode);
            batchProcessor.AddBatch(batch);
        }

        private void RetryWhenRobotLockFree(string clientId, IEnumerable<ISample> samples, bool useOverlappingScheduler)
        {
            // The log message names the scheduler kind that is not the requested one.
            logger.Info(string.Format(CultureInfo.InvariantCulture,
                "Queue samples for later since {0} scheduler is executing samples",
                useOverlappingScheduler ? "standard" : "overlapping"));
            // The client id is stored on each sample, because OnRobotLockReturned takes the client
            // from the first queued sample.
            foreach (var sample in samples)
                sample.AssignedClientId = clientId;
            if (useOverlappingScheduler)
                queuedOverlappingSamples.AddRange(samples);
            else
                queuedStandardSamples.AddRange(samples);
            // The handler is detached in OnRobotLockReturned once both queues are empty.
            this.robotResoureLockController.RobotLockFree += OnRobotLockReturned;
        }

        /// <summary>
        /// Each RobotLockFree event serves at most one queue, with the overlapping queue first. If
        /// both queues hold samples, the standard queue waits for the next event.
        /// </summary>
        private void OnRobotLockReturned()
        {
            if (queuedOverlappingSamples.Count > 0)
            {
                // The whole queue is resubmitted under the client id of its first sample.
                var clientId = queuedOverlappingSamples.ElementAt(0).AssignedClientId;
                logger.Info("Execute queued samples",
                string.Format(CultureInfo.InvariantCulture,
                              "clientId={0}, samples.SampleListCount={1}, useOverlapingScheduler={2}",
                              clientId, queuedOverlappingSamples.Count(), true));
                if (!lockAndRoleManager.HasLock(clientId))
                {
                    logger.Warn(string.Format("Client '{0}' has no lock. Deleting queued samples.", clientId));
                    // When that client no longer holds the lock, waiting jobs are removed from
                    // sampleList and their resources are released instead of being run.
                    DeleteSamples(job => job.AssociatedSample.State == SampleState.WaitingToStart);
                }
                else
                {
                    ExecuteSamplesInternal(clientId, queuedOverlappingSamples, true);
                }
                // The queue is cleared whether the samples were resubmitted or dropped.
                queuedOverlappingSamples.Clear();
            }
            else if (queuedStandardSamples.Count > 0)
            {
                var clientId = queuedStandardSamples.ElementAt(0).AssignedClientId;
                logger.Info("Execute queued samples",
                    string.Format(CultureInfo.InvariantCulture,
                                  "clientId={0}, samples.SampleListCount={1}, useOverlapingScheduler={2}",
                                  clientId, queuedStandardSamples.Count(), false));

                if (!lockAndRoleManager.HasLock(clientId))
                {
                    logger.Warn(string.Format("Client '{0}' has no lock. Deleting queued samples.", clientId));
                    // The standard path handles a lost lock differently: it stops that client's
                    // samples in localSampleList rather than deleting jobs.
                    this.localSampleList.StopSpecificSamples(clientId);
                }
                else
                {
                    ExecuteSamplesInternal(clientId, queuedStandardSamples, false);
                }
                queuedStandardSamples.Clear();
            }

            // The handler stays attached while either queue still has samples.
            if (queuedOverlappingSamples.Count == 0 && queuedStandardSamples.Count == 0)
                this.robotResoureLockController.RobotLockFree -= OnRobotLockReturned;
        }

        /// <summary>
        /// Gets the time (hh:mm:ss) from given seconds (ss).
        /// </summary>
        /// <param name="seconds">
        /// Seconds to convert to until(s) format.
        /// </param>
        /// <returns>
        /// Returns the converted until(s) format.
        /// </returns>
        public static string GetTimeFromSeconds(int seconds)
        {
            // Days are folded into the hours field, so hours can go beyond 23. For example, 90061
            // seconds is 1 day, 1 hour, 1 minute and 1 second, which gives "25:01:01".
            TimeSpan time = TimeSpan.FromSeconds(seconds);
            return string.Format(CultureInfo.InvariantCulture,
                                 "{0:D2}:{1:D2}:{2:D2}", time.Hours + time.Days * 24, time.Minutes, time.Seconds);
        }

        #region IScheduleEventNotifier implementation
        /// <summary>
        /// Each notifier raises its event only when at least one handler is attached.
        /// </summary>
        public void NotifyScheduleUpdated(EventArgs e)
        {
            if (ScheduleUpdated != null)
                ScheduleUpdated(this, e);
        }

        public void NotifySequenceAborted()
        {
            if (SequenceAborted != null)
                SequenceAborted(this, EventArgs.Empty);
        }

        public void NotifyActionBlockStarted(int actionBlockId, DateTime timeStamp)
        {
            if (ScheduleExecutionEvent != null)
                ScheduleExecutionEvent(this,
                                       new ScheduleEventArgs(ScheduleRuntimeEvent.ActionBlockStarted, actionBlockId,
                                                             timeStamp));
        }

        public void NotifyActionBlockFinished(int actionBlockId, DateTime timeStamp)
        {
            if (ScheduleExecutionEvent != null)
                ScheduleExecutionEvent(this,
                                       new ScheduleEventArgs(ScheduleRuntimeEvent.ActionBlockFinished, actionBlockId,
                                                             timeStamp));
        }

        /// <summary>
        /// A delayed action block is reported as the ActionBlockJitters runtime event.
        /// </summary>
        public void NotifyActionBlockDelayed(int actionBlockId, DateTime timeStamp)
        {
            if (ScheduleExecutionEvent != null)
                ScheduleExecutionEvent(this,
                                       new ScheduleEventArgs(ScheduleRuntimeEvent.ActionBlockJitters, actionBlockId,
                                                             timeStamp));
        }

        /// <summary>
        /// Execution-wide events carry 0 as the action block id.
        /// </summary>
        public void NotifyExecutionStarted(DateTime timeStamp)
        {
            if (ScheduleExecutionEvent != null)
                ScheduleExecutionEvent(this,
                                       new ScheduleEventArgs(ScheduleRuntimeEvent.ExecutionStarted, 0,
                                                             timeStamp));
        }

        public void NotifyExecutionStopped(DateTime timeStamp)
        {
            if (ScheduleExecutionEvent != null)
                ScheduleExecutionEvent(this,
                                       new ScheduleEventArgs(ScheduleRuntimeEvent.ExecutionStopped, 0,
                                                             timeStamp));
        }
        #endregion
        private void NotifyLockingStateChanged()
        {
            // Lock changes are published through the machine status service, not through this
            // controller's events.
            machineStatusService.Notify(Notification.SchedulerLockingStateChanged);
        }

        public IExecutionLogData GetExecutionLogAsDto(string clientId, string sampleId)
        {
            // The log stream is disposed once the DTO has been read.
            using (var streamReader = GetExecutionLog(clientId, sampleId))
            {
                XmlTextReader xmlTextReader = new XmlTextReader(streamReader);
                // With no resolver, the reader does not resolve external resources referenced from
                // the log, such as DTDs.
                xmlTextReader.XmlResolver = null;
                return ExecutionLogData.ReadFromXmlDocument(xmlTextReader);
            }
        }

        /// <summary>
        /// The file name is built as clientId, an underscore and sampleId, with a .log suffix,
        /// inside the configured directory. The caller owns the returned stream and must dispose
        /// it.
        /// </summary>
        internal Stream GetExecutionLog(string clientId, string sampleId)
        {
            lockAndRoleManager.HasLockAndThrowExceptionIfNot(clientId);
            var file = Path.Combine(this.schedulerConfiguration.ExecutionLogStorageDirectory,
                                          clientId + "_" + sampleId + ".log");
            // Ids whose combined path resolves outside the log directory, for example through ".."
            // segments, are reported exactly like a missing log.
            if (!IsInsideDirectory(this.schedulerConfiguration.ExecutionLogStorageDirectory, file))
            {
                string message = string.Format(CultureInfo.InvariantCulture, "GetExecutionLog: Execution Log {0} does not exist.", file);
                throw new PalInvalidResourceException(message);
            }
            try
            {
                // Only FileNotFoundException is translated. Other I/O failures propagate
                // unchanged.
                return File.OpenRead(file);
            }
            catch (FileNotFoundException)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "GetExecutionLog: Execution Log {0} does not exist.", file);
                throw new PalInvalidResourceException(message);
            }
        }

        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            // An empty base directory means the current directory. Both paths are made absolute
            // before they are compared.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
            // The trailing separator stops a sibling such as "logs2" from counting as inside
            // "logs".
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                basePath += Path.DirectorySeparatorChar;
            // The comparison ignores case.
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        public void StopMySamples(string clientId)
        {
            // Stopping requires the lock. Queued samples of this client are also dropped, so they
            // will not start when the robot lock is freed.
            lockAndRoleManager.HasLockAndThrowExceptionIfNot(clientId);
            batchProcessor.StopByClientId(clientId);
            queuedOverlappingSamples.RemoveAll(sample => sample.AssignedClientId == clientId);
            queuedStandardSamples.RemoveAll(sample => sample.AssignedClientId == clientId);
        }

        public void AbortMySamples(string clientId)
        {
            // Unlike StopMySamples, aborting does not check the lock. SequenceAborted is raised
            // after the queues are purged.
            batchProcessor.AbortByClientId(clientId);
            queuedOverlappingSamples.RemoveAll(sample => sample.AssignedClientId == clientId);
            queuedStandardSamples.RemoveAll(sample => sample.AssignedClientId == clientId);
            NotifySequenceAborted();
        }

        public void AbortTheirSamples(string roleName)
        {
            // Matches queued samples by the role stored in their context, so every client with
            // that role loses its queued samples.
            batchProcessor.AbortByRolename(roleName);
            queuedOverlappingSamples.RemoveAll(sample => sample.Context.ClientRoleName == roleName);
            queuedStandardSamples.RemoveAll(sample => sample.Context.ClientRoleName == roleName);
            NotifySequenceAborted();
        }

        public void AbortAllSamples(AbortOrigin abortOrigin)
        {
            // Both queues are emptied first, whatever the origin.
            queuedOverlappingSamples.Clear();
            queuedStandardSamples.Clear();
            // A user abort ends only the current batch. Terminal and error origins abort
            // everything.
            if (abortOrigin == AbortOrigin.User)
                batchProcessor.AbortCurrentBatch();
            else
                batchProcessor.AbortAll();

            NotifySequenceAborted();
        }

        public bool IsCdsReady(string clientId)
        {
            lockAndRoleManager.HasLockAndThrowExceptionIfNot(clientId);
            // Ready flags are kept by a process-wide controller, keyed by client id.
            var cdsReadyController = CdsReadyController.Instance();
            return cdsReadyController.IsCdsReady(clientId);
        }

        public void SetCdsReady(string clientId, bool state)
        {
            lockAndRoleManager.HasLockAndThrowExceptionIfNot(clientId);
            var cdsReadyController = CdsReadyController.Instance();
            cdsReadyController.SetCdsReady(clientId, state);
        }

        public bool ValidateSample(string clientId, ISample sampleToValidate, out ErrorLogger errorLogger)
        {
            lockAndRoleManager.HasLockAndThrowExceptionIfNot(clientId);
            // The client id is stored on the sample before validation.
            sampleToValidate.AssignedClientId = clientId;
            return scriptValidatorHelper.ValidateScript(sampleToValidate, out errorLogger);
        }

        public bool ValidateMethod(string clientId, IMethod methodToValidate, out ErrorLogger errorLogger)
        {
            lockAndRoleManager.HasLockAndThrowExceptionIfNot(clientId);
            return scriptValidatorHelper.ValidateScript(methodToValidate, out errorLogger);
        }

        public bool ValidateProcedure(string clientId, IProcedure procedureToValidate, out ErrorLogger errorLogger)
        {
            lockAndRoleManager.HasLockAndThrowExceptionIfNot(clientId);
            return scriptValidatorHelper.ValidateScript(procedureToValidate, out errorLogger);
        }

        public List<Base.ParameterFramework.IParameterDescription> GetProcedureParameterDescriptions(IProcedure procedure)
        {
            return scriptValidatorHelper.GetProcedureParameterDescriptions(procedure);
        }

        public SampleExecutionInformation CurrentlyRunningSample(string clientId)
        {
            lockAndRoleManager.HasLockAndThrowExceptionIfNot(clientId);
            // Builds the information from the executor, so it depends on Start having created it.
            return sampleListExecutor.CreateSampleExecutionInformation(clientId);
        }

        public void DisableStepwiseExecution()
        {
            SetStepwiseExecutionMode(false);
        }

        private void SetStepwiseExecutionMode(bool enable)
        {
            // Fails when Start has not run, before the executor is touched.
            if (IsServiceRunning() == false)
            {
                throw new PalInvalidOperationException("Scheduler Service not started");
            }
            sampleListExecutor.StepwiseExecutionMode = enable;
            // Leaving stepwise mode also confirms the next step, so an executor that is paused at
            // an activity resumes.
            if (!enable)
                StepToNextActivity();
        }

        private bool IsStepwiseExecutionEnabled()
        {
            return sampleListExecutor.StepwiseExecutionMode;
        }

        /// <summary>
        /// Passed to SampleListExecutor in Start as its callback. It forwards the executor's stop
        /// details to StoppedAtNextActivity subscribers.
        /// </summary>
        private void HandleWaitForActivityConfirmation()
        {
            if (StoppedAtNextActivity != null)
                StoppedAtNextActivity(this, sampleListExecutor.CreateStoppedAtNextActivityEventArgs());
        }

        public void StepToNextActivity()
        {
            // Releases the executor when it is waiting for confirmation of the next activity.
            sampleListExecutor.ConfirmNextStep();
        }

        public void DisableExecutor()
        {
            this.sampleListExecutor.Disable();
        }

        public void EnableExecutor()
        {
            this.sampleListExecutor.Enable();
        }

        public int GetNumberOfQueuedSamples(string clientId)
        {
            lockAndRoleManager.HasLockAndThrowExceptionIfNot(clientId);
            // Counts only this client's entries in the local sample list, and only after the lock
            // check.
            return this.localSampleList.SampleListCount(clientId);
        }

        public int GetTotalNumberOfQueuedSamples()
        {
            return localSampleList.Count;
        }

        public int GetTotalNumberOfRunningSamples()
        {
            return localSampleList.RunningSampleCount;
        }

        public ISampleTimingInformation ReadTimingInformationData(string methodName, string methodHash)
        {
            // Both keys are required; an empty string is rejected the same way as null.
            if (string.IsNullOrEmpty(methodName))
                throw new ArgumentException("is null or empty", "methodName");
            if (string.IsNullOrEmpty(methodHash))
                throw new ArgumentException("is null or empty", "methodHash");

            ISampleTimingInformation ti = TimingInformationStore.Instance.ReadTimingInformation(methodName, methodHash);
            // A missing entry yields null rather than an exception.
            if (ti == null)
                return null;
            return DtoImplementation.TimingInformationFactory.CreateDtoFromEntity(ti, string.Empty, 0);
        }

        public void WriteTimingInformationData(string methodName, string methodHash, ISampleTimingInformation sampleTimingInformationData)
        {
            // The DTO is converted to an entity and stored under the method name and hash key
            // pair. Unlike the read path, the arguments are not checked here.
            SampleTimingInfoEntity tiEntity = DtoImplementation.TimingInformationFactory.CreateEntityFromDto(sampleTimingInformationData);
            TimingInformationStore.Instance.WriteTimingInformation(methodName, methodHash, tiEntity);
        }

        public void DeleteTimingInformationData(string methodName, string methodHash)
        {
            timingInformationStore.DeleteTimingInformation(methodName, methodHash);
        }

        public void DeleteAllTimingInformationData()
        {
            timingInformationStore.DeleteAllTimingInformation();
        }

        public int GetNumberOfStoredTimingInfos()
        {
            return timingInformationStore.StoredTimingInformationCount;
        }

        private void OnSampleStateChanged(ISample changedSample, SampleState oldState, SampleState newState, DateTime timestamp)
        {
            // Internal states are filtered out before either the event or the error reaction
            // strategy runs.
            if (SampleHelperMethods.IsInternalState(newState))
                return;

            var notificationArgs = new SampleStateChangedEventArgs(changedSample.AssignedClientId, changedSample.SampleId,
                                                                   newState, changedSample.InvalidReason, timestamp);
            if (SampleStateChanged != null)
                this.SampleStateChanged(this, notificationArgs);

            // The strategy comes from the sample's own context and is evaluated on every reported
            // state change.
            var errorReactionStrategy = changedSample.Context.GetErrorReactionStrategy();
            AbortOrStopSamplesAccordingCurrentErrorReactionStrategy(changedSample, errorReactionStrategy);

        }

        /// <summary>
        /// PalException failures are logged and dropped, so an abort or stop problem does not
        /// propagate into the code that raised the state change. Other exception types propagate.
        /// </summary>
        private void AbortOrStopSamplesAccordingCurrentErrorReactionStrategy(ISample changedSample, ErrorReactionMode errorReactionStrategy)
        {
            try
            {
                // to abort all sample is a more strict option than to stop only the sample of this client, thus it has to be checked first
                if (errorReactionStrategy.HaveToAbortAllSamples(changedSample))
                    AbortAllSamples(AbortOrigin.Error);
                else if (errorReactionStrategy.HaveToStopMySamples(changedSample))
                    StopMySamples(changedSample.AssignedClientId);
            }
            catch (PalException ex)
            {
                logger.ErrorException("Error while aborting or stopping sample", ex);
            }
        }

        #region IService interface
        public string Name
        {
            get { return "Scheduler"; }
        }

        public ServiceState State
        {
            get { return serviceState; }
            private set { serviceState = value; }
        }

        /// <summary>
        /// Gives the performance provider and other code in the same assembly access to the lock
        /// manager without widening the public API.
        /// </summary>
        internal LockAndRoleManager LockAndRoleManager
        {
            get { return lockAndRoleManager; }
        }

        public void Start()
        {
            // The lock makes only one concurrent caller do the start, and the state check makes
            // every later call a no-op. An early return also skips the grammar load below.
            lock (this)
            {
                if (State != ServiceState.Instanciated)
                    return;
                // The executor has to exist before the batch processor, because the processor
                // takes it as a constructor argument.
                this.sampleListExecutor = new SampleListExecutor(localSampleList, machineDataService, machineControlService, machineExecutionService, machineStatusService, machineObjectDataCache, HandleWaitForActivityConfirmation, this.robotResoureLockController, this.csObjectCoordinator);
                batchProcessor = new BatchProcessor(this, this.lockAndRoleManager, this.robotResoureLockController, localSampleList, sampleListExecutor, machineLocalService, machineDataService, machineExecutionService, machineStatusService, machineControlService, machineLayerAccess, schedulerConfiguration, schedulerSettings, OnSampleStateChanged);
                batchProcessor.Startup();
                // Running is set only after Startup returns, so a failing Startup leaves the
                // service in Instanciated.
                State = ServiceState.Running;
                numberOfActiveSchedulers++;
            }
            // Pre-Load parser
            ScriptFactory.LoadGrammar();
        }

        public void Stop()
        {
            // Runs only from Running. The state is switched back first, then the batch processor
            // is shut down before the executor, and then the controller is disposed.
            if (State == ServiceState.Running)
            {
                serviceState = ServiceState.Instanciated;
                if (batchProcessor != null)
                    batchProcessor.Shutdown();
                if (sampleListExecutor != null)
                    sampleListExecutor.ShutDown();
                // Dispose disposes the executor and detaches the ClientStateChanged handler.
                Dispose();

                numberOfActiveSchedulers--;
            }
        }

        public bool IsServiceRunning()
        {
            return serviceState == ServiceState.Running;
        }

        public void ClearMethodCache()
        {
            // Clears the method cache this controller owns.
            methodCache.Clear();
        }

        #endregion


        private int DeleteSamples(Predicate<Job> predicate)
        {
            // Matches are collected before any removal, so sampleList is not modified while it is
            // being searched. The number of deleted jobs is returned.
            List<Job> samplesToBeDeleted = sampleList.FindAll(predicate);
            foreach (var job in samplesToBeDeleted)
            {
                DeleteJob(job);
            }
            return samplesToBeDeleted.Count;
        }

        private void DeleteJob(Job job)
        {
            // A job's resources are released before the job leaves the list.
            OverlappingMethods.DeallocateResources(job);
            sampleList.Remove(job);
        }

        /// <summary>
        /// Reports this controller's local sample count as one performance counter.
        /// </summary>
        class SchedulerPerformanceProvider : IPerformanceDataProvider
        {
            SchedulerController schedulerController;
            /// <summary>
            /// Static, so every provider instance shares one counter definition.
            /// </summary>
            private static PerformanceCounter sampleCountCounter = new PerformanceCounter("SampleCount",
                PerformanceCounterCategory.CustomerApplications, 
                "The number of samples in the queue");

            /// <summary>
            /// Static fields initialise in textual order, so sampleCountCounter must stay declared
            /// above this array; otherwise the array would hold null.
            /// </summary>
            private static PerformanceCounter[] counters = new[]
                {
                        sampleCountCounter,
                };

            public SchedulerPerformanceProvider(SchedulerController controller)
            {
                schedulerController = controller;
            }

            #region IPerformanceDataProvider interface
            public string Name
            {
                get { return "SchedulerInfo"; }
            }

            public IEnumerable<PerformanceCounter> PerformanceCounters
            {
                get { return counters; }
            }

            public void CollectPerformanceData(PerformanceData readings, PerformanceCounterCategory category)
            {
                // Readings are added only for the CustomerApplications category; requests for any
                // other category add nothing.
                if (category == PerformanceCounterCategory.CustomerApplications)
                    readings.AddReading(sampleCountCounter.CreateReading(schedulerController.localSampleList.Count));
            }

            /// <summary>
            /// Holds no state, so there is nothing to reset.
            /// </summary>
            public void Reset()
            {
            }
            #endregion
        }
    }
}
