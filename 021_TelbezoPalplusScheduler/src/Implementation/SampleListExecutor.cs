/*
 * Runs the samples of a LocalSampleList one at a time on its own background thread. The
 * constructor subscribes to the list's not-empty notification and starts that thread. MainLoop
 * calls MainLoopInternal over and over; it blocks on an auto-reset event until the list, Enable or
 * ShutDown signals it, then processes samples until none is returned. When the list is empty and
 * the standard scheduler holds the robot lock, it may first reset the robot, then returns the
 * lock, clears the object data cache and raises SampleQueueFinished. Public members called from
 * other threads read or steer the current sample through currentlyRunningSample and the state
 * flags shared with the executor thread.
 */
using System;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using NLog;
using Telbezo.Palplus.Base.Exceptions;


namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// Executes LocalSampleLists.
    /// </summary>
    internal class SampleListExecutor : IDisposable
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.Executor");

        private readonly SchedulerSettings schedulerSettings = SchedulerSettings.Instance();

        /// <summary>
        /// Starts unsignaled, so the executor thread sleeps until the first Set. A Set made while
        /// the thread is busy is kept, and it releases the next WaitOne at once, so a notification
        /// is not lost between two waits.
        /// </summary>
        private readonly AutoResetEvent moreSamplesAvailable = new AutoResetEvent( false);

        /// <summary>
        /// This event notifies a client of waiting of there are no more samples left to process
        /// </summary>
        public event EventHandler SampleQueueFinished;

        /// <summary>
        /// This event notifies a client that a sample finished processing
        /// </summary>
        public event EventHandler<SampleEventArgs> SampleFinished;

        /// <summary>
        /// Runs as a background thread, so it does not keep the process alive on its own.
        /// </summary>
        private readonly Thread executorThread;

        private ISample currentlyRunningSample;

        /// <summary>
        /// Read only at the start of ProcessOneSample, so disabling never interrupts a sample that
        /// is already executing.
        /// </summary>
        private bool disabled;
        /// <summary>
        /// Set once a sample has been taken from the list. It stays true after Execute returns
        /// until the next ProcessOneSample call or a lock refusal clears it.
        /// </summary>
        private bool isProcessingSample;
        private bool stepwiseExecutionModeActive;
        /// <summary>
        /// Invoked through OnSampleWaitingForActivityConfirmation whenever a sample in stepwise
        /// mode pauses before its next activity.
        /// </summary>
        private readonly OnSampleWaitsForActivityConfirmation activityConfirmationDelegate;

        private bool disposed;

        private readonly StatusMessenger statusMessenger;

        /// <summary>
        /// Used only to reset the robot when the executor goes idle, never for a sample in
        /// progress.
        /// </summary>
        private readonly CleanupCoordinator cleanupCoordinatorToResetRobot;

        private readonly RobotResoureLockController robotResoureLockController;

        private readonly CSObjectCoordinator csObjectCoordinator;

        private readonly SignalEventCollector signalEventCollector;

        private readonly LocalSampleList localSampleList;

        private readonly IMachineDataService dataService;
        private readonly IMachineExecutionService executionService;

        private readonly MachineObjectDataCache machineObjectDataCache;

        /// <summary>
        /// Set by ShutDown and checked before each sample and after each pass of MainLoopInternal,
        /// which is how MainLoop ends.
        /// </summary>
        private bool isShutDownRequested;

        /// <summary>
        /// Creating the executor also starts the signal collector and the executor thread. The
        /// thread does not take any sample until the event is signaled.
        /// </summary>
        public SampleListExecutor(LocalSampleList sampleList, IMachineDataService dataService, IMachineControlService controlService, IMachineExecutionService executionService, IMachineStatusService statusService, MachineObjectDataCache machineObjectDataCache, OnSampleWaitsForActivityConfirmation activityConfirmationDelegate, RobotResoureLockController robotResoureLockController, CSObjectCoordinator csObjectCoordinator)
        {
            if (sampleList == null)
            {
                throw new ArgumentNullException("sampleList");
            }

            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            if (controlService == null)
            {
                throw new ArgumentNullException("controlService");
            }

            if (executionService == null)
            {
                throw new ArgumentNullException("executionService");
            }

            if (statusService == null)
            {
                throw new ArgumentNullException("statusService");
            }

            if (machineObjectDataCache == null)
            {
                throw new ArgumentNullException("machineObjectDataCache");
            }

            if (activityConfirmationDelegate == null)
            {
                throw new ArgumentNullException("activityConfirmationDelegate");
            }

            localSampleList = sampleList;
            // Removed again in Dispose, so the list stops signaling an executor that has been
            // disposed.
            localSampleList.SampleListNoMoreEmpty += this.OnSampleListNoMoreEmpy;

            this.dataService = dataService;
            this.executionService = executionService;
            this.machineObjectDataCache = machineObjectDataCache;

            this.activityConfirmationDelegate = activityConfirmationDelegate;

            cleanupCoordinatorToResetRobot = new CleanupCoordinator(this.dataService, this.executionService, new StatusMessenger(statusService));

            this.robotResoureLockController = robotResoureLockController;
            this.csObjectCoordinator = csObjectCoordinator;

            // Signal events arrive on the collector's side and are routed to OnSignalEventOccured,
            // which hands them to the running sample.
            signalEventCollector = new SignalEventCollector(MachineAccessHelper.SchedulerClientId, statusService);
            signalEventCollector.SignalEventOccured += OnSignalEventOccured;
            signalEventCollector.Start();

            executorThread = new Thread(MainLoop) { Name = "Executor", IsBackground = true };
            executorThread.Start();
        }

        public bool IsProcessingSample
        {
            get
            {
                return isProcessingSample;
            }
        }

        public bool IsIdle
        {
            get
            {
                return !IsProcessingSample;
            }
        }

        /// <summary>
        /// Gets the sample which is currently being processed or null
        /// </summary>
        public ISample CurrentlyRunningSample
        {
            // Like the other public members that call CheckState, this throws
            // InvalidOperationException once the executor is disposed.
            get
            {
                CheckState();

                return currentlyRunningSample;
            }
            private set
            {
                currentlyRunningSample = value;
            }
        }

        /// <summary>
        /// Takes effect when the next sample would be picked. Queued samples stay in the list until
        /// Enable is called.
        /// </summary>
        public void Disable()
        {
            CheckState();

            disabled = true;
        }

        public void Enable()
        {
            CheckState();

            disabled = false;
            // Wakes the thread so that samples which piled up while disabled are picked up without
            // waiting for a new one.
            moreSamplesAvailable.Set();
        }

        /// <summary>
        /// Does not check the disposed state. Setting the event lets a sleeping thread pass
        /// WaitOne, see the flag and leave both loops.
        /// </summary>
        public void ShutDown()
        {
            signalEventCollector.Stop();
            isShutDownRequested = true;
            moreSamplesAvailable.Set();
        }

        /// <summary>
        /// Does nothing unless the argument is the very sample currently running, so a stale
        /// reference cannot abort a later sample. Abort is called only when the sample has a parser
        /// environment.
        /// </summary>
        public void AbortCurrentlyRunningSample(ISample currentSample)
        {
            CheckState();

            if (currentSample == null)
            {
                throw new ArgumentNullException("currentSample");
            }

            if (CurrentlyRunningSample != currentSample)
            {
                return;
            }

            ISample runningSample = CurrentlyRunningSample;
            if (runningSample != null)
            {
                if (runningSample.ParserEnvironment != null)
                {
                    runningSample.Abort();
                }
            }
        }

        /// <summary>
        /// Returns a record with empty name and log when nothing runs or the sample belongs to
        /// another client. For example, a request from client "B" while client "A"'s sample runs
        /// gets ("B", "", "").
        /// </summary>
        public Telbezo.Palplus.Scheduler.DtoImplementation.SampleExecutionInformation CreateSampleExecutionInformation(string clientId)
        {
            CheckState();

            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentException("is null or empty", "clientId");
            }

            ISample runningSample = CurrentlyRunningSample;
            if (!this.IsProcessingSample 
                || runningSample == null
                || clientId != runningSample.AssignedClientId)
            {
                // send empty information
                return new Telbezo.Palplus.Scheduler.DtoImplementation.SampleExecutionInformation(clientId, string.Empty, string.Empty);
            }

            string deltaLog = runningSample.ExecutionLogger.GetDeltaLog();
            return new Telbezo.Palplus.Scheduler.DtoImplementation.SampleExecutionInformation(runningSample.AssignedClientId, runningSample.Name, deltaLog);
        }

        /// <summary>
        /// The flag is stored for future samples, which ProcessOneSample reads. It is also applied
        /// at once to the sample that is running now.
        /// </summary>
        public bool StepwiseExecutionMode
        {
            get
            {
                CheckState();

                return stepwiseExecutionModeActive;
            }
            set
            {
                CheckState();

                stepwiseExecutionModeActive = value;

                ISample runningSample = CurrentlyRunningSample;
                if (runningSample != null)
                {
                    if (value)
                    {
                        runningSample.ParserEnvironment.EnableStepwiseExecutionMode(OnSampleWaitingForActivityConfirmation);
                    }
                    else
                    {
                        runningSample.ParserEnvironment.DisableStepwiseExecution();
                    }
                }
            }
        }

        /// <summary>
        /// Releases a sample paused in stepwise mode; a no-op when no sample is current.
        /// </summary>
        public void ConfirmNextStep()
        {
            CheckState();

            ISample runningSample = CurrentlyRunningSample;
            if (runningSample != null)
            {
                runningSample.ParserEnvironment.ConfirmNextStep();
            }
        }

        /// <summary>
        /// Passed as the stepwise callback, so it runs on whatever thread the parser environment
        /// uses when it pauses.
        /// </summary>
        public void OnSampleWaitingForActivityConfirmation()
        {
            CheckState();


            if (activityConfirmationDelegate != null)
            {
                activityConfirmationDelegate();
            }
        }

        /// <summary>
        /// Injects the signal only when its object id matches the signal object the coordinator
        /// associates with the running sample's client role. All other events are ignored.
        /// </summary>
        private void OnSignalEventOccured(object sender, SignalEventArgs e)
        {
            // Reads the list's running sample rather than CurrentlyRunningSample, so this handler
            // does not depend on the executor's own state fields.
            ISample sample = localSampleList.RunningSample;
            if (sample != null)
                {
                    string clientId = sample.Context.ClientRoleName;
                    MachineObjectReference moi = csObjectCoordinator.GetInjectedSignalFromSample(clientId);
                    if (moi != null)
                        {
                        if (moi.ObjectId.Equals(e.SignalEvent.ObjectId))
                            {
                                sample.ParserEnvironment.InjectedSignal = e.SignalEvent;
                            }
                    }
                }
        }

        /// <summary>
        /// Throws when no sample is being processed, because the event arguments need the current
        /// activity and its bounds.
        /// </summary>
        public StoppedAtNextActivityEventArgs CreateStoppedAtNextActivityEventArgs()
        {
            CheckState();

            ISample runningSample = CurrentlyRunningSample;
            if (!IsProcessingSample || runningSample == null)
            {
                throw new InvalidOperationException("Cannot stop in stepwise execution mode while executor is not processing a sample");
            }

            return new StoppedAtNextActivityEventArgs(
                runningSample.AssignedClientId,
                runningSample.Name,
                runningSample.ParserEnvironment.CurrentActivity,
                runningSample.ParserEnvironment.CurrentActivityBounds
                );
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~SampleListExecutor()
        {
            Dispose(false);
        }

        /// <summary>
        /// Only an explicit Dispose stops the thread, detaches from the list and closes the event.
        /// The finalizer path only marks the instance disposed.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // actually the normal way of doing this would be to order the thread to stop its work when it is idle
                // for simplicity reasons the actions is aborted here - will probably cause no trouble
                executorThread.Abort();
                executorThread.Join();

                localSampleList.SampleListNoMoreEmpty -= this.OnSampleListNoMoreEmpy;

                moreSamplesAvailable.Close();
            }

            disposed = true;
        }

        /// <summary>
        /// A PalException is logged and the loop goes on. A ThreadAbortException or any other
        /// exception is logged and rethrown, which ends the executor thread.
        /// </summary>
        public void MainLoop()
        {
            while (true)
            {
                try
                {
                    MainLoopInternal();
                    if (isShutDownRequested)
                    {
                        break;
                    }
                }
                catch (PalException ex)
                {
                    logger.ErrorException("Unexpected PalException while executing samples.", ex);
                }
                catch (ThreadAbortException ex)
                {
                    logger.InfoException("Shutting down SampleList Executor thread due to ThreadAbortException.", ex);
                    throw;
                }
                catch (Exception ex)
                {
                    logger.FatalException("Unhandled exception occurred.", ex);
                    throw;
                }
            }
        }

        private void MainLoopInternal()
        {
            // Because the lock is returned inside this branch, the idle cleanup runs once per busy
            // period and not on every wake-up while the list stays empty.
            if (localSampleList.Count == 0 && robotResoureLockController.HasRobotLock(SchedulerKind.StandardScheduler))
            {
                // reset robot if nothing to do any more and schedule was locked
                logger.Info("LocalSampleList is empty, resetting robot, closing session and going to sleep");

                ISchedulerSettings settings = schedulerSettings.ReadSettings();
                if (settings.ResetRobotWhenGoingIdle
                    && !settings.TemporarySuppressResetRobot)
                {
                    cleanupCoordinatorToResetRobot.ResetRobot();
                }

                // Cleared every time, so a suppression request skips only one idle reset. If both
                // flags are true on one idle transition, the reset is skipped; on the next
                // transition it happens again.
                settings.TemporarySuppressResetRobot = false;
                schedulerSettings.WriteSettings(settings);

                robotResoureLockController.ReturnLock(SchedulerKind.StandardScheduler);

                machineObjectDataCache.Clear();

                OnQueueEmpty();
            }

            // After the idle cleanup, the thread blocks here until samples arrive, Enable is
            // called or shutdown is requested.
            moreSamplesAvailable.WaitOne();

            ISample sample = null;
            // Repeats while the last pass handled a sample. A null result (disabled, list empty or
            // shutdown) ends the pass, and MainLoop runs the idle check and waits again.
            do
            {
                try
                {
                    if (isShutDownRequested)
                    {
                        break;
                    }

                    sample = ProcessOneSample();
                    if (sample != null)
                    {
                        localSampleList.RemoveRunningSample();
                        NotifySampleFinished(sample);
                    }
                }
                catch (PalException ex)
                {
                    // After a PalException, the failed sample is removed and reported finished, so
                    // the loop continues with the next sample; if none was running, sample keeps
                    // its previous value.
                    logger.ErrorException("Unexpected exception caught while processing one sample.", ex);
                    ISample failedSample = currentlyRunningSample;
                    if (failedSample != null)
                    {
                        localSampleList.RemoveRunningSample();
                        NotifySampleFinished(failedSample);
                        sample = failedSample;
                    }
                }
            } while (sample != null);
        }

        /// <summary>
        /// A non-null result means the sample was handled: executed, or refused as overlappable or
        /// for lack of the lock. The caller must remove it from the list. State is reset first, so
        /// a disabled or empty pass leaves no stale current sample.
        /// </summary>
        private ISample ProcessOneSample()
        {
            isProcessingSample = false;
            CurrentlyRunningSample = null;

            if (disabled)
            {
                return null;
            }

            ISample sample = localSampleList.GetNextSample();
            if (sample == null)
            {
                return null;
            }

            logger.Info("Processing Sample ClientId={0}, SampleId={1}", sample.AssignedClientId, sample.SampleId);
            CurrentlyRunningSample = sample;
            isProcessingSample = true;

            if (sample.ParserEnvironment.IsOverlappable)
            {
                sample.Refuse("Cannot execute overlappable scripts");
                return sample;
            }

            var gotLock = true;

            // Once acquired, the lock is kept across samples and returned only when the list runs
            // empty in MainLoopInternal.
            if (!robotResoureLockController.HasRobotLock(SchedulerKind.StandardScheduler))
            {
                gotLock = robotResoureLockController.AcquireLock(SchedulerKind.StandardScheduler);
            }

            if (!gotLock)
            {
                return HandleCannotAcquireLock(sample);
            }

            // Reads the property, which also runs CheckState, so a sample started after stepwise
            // mode was switched on pauses from its first activity.
            if (StepwiseExecutionMode)
            {
                sample.ParserEnvironment.EnableStepwiseExecutionMode(OnSampleWaitingForActivityConfirmation);
            }

            sample.Execute();

            return sample;
        }

        /// <summary>
        /// Clears the processing state before returning, so the refused sample is still removed and
        /// reported, but the executor does not count as busy with it.
        /// </summary>
        private ISample HandleCannotAcquireLock(ISample sampleToProcess)
        {
            var reason = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Cannot acquire lock, refuse sample {0}", sampleToProcess.SampleId);

            sampleToProcess.Refuse(reason);

            isProcessingSample = false;
            CurrentlyRunningSample = null;

            return sampleToProcess;
        }

        private void OnSampleListNoMoreEmpy()
        {
            // If the sample list notifies, that it is not empty any more.
            // Signal the executor thread to continue it's work.
            moreSamplesAvailable.Set();
        }

        private void OnQueueEmpty()
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            EventHandler handler = SampleQueueFinished;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void NotifySampleFinished(ISample sample)
        {
            // The handler is copied to a local for the same reason as OnQueueEmpty, and it is
            // raised on the executor thread.
            EventHandler<SampleEventArgs> handler = SampleFinished;
            if (handler != null)
            {
                handler(this, new SampleEventArgs(sample));
            }
        }

        /// <summary>
        /// Guards public operations after Dispose. ShutDown and the signal handler do not call it.
        /// </summary>
        private void CheckState()
        {
            if (disposed)
            {
                throw new InvalidOperationException("SampleListExecutor is already disposed, cannot operate on this thread anymore");
            }
        }
    }
}
