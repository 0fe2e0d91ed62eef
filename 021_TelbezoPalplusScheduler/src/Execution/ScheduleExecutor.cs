/*
 * Runs one batch of scheduled jobs on the robot and keeps the schedule in step with what actually
 * happens. Run registers sample state handlers, takes the robot lock and builds an ExecutionEngine
 * over the batch's action blocks, while a SignalEventCollector reports injected and ready signals
 * from the machine. Engine events drive the rest: blocks that finish early or jitter make the
 * jitter therapist recompute start times. While blocks jitter, jobs after the first six are set
 * aside, then shifted back in afterwards. Finished jobs are removed from currentBatch.Jobs, the
 * list every handler shares. When the batch or its timing run ends, cleanup stops execution, may
 * reset the robot, returns the lock, unregisters handlers, clears the schedule and raises the
 * finish event.
 */
#region Header

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;

#endregion //Header

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Runs the currently assigned batch and adjusts job start times while it runs; every handler
    /// reads and changes currentBatch.Jobs, so they depend on the batch set by Run or Continue.
    /// </summary>
    internal class ScheduleExecutor : BatchExecutor
    {
        /// <summary>
        /// Slack, in seconds, before a deviation counts: a block must finish more than 5 s early,
        /// or a job more than 5 s before its EndTime, to trigger recalculation.
        /// </summary>
        public const int RecalculationThreshold = 5;
        /// <summary>
        /// Number of leading jobs kept in currentBatch.Jobs while a block jitters; any jobs beyond
        /// this index are moved to preservedJobs until jittering ends.
        /// </summary>
        private const int PreserveJobsCount = 6;
        /// <summary>
        /// Ids of the action blocks currently jittering; an id is added on a block's first jitter
        /// event and removed when that block finishes, and an empty list ends the jitter phase.
        /// </summary>
        private readonly List<int> jitteringActionBlockIds = new List<int>();
        /// <summary>
        /// Jobs taken out of the batch while blocks jitter; every access in this class holds a lock
        /// on this list.
        /// </summary>
        private readonly List<Job> preservedJobs = new List<Job>();
        private readonly IScheduleEventNotifier scheduleEventController;
        private readonly IMachineDataService dataService;
        private readonly IMachineStatusService statusService;
        private readonly IMachineExecutionService executionService;
        private ExecutionEngine executionEngine;
        private readonly JitterTherapist jitterTherapist;
        private IJitterStrategy jitterTherapyWithBuffer;
        private IJitterStrategy jitterTherapyWithoutBuffer;
        private SignalEventCollector signalEventCollector;
        private SampleExecutionAnalyzer sampleExecutionAnalyzer;
        /// <summary>
        /// Counts jitter events, not seconds, since the last re-establishment; it is only logged
        /// and is reset to zero when preserved jobs return.
        /// </summary>
        private int totalJitterTime;
        private readonly RobotResoureLockController robotResoureLockController;
        private readonly CleanupCoordinator cleanupCoordinator;
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Telbezo.Palplus.Scheduler.Execution.SchedulerExecutor");
        /// <summary>
        /// Guard that stops CleanupAfterBatchFinished from running twice when a batch-finish path
        /// is entered again during cleanup.
        /// </summary>
        private volatile bool isResetting;
        private bool isPaused;
        /// <summary>
        /// Set whenever a job is removed or a sample reaches an end state; the next engine stop
        /// sends one schedule update and clears it.
        /// </summary>
        private bool scheduleChanged;
        private Batch currentBatch;
        private Guid schedulerClientId;
        /// <summary>
        /// Resources whose allocations are wiped and rebuilt around every recalculation of start
        /// times.
        /// </summary>
        private IEnumerable<Resource> availableResources;

        /// <summary>
        /// Anchor jobs recorded by PreserveJobs: the first job moved aside and the last job left in
        /// the batch.
        /// </summary>
        private Job firstPreservedJob;
        private Job lastUnpreservedJob;
        /// <summary>
        /// Start-time gap, in seconds, between those two anchors when jobs were preserved;
        /// re-establishment restores this gap.
        /// </summary>
        private int timeDiffAtPreserveTime;

        public ScheduleExecutor(Guid schedulerClientId, IScheduleEventNotifier scheduleEventNotifier,
            IEnumerable<Resource> availableResources, RobotResoureLockController lockController, 
            IMachineDataService machineDataService, IMachineStatusService machineStatusService,
            IMachineExecutionService machineExecutionService, IMachineControlService machineControlService)
        {
            this.schedulerClientId = schedulerClientId;
            this.scheduleEventController = scheduleEventNotifier;
            // ToList takes a copy, so later changes to the caller's sequence do not change which
            // resources get cleared and reallocated.
            this.availableResources = availableResources.ToList();
            robotResoureLockController = lockController;

            dataService = machineDataService;
            statusService = machineStatusService;
            executionService = machineExecutionService;

            // The collector is created first because the analyzer below is given it.
            signalEventCollector = new SignalEventCollector(this.schedulerClientId, statusService);

            sampleExecutionAnalyzer = new SampleExecutionAnalyzer(executionService, dataService,
                signalEventCollector);

            jitterTherapist = new JitterTherapist();

            // The cleanup coordinator performs the robot reset used by ResetRobot after a batch or
            // failed timing run.
            cleanupCoordinator = new CleanupCoordinator(dataService, executionService,
                new StatusMessenger(statusService));
        }

        /// <summary>
        /// Each event starts with an empty handler, so the Notify methods can raise it without a
        /// null check.
        /// </summary>
        public event EventHandler<BatchEventArgs> BatchFinished = delegate { };
        public event EventHandler<BatchEventArgs> TimingRunFinished = delegate { };
        public event EventHandler<JobEventArgs> JobFinished = delegate { };

        #region Batch commands

        /// <summary>
        /// Runs the specified <see cref="Batch"/>.
        /// </summary>
        /// <param name="batch">The batch to be executed.</param>
        public override void Run(Batch batch)
        {
            // The order matters: handlers on the batch's samples and the robot lock are in place
            // before the engine starts, and StartTime can only be copied once StartExecution has
            // created the engine.
            IsRunning = true;
            currentBatch = batch;
            RegisterSampleEvents(batch.Samples);
            AcquireLock();
            StartExecution();
            batch.StartTime = executionEngine.StartTime;
        }

        /// <summary>
        /// Starts a new engine for the given batch like Run, but neither registers sample state
        /// handlers nor acquires the robot lock.
        /// </summary>
        public void Continue(Batch batch)
        {
            IsRunning = true;
            currentBatch = batch;
            StartExecution();
            batch.StartTime = executionEngine.StartTime;
        }

        /// <summary>
        /// Aborts all samples of the currently executing batch.
        /// </summary>
        public override void AbortAll()
        {
            // The predicate matches every non-null job, so all pending jobs are removed and all
            // running jobs aborted.
            AbortSamples(job => job != null);
        }

        /// <summary>
        /// Aborts the samples initiated by the specified client. Running samples are aborted, pending samples are removed from the batch.
        /// </summary>
        /// <param name="clientId">The client id identifiying the running and scheduled samples to be aborted.</param>
        public override void AbortByClientId(string clientId)
        {
            AbortSamples(job => job.AssociatedSample.Context.ClientId == clientId);
        }

        /// <summary>
        /// Aborts the samples of the specified client. Running samples are aborted, pending samples are removed from the batch.
        /// </summary>
        /// <param name="roleName">The role name identifying the client whose samples are to be aborted.</param>
        public override void AbortByRolename(string roleName)
        {
            AbortSamples(job => job.AssociatedSample.Context.ClientRoleName == roleName);
        }

        /// <summary>
        /// Stops the samples of the specified client. Awaiting samples after the last running sample  of the specified client are deleted.
        /// </summary>
        /// <param name="clientId">The client id identifying the running samples to be stopped.</param>
        public override void StopByClientId(string clientId)
        {
            // The last running job is searched across all clients, so the client's pending jobs
            // are deleted only when they come after it; with no running job nothing is stopped.
            Job lastRunningJob = currentBatch.Jobs.LastOrDefault(job => job.AssociatedSample.State == SampleState.Running);
            if (lastRunningJob == null) return;

            int indexOfLastRunningJob = currentBatch.Jobs.IndexOf(lastRunningJob);

            // Example: jobs [A running, B ready for X, C ready for Y, D scheduled for X] give
            // index 0, so StopSamples starts at 1 and deletes B and D for client X.
            StopSamples(clientId, indexOfLastRunningJob + 1);
        }

        #endregion

        public bool IsPaused { get { return isPaused; } }


        #region Status

        /// <summary>
        /// Returns SampleExecutionStatus.Empty unless a batch is running; otherwise reports the
        /// state of each matching job plus a copy of the jittering block ids.
        /// </summary>
        public override SampleExecutionStatus GetExecutionStatus(string clientId)
        {
            SampleExecutionStatus status = SampleExecutionStatus.Empty;

            if (IsRunning && currentBatch != null)
            {
                List<SampleStateInfo> stateInfos = new List<SampleStateInfo>();
                Predicate<Job> predicate = job => job.AssociatedSample.AssignedClientId == clientId;
                // An empty or null client id widens the filter to every job in the batch.
                if (string.IsNullOrEmpty(clientId)) predicate = job => job != null;
                IEnumerable<Job> jobs = currentBatch.Jobs.FindAll(predicate);
                foreach (Job job in jobs)
                {
                    SampleStateInfo stateInfo = new SampleStateInfo
                    {
                        ClientId = clientId,
                        SampleId = job.AssociatedSample.SampleId,
                        State = job.AssociatedSample.State
                    };

                    stateInfos.Add(stateInfo);
                }

                status = new SampleExecutionStatus
                             {
                                 IsRunning = true,
                                 JitteringActionBlocks = new List<int>(jitteringActionBlockIds),
                                 ExecutionStartTime = executionEngine.StartTime,
                                 SampleStates = stateInfos
                             };
            }
            return status;
        }

        /// <summary>
        /// Returns null unless a batch is running and at least one job matches; times are built by
        /// adding a job's second offsets to the batch start time.
        /// </summary>
        public override SequenceStatus GetSequenceStatus(string clientId)
        {
            SequenceStatus sequenceStatus = null;
            if (currentBatch != null && IsRunning)
            {
                Predicate<Job> predicate = job => job.AssociatedSample.AssignedClientId == clientId;
                if (string.IsNullOrEmpty(clientId)) predicate = job => job != null;
                List<Job> jobs = currentBatch.Jobs.FindAll(predicate);

                if (jobs.Any())
                {
                    Job currentJob = jobs.FirstOrDefault(job => job.AssociatedSample.State == SampleState.Running);

                    // IndexOf yields -1 when no job is running, so no next sample is reported; a
                    // running last job also has no next sample.
                    int currentJobIndex = jobs.IndexOf(currentJob);
                    Job nextJob = null;
                    if (currentJobIndex > -1 && currentJobIndex + 1 < jobs.Count)
                    {
                        nextJob =  jobs.ElementAt(currentJobIndex + 1);
                    }

                    Job lastJob = jobs.LastOrDefault();
                    int endTimeOffset = 0;
                    if (lastJob != null)
                    {
                        // The whole sequence ends at the last job's EndTime, for example StartTime
                        // 10:00:00 plus 900 s gives 10:15:00.
                        endTimeOffset = lastJob.EndTime;
                    }

                    sequenceStatus = new SequenceStatus
                        {
                            StartTime = currentBatch.StartTime,
                            EndTime = currentBatch.StartTime.AddSeconds(endTimeOffset),
                            CurrentSample = SampleStateInfo.Empty,
                            NextSample = SampleStateInfo.Empty
                        };

                    if (currentJob != null)
                    {
                        sequenceStatus.CurrentSample = new SampleStateInfo
                            {
                                SampleId = currentJob.AssociatedSample.SampleId,
                                ClientId = currentJob.AssociatedSample.AssignedClientId,
                                State = currentJob.AssociatedSample.State,
                                StartTime = currentBatch.StartTime.AddSeconds(currentJob.StartTime),
                                EndTime = currentBatch.StartTime.AddSeconds(currentJob.EndTime)
                            };
                    }

                    if (nextJob != null)
                    {
                        sequenceStatus.NextSample = new SampleStateInfo
                            {
                                SampleId = nextJob.AssociatedSample.SampleId,
                                ClientId = nextJob.AssociatedSample.AssignedClientId,
                                State = nextJob.AssociatedSample.State,
                                StartTime = currentBatch.StartTime.AddSeconds(nextJob.StartTime),
                                EndTime = currentBatch.StartTime.AddSeconds(nextJob.EndTime)
                            };
                    }
                }
            }
            return sequenceStatus;
        }

        #endregion //Status


        #region Delete schedule

        public void DeleteSchedule()
        {
            ClearSchedule();
        }

        #endregion

        #region Start/Pause/Stop


        /// <summary>
        /// The strategy is chosen again on every access from the current BufferTime setting, so
        /// changing that setting takes effect at the next jitter event. Each strategy is built once
        /// per execution start over currentBatch.Jobs and keeps that list.
        /// </summary>
        private JitterTherapist JitterTherapist
        {
            get
            {
                if (SchedulerSettings.Instance().ReadSettings().BufferTime > 0)
                {
                    if (jitterTherapyWithBuffer == null)
                    {
                        jitterTherapyWithBuffer = new JitterTherapyWithBuffer(currentBatch.Jobs);
                    }
                    jitterTherapist.JitterStrategy = jitterTherapyWithBuffer;
                }
                else
                {
                    if (jitterTherapyWithoutBuffer == null)
                    {
                        jitterTherapyWithoutBuffer = new JitterTherapyWithoutBuffer(currentBatch.Jobs);
                    }
                    jitterTherapist.JitterStrategy = jitterTherapyWithoutBuffer;
                }

                return jitterTherapist;
            }
        }

        /// <summary>
        /// Both jitter strategies are discarded so the JitterTherapist property builds them again
        /// over the new job list.
        /// </summary>
        private void StartExecution()
        {
            logger.Info(string.Format("Starting execution of batch with {0} jobs.", currentBatch.Jobs.Count));

            jitterTherapyWithBuffer = null;
            jitterTherapyWithoutBuffer = null;

            // A fresh engine is built on each start, so handlers are attached again here and
            // StartTime refers to this run.
            executionEngine = new ExecutionEngine(currentBatch.Jobs.ActionBlocks);
            executionEngine.ActionBlockStarted += OnActionBlockStarted;
            executionEngine.ActionBlockFinished += OnActionBlockFinished;
            executionEngine.ActionBlockTimingJittered += OnActionBlockTimingJittered;
            executionEngine.ExecutionStarted += OnExecutionEngineStarted;
            executionEngine.ExecutionStopped += OnExecutionEngineStopped;

            // Collected signals from a previous run are cleared before the collector starts again
            // for this run.
            signalEventCollector.Clear();
            signalEventCollector.SignalEventOccured += OnSignalEventOccured;
            signalEventCollector.Start();
            
            executionEngine.Start();
        }

        private void StopExecution()
        {
            // Engine handlers are detached only while the engine runs; the signal collector is
            // stopped in either case.
            if (executionEngine.IsRunning)
            {
                executionEngine.Stop();

                executionEngine.ActionBlockStarted -= OnActionBlockStarted;
                executionEngine.ActionBlockFinished -= OnActionBlockFinished;
                executionEngine.ActionBlockTimingJittered -= OnActionBlockTimingJittered;

                executionEngine.ExecutionStarted -= OnExecutionEngineStarted;
                executionEngine.ExecutionStopped -= OnExecutionEngineStopped;
            }

            signalEventCollector.SignalEventOccured -= OnSignalEventOccured;
            signalEventCollector.Stop();
        }

        /// <summary>
        /// Pauses the engine only when it runs, but marks the executor paused either way.
        /// </summary>
        private void PauseExecution()
        {
            if (executionEngine.IsRunning)
            {
                executionEngine.Pause();
            }
            isPaused = true;
        }

        /// <summary>
        /// Restarts the engine only when it is not running; isPaused is left unchanged.
        /// </summary>
        private void ContinueExecution()
        {
            if (!executionEngine.IsRunning)
            {
                executionEngine.Restart();
            }
        }

        #endregion //Start/Stop

        #region Schdule Monitoring

        private void OnActionBlockStarted(object sender, ActionBlockStatusEventArgs args)
        {
            logger.Info(string.Format(CultureInfo.InvariantCulture, "Started {0}", args.ActionBlock.ToLogString()));

            // A job counts as started when its first action block starts at offset 0.
            if (args.ActionBlock.StartTime == 0 && args.ActionBlock.AssociatedJob.ActionBlocks.IndexOf(args.ActionBlock) == 0)
            {
                OnJobStarted(args.ActionBlock.AssociatedJob, args.TimeStamp);
            }

            NotifyActionBlockStarted(args.ActionBlock.Id, args.TimeStamp);
        }

        /// <summary>
        /// Compares a finished block's real run time with its planned time and triggers
        /// recalculation when the job or the block ends more than RecalculationThreshold seconds
        /// early.
        /// </summary>
        private void OnActionBlockFinished(object sender, ActionBlockStatusEventArgs args)
        {
            Stopwatch watch = Stopwatch.StartNew();

            ActionBlock finishedActionBlock = args.ActionBlock;
            
            double minDuration = 1;
            // Run time is clamped to at least 1 s, so a block that ends instantly still counts as
            // one second.
            double effectiveDuration = Math.Max(minDuration, (args.ActionBlock.ExecutionStopTime - args.ActionBlock.ExecutionStartTime).TotalSeconds);
            // Planned time excludes jitter added earlier. Example: Duration 40 s with JitterTime
            // 10 s plans 30 s; a run of 22.3 s rounds up to 23, giving a diff of -7.
            double actionBlockTimeDiff = Math.Ceiling(effectiveDuration) - (finishedActionBlock.Duration - finishedActionBlock.JitterTime);
            TimeSpan elapsedTime = args.TimeStamp - executionEngine.StartTime;

            finishedActionBlock.State = ActionBlockState.Finished;

            logger.Info(string.Format(CultureInfo.InvariantCulture, "Finished {0}. RunningTime ={1}s. JitterTime={2}s. NewDuration={3}s. DurationDiff={4}s.", finishedActionBlock.ToLogString(), (finishedActionBlock.ExecutionStopTime - finishedActionBlock.ExecutionStartTime).TotalSeconds, finishedActionBlock.JitterTime, effectiveDuration, actionBlockTimeDiff));
            
            // OnJobFinished removes the job from the batch before the early-finish check, so
            // rebuilt allocations do not include it.
            if (finishedActionBlock.AssociatedJob.IsDone)
            {
                OnJobFinished(finishedActionBlock.AssociatedJob, args.TimeStamp);

                // Example: elapsed 200 s plus 5 is below an EndTime of 210 s, so the job ended
                // early and the remaining start times are recalculated.
                if (elapsedTime.TotalSeconds + RecalculationThreshold < finishedActionBlock.AssociatedJob.EndTime)
                {
                    OnJobFinishedAheadOfSchedule(finishedActionBlock.AssociatedJob, elapsedTime);
                    PrintJobList();
                }
            }
            // Blocks of a sample that ended in MetaFailed neither trigger a recalculation nor
            // report the block as finished.
            if (finishedActionBlock.AssociatedJob.AssociatedSample.State != SampleState.MetaFailed)
            {
                // With the example above, -7 is below -5, so the schedule is pulled in around this
                // block.
                if (actionBlockTimeDiff < -RecalculationThreshold)
                {
                    OnActionBlockFinishedAheadOfSchedule(finishedActionBlock, elapsedTime);
                    PrintJobList();
                }

                NotifyActionBlockFinished(finishedActionBlock.Id, args.TimeStamp);
            }
            // A finished jittering block may end the jitter phase, which brings preserved jobs
            // back.
            if (jitteringActionBlockIds.Contains(finishedActionBlock.Id))
            {
                logger.Info(string.Format("Jitter End: {0}. ElapsedTime={1} s.", finishedActionBlock.ToLogString(), elapsedTime.TotalSeconds));
                OnJitteringActionBlockFinished(finishedActionBlock);
                PrintJobList();
            }

            watch.Stop();
            logger.Debug(string.Format("OnActionBlockFinished() took {0} ms.", watch.ElapsedMilliseconds));
        }

        /// <summary>
        /// Allocations are cleared first so the therapist can move start times freely; all
        /// remaining jobs then allocate again at their new times.
        /// </summary>
        private void OnJobFinishedAheadOfSchedule(Job job, TimeSpan elapsedTime)
        {
            ClearResourceAllocations();

            // The job's last robot action block is the point from which the therapist recalculates
            // the following jobs.
            JitterTherapist.HandleJitter(job.GetLastRobotActionBlock(), elapsedTime);

            ReallocateResources(currentBatch.Jobs.ToList());

            NotifyScheduleUpdated();
        }

        private void OnActionBlockFinishedAheadOfSchedule(ActionBlock finishedActionBlock, TimeSpan elapsedTime)
        {
            // Blocks of types Wait, Ready and GcApiWait that end early do not cause a
            // recalculation.
            if (finishedActionBlock.Type != ActionBlockType.Wait &&
                finishedActionBlock.Type != ActionBlockType.Ready &&
                finishedActionBlock.Type != ActionBlockType.GcApiWait)
            {
                ClearResourceAllocations();

                JitterTherapist.HandleJitter(finishedActionBlock, elapsedTime);

                IEnumerable<Job> jobs = currentBatch.Jobs.ToList();
                ReallocateResources(jobs);

                NotifyScheduleUpdated();
            }
        }

        private void PrintJobList()
        {
            StringBuilder list = new StringBuilder();
            list.Append("---");
            foreach (Job job in currentBatch.Jobs.ToList())
            {
                list.Append(job.ToLogString()).AppendLine();
            }
            list.Append("---");
            logger.Trace(list);
        }

        private void HandleActionBlockJitterEvent(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            logger.Trace(string.Format("HandleActionBlockJitterEvent {0}. ElapsedTime={1}", jitteringActionBlock.ToLogString(), elapsedTime));
            JitterTherapist.HandleJitter(jitteringActionBlock, elapsedTime);
        }

        /// <summary>
        /// The first jitter event of a block starts jitter handling; every event of that block,
        /// including the first, is passed to the therapist.
        /// </summary>
        private void OnActionBlockTimingJittered(object sender, ActionBlockStatusEventArgs args)
        {
            TimeSpan elapsedTime = args.TimeStamp - executionEngine.StartTime;

            if (!jitteringActionBlockIds.Contains(args.ActionBlock.Id))
            {
                scheduleEventController.NotifyActionBlockDelayed(args.ActionBlock.Id, args.TimeStamp);

                logger.Info(string.Format("Jitter Begin: {0}. ElapsedTime={1} s.", args.ActionBlock.ToLogString(), elapsedTime.TotalSeconds));

                // Allocations are cleared once per jittering block and are rebuilt only when the
                // last jittering block finishes.
                ClearResourceAllocations();

                jitteringActionBlockIds.Add(args.ActionBlock.Id);

                // The tail of the job list is moved aside so the therapist only reshapes the first
                // PreserveJobsCount jobs.
                PreserveJobs();
            }
            totalJitterTime++;

            HandleActionBlockJitterEvent(args.ActionBlock, elapsedTime);
        }

        /// <summary>
        /// RemoveAll drops the id; once no block is still jittering, preserved jobs return, all
        /// jobs allocate resources again and listeners are told the schedule changed.
        /// </summary>
        private void OnJitteringActionBlockFinished(ActionBlock finishedActionBlock)
        {
            jitteringActionBlockIds.RemoveAll(id => id == finishedActionBlock.Id);

            if (jitteringActionBlockIds.Count == 0)
            {
                ReestablishPreservedJobs();

                IEnumerable<Job> jobs = currentBatch.Jobs.ToList();

                ReallocateResources(jobs);

                NotifyScheduleUpdated();
            }
        }

        private void OnExecutionEngineStarted(object sender, ScheduleExecutionEventArgs args)
        {
            scheduleEventController.NotifyExecutionStarted(args.TimeStamp);
        }

        /// <summary>
        /// A schedule change noted while running is reported once the engine stops, then the flag
        /// is cleared.
        /// </summary>
        private void OnExecutionEngineStopped(object sender, ScheduleExecutionEventArgs args)
        {
            scheduleEventController.NotifyExecutionStopped(args.TimeStamp);
            if (scheduleChanged)
            {
                NotifyScheduleUpdated();
                scheduleChanged = false;
            }
        }

        private void OnJobStarted(Job job, DateTime timestamp)
        {
            // The sample's parser environment receives the real start time from the engine event.
            job.AssociatedSample.Context.ParserEnvironment.ExecutionStartTime = timestamp;

            string logMessage = "Job.{0} started at {1}";
            if (job.DoTimingRun) logMessage = "Job.{0} timing run started at {1}";
            logger.Info(logMessage, job.AssociatedSample.SampleId, timestamp.ToLongTimeString());

            // The next job's start is logged as this job's real start plus the planned gap between
            // the two jobs.
            Job nextJobInLine = currentBatch.Jobs.FindAfter(job);
            if (nextJobInLine != null)
            {
                logger.Info("Next queued job.{0} starts at {1}: {2}", 
                    nextJobInLine.AssociatedSample.SampleId, 
                    timestamp.AddSeconds(nextJobInLine.StartTime - job.StartTime).ToLongTimeString(), nextJobInLine.ToLogString());
            }
        }

        /// <summary>
        /// Removes the finished job and decides whether the timing run or the whole batch is over.
        /// </summary>
        private void OnJobFinished(Job job, DateTime timestamp)
        {
            job.AssociatedSample.Context.ParserEnvironment.ExecutionEndTime = timestamp;

            // Deleting first makes the logged job count and IsBatchFinished reflect the removal.
            DeleteJob(job);

            logger.Info(string.Format("Job.{0} finished at {1}. Sample.State={3}; CurrentBatch.Jobs.Count={2}.", job.Id, timestamp.ToLongTimeString(), currentBatch.Jobs.Count, job.AssociatedSample.State));

            // In a timing run, the run ends when the timing job finishes, storing its
            // inject-to-ready time, or when a job was aborted; other finished jobs raise no event
            // here.
            if (currentBatch.TimingRun)
            {
                if (job.DoTimingRun)
                {
                    TimeSpan injectedToReadyTime = sampleExecutionAnalyzer.GetInjectedToReadyTime(job.AssociatedSample);
                    currentBatch.TimingRunTime = injectedToReadyTime;
                    logger.Info(string.Format("Job.{0} timing run ended at {1} successfully. Inject-To-Ready time={2}s.", job.Id, timestamp.ToLongTimeString(), injectedToReadyTime.TotalSeconds));
                    OnTimingRunFinished(currentBatch);
                }
                else if (job.WasAborted)
                {
                    logger.Info(string.Format("Job.{0} timing run ended at {1} abnormally.", job.Id, timestamp.ToLongTimeString()));
                    OnTimingRunFinished(currentBatch);
                }
            }
            else
            {
                NotifyJobFinished(job);

                // The batch ends only when its job list is empty and the batch itself reports
                // finished.
                if (IsBatchFinished(currentBatch))
                {
                    OnBatchFinished(currentBatch);
                }
            }
        }

        private bool IsBatchFinished(Batch batch)
        {
            return batch.Jobs.Count == 0 && batch.IsFinished;
        }

        private void OnBatchFinished(Batch batch)
        {
            CleanupAfterBatchFinished(batch);
        }

        /// <summary>
        /// The robot is reset, the lock returned and sample handlers removed only when the timing
        /// run failed or the batch is finished; otherwise they stay in place, while the schedule is
        /// always cleared.
        /// </summary>
        private void OnTimingRunFinished(Batch batch)
        {
            StopExecution();

            if (batch.TimingRunFailed || IsBatchFinished(batch))
            {
                ResetRobot();
                ReturnLock();
                UnregisterSampleEvents(batch.Samples);
            }
            ClearSchedule();

            NotifyTimingRunFinished(batch);

            IsRunning = false;
        }

        /// <summary>
        /// Reacts to sample state changes: an end state may pull pending jobs forward, a final
        /// state triggers evaluation, and Reset may finish the batch and disposes the sample.
        /// </summary>
        private void OnSampleStateChanged(ISample sample, SampleState oldState, SampleState newState, DateTime timestamp)
        {
            if (newState == SampleState.MetaCompleted || newState == SampleState.MetaAborted ||
                newState == SampleState.MetaFailed || newState == SampleState.Removed)
            {
                // A job is found by comparing its Id with the sample id.
                Job jobOfRemovedSample = currentBatch.Jobs.FirstOrDefault(job => job.Id == sample.SampleId);
                if (jobOfRemovedSample != null)
                {
                    int indexOfNextJob = currentBatch.Jobs.IndexOf(jobOfRemovedSample) + 1;
                    if (0 <= indexOfNextJob && indexOfNextJob < currentBatch.Jobs.Count)
                    {
                        Job followingJob = currentBatch.Jobs.ElementAt(indexOfNextJob);

                        // Elapsed time is measured from the engine start to the current local
                        // time, in seconds.
                        double elapsedTime = (DateTime.Now - executionEngine.StartTime).TotalSeconds;
                        // Jobs are pulled forward only when nothing runs and the following job
                        // would start more than RecalculationThreshold seconds from now.
                        if (currentBatch.Jobs.Match(job => job.AssociatedSample.State == SampleState.Running) == 0 
                            && followingJob.StartTime > elapsedTime + RecalculationThreshold)
                        {
                            Job nextJobToRun = currentBatch.Jobs.FirstOrDefault(job => job.AssociatedSample.State == SampleState.Ready);
                            // The following job must also be the first Ready job in the list, so
                            // no job earlier in the list is skipped.
                            if (nextJobToRun != null && nextJobToRun.Id == followingJob.Id)
                            {
                                // Example: elapsed 100.4 s truncates to 100; a start time of 130 s
                                // gives 30 s of spare time, and every Ready job starts 30 s
                                // earlier.
                                int spareTimeSeconds = Math.Max(0, nextJobToRun.StartTime - (int)elapsedTime);

                                IEnumerable<Job> pendingJobs = currentBatch.Jobs.FindAll(job => job.AssociatedSample.State == SampleState.Ready);
                                
                                if (currentBatch.Jobs.Match(job => job.AssociatedSample.State == SampleState.Running) == 0)
                                {
                                    PreponeJobs(pendingJobs, spareTimeSeconds);
                                    NotifyScheduleUpdated();
                                }
                            }
                        }
                    }
                }
                // Set for every end state, even when nothing was pulled forward, so the next
                // engine stop sends a schedule update.
                scheduleChanged = true;
            }

            if (SampleHelperMethods.IsFinalState(newState))
            {
                logger.Info(string.Format("Sample.{0}.State={1}. CurrentBatch.Jobs.Count={2}.", sample.SampleId, sample.State, currentBatch.Jobs.Count));
                EvaluateSampleExecution(sample);
            }

            if (newState == SampleState.Reset)
            {
                if (!currentBatch.TimingRun && IsBatchFinished(currentBatch))
                {
                    OnBatchFinished(currentBatch);
                }
                // The sample is disposed after the batch-finish check.
                sample.Dispose();
            }
        }

        /// <summary>
        /// Assigns a machine signal to a job that has already started by its planned time, checking
        /// batch jobs and preserved jobs alike.
        /// </summary>
        private void OnSignalEventOccured(object sender, SignalEventArgs e)
        {
            Stopwatch watch = Stopwatch.StartNew();

            double elapsedTime = e.SignalEvent.Timestamp.Subtract(executionEngine.StartTime).TotalSeconds;

            // Only jobs planned to start before the signal's time can receive it; iterating a
            // copied list keeps later list changes from affecting the loop.
            List<Job> jobs = currentBatch.Jobs.ToList().Where(job => job.StartTime < elapsedTime).ToList();

            IEnumerable<Job> preservedJobsToAnalyze = GetPreservedJobsWhere(job => job.StartTime < elapsedTime);

            jobs.AddRange(preservedJobsToAnalyze);

            foreach (Job currentJob in jobs)
            {
                string roleName = currentJob.AssociatedSample.Context.ClientRoleName;

                MachineObjectReference injectedSignal = currentJob.AssociatedSample.Context.ParserEnvironment.CSObjectCoordinator.GetInjectedSignalFromSample(roleName);
                // Jobs whose sample gives no injected or ready signal reference are logged and
                // skipped.
                if (injectedSignal == null)
                {
                    logger.Warn(string.Format("Could not retrieve {0}.Injected signal.", roleName));
                    continue;
                }

                MachineObjectReference readySignal = currentJob.AssociatedSample.Context.ParserEnvironment.CSObjectCoordinator.GetReadySignalFromSample(roleName);
                if (readySignal == null)
                {
                    logger.Warn(string.Format("Could not retrieve {0}.Ready signal.", roleName));
                    continue;
                }

                Guid ctSignalId = injectedSignal.ObjectId;
                // The injected signal is tried against the Inject, ImportJob and Overlap block
                // types in that order.
                if (ctSignalId.Equals(e.SignalEvent.ObjectId))
                {
                    // CT-Signal (injected) 

                    bool wasMarked = MarkSampleInjectedIfActionBlockExistsAndRuns(currentJob, ActionBlockType.Inject, e);

                    if (!wasMarked)
                    {
                        wasMarked = MarkSampleInjectedIfActionBlockExistsAndRuns(currentJob, ActionBlockType.ImportJob, e);
                    }

                    if (!wasMarked)
                    {
                        MarkSampleInjectedIfActionBlockExistsAndRuns(currentJob, ActionBlockType.Overlap, e);
                    }

                    // A true wasMarked ends the scan, so later jobs in the list are not offered
                    // this signal.
                    if (wasMarked)
                    {
                        break;
                    }
                }

                if (readySignal.ObjectId.Equals(e.SignalEvent.ObjectId))
                {
                    // GC-Signal (ready)

                    ActionBlock readyAB = currentJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.Ready);

                    // The ready block is finished only when it is running and the sample already
                    // holds an injected signal, so a ready signal is never recorded before an
                    // injected one.
                    if (readyAB != null && readyAB.IsRunning
                        && currentJob.AssociatedSample.ParserEnvironment.InjectedSignal != null)
                    {
                        readyAB.Finish();
                        currentJob.AssociatedSample.ParserEnvironment.ReadySignal = e.SignalEvent;
                        logger.Info(string.Format("Ready Signal [{0} {1}] assigned to sample {2} with role name {3}", e.SignalEvent.ObjectId, e.SignalEvent.Timestamp, currentJob.AssociatedSample.SampleId, currentJob.AssociatedSample.Context.ClientRoleName));
                    }
                }
            }

            watch.Stop();
            PerformanceLogger.LogTimeSpan("ScheduleExecutor.OnSignalEventOccured", "", watch.Elapsed);
        }

        /// <summary>
        /// Returns true and records the signal only if the sample's block of the given type has
        /// left NotStarted and no injected signal is recorded yet; otherwise it logs why and lists
        /// the job's blocks.
        /// </summary>
        private static bool MarkSampleInjectedIfActionBlockExistsAndRuns(Job job, ActionBlockType expectedActionBlockType, SignalEventArgs signalEventArgs)
        {
            // The block is looked up in the sample's timing information, while the diagnostic dump
            // below lists the job's own action blocks.
            ActionBlock expectedRobotAB = job.AssociatedSample.TimingInformation.ActionBlocks.FirstOrDefault(ab => ab.Type == expectedActionBlockType);

            if (expectedRobotAB != null && expectedRobotAB.State != ActionBlockState.NotStarted
                && job.AssociatedSample.ParserEnvironment.InjectedSignal == null)
            {
                logger.Info(string.Format("Inject Signal [{0} {1}] assigned to sample {2} with role name {3}", signalEventArgs.SignalEvent.ObjectId, signalEventArgs.SignalEvent.Timestamp, job.AssociatedSample.SampleId, job.AssociatedSample.Context.ClientRoleName));
                job.AssociatedSample.ParserEnvironment.InjectedSignal = signalEventArgs.SignalEvent;
                return true;
            }

            string reason;
            if (expectedRobotAB == null)
            {
                reason = expectedActionBlockType + " is NULL.";
            }
            else
            {
                string injectedSignal = job.AssociatedSample.ParserEnvironment.InjectedSignal == null
                    ? "null"
                    : string.Format("[{0}, {1}]",
                        job.AssociatedSample.ParserEnvironment.InjectedSignal.ObjectId,
                        job.AssociatedSample.ParserEnvironment.InjectedSignal.Timestamp);
                reason = string.Format("{0}. {1}.InjectedSignal={2}", expectedRobotAB.ToLogString(), job.AssociatedSample.SampleId, injectedSignal);
            }

            logger.Warn(string.Format("Inject Signal [{0} {1}] could not be assigned to sample {2} because {3}", signalEventArgs.SignalEvent.ObjectId, signalEventArgs.SignalEvent.Timestamp, job.AssociatedSample.SampleId, reason));
            foreach (ActionBlock ab in job.ActionBlocks)
            {
                logger.Info(string.Format("* {0}", ab.ToLogString()));
            }

            return false;
        }

        #endregion //Schdule Monitoring

        #region Locking

        private void AcquireLock()
        {
            robotResoureLockController.AcquireLock(SchedulerKind.OverlappingScheduler);
        }

        /// <summary>
        /// Returns the lock only if this scheduler kind holds it.
        /// </summary>
        private void ReturnLock()
        {
            if (robotResoureLockController.HasRobotLock(SchedulerKind.OverlappingScheduler))
            {
                robotResoureLockController.ReturnLock(SchedulerKind.OverlappingScheduler);
            }
        }

        #endregion //Locking

        #region Sample

        private void RegisterSampleEvents(IEnumerable<ISample> samples)
        {
            foreach (ISample sample in samples)
            {
                sample.SampleStateChanged += OnSampleStateChanged;
            }
        }

        private void UnregisterSampleEvents(IEnumerable<ISample> samples)
        {
            foreach (ISample sample in samples)
            {
                sample.SampleStateChanged -= OnSampleStateChanged;
            }
        }

        #endregion //Sample

        #region Cleanups

        /// <summary>
        /// Empties the job list and jitter tracking and clears every resource allocation.
        /// </summary>
        private void ClearSchedule()
        {
            ClearResourceAllocations();
            currentBatch.Jobs.Clear();
            jitteringActionBlockIds.Clear();

            logger.Info("Schedule is cleaned.");
        }

        /// <summary>
        /// Resets the robot.
        /// </summary>
        private void ResetRobot()
        {
            try
            {
                logger.Info("ResetRobot BEGIN");
                // Without any robot lock nothing is reset and the settings are left unchanged.
                if (!robotResoureLockController.HasAnyLock())
                {
                    logger.Info("ResetRobot END (Has no lock)");
                    return;
                }

                ISchedulerSettings settings = SchedulerSettings.Instance().ReadSettings();

                // A reset needs ResetRobotWhenGoingIdle on and TemporarySuppressResetRobot off;
                // the suppress flag is then cleared and saved, so a suppression covers only one
                // reset.
                if (settings.ResetRobotWhenGoingIdle && !settings.TemporarySuppressResetRobot)
                {
                    cleanupCoordinator.ResetRobot();
                }
                else
                {
                    logger.Info(String.Format("ResetRobot omitted because " +
                                              "ResetRobotWhenGoingIdle={0} & TemporarySuppressResetRobot={1}",
                                              settings.ResetRobotWhenGoingIdle, settings.TemporarySuppressResetRobot));
                }

                settings.TemporarySuppressResetRobot = false;
                SchedulerSettings.Instance().WriteSettings(settings);
            }
            finally
            {
                logger.Info("ResetRobot END");
            }
        }

        private void CleanupAfterBatchFinished(Batch batch)
        {
            if (isResetting)
            {
                return;
            }
            isResetting = true;
            Batch finishedBatch = batch;

            // The engine stops before the robot is reset and the lock returned, and sample
            // handlers are removed before the schedule is cleared and listeners are notified.
            StopExecution();

            ResetRobot();

            ReturnLock();

            UnregisterSampleEvents(finishedBatch.Samples);

            ClearSchedule();

            NotifyBatchFinished(finishedBatch);

            IsRunning = false;

            isResetting = false;
        }

        /// <summary>
        /// Each job releases its allocations, moves its start time earlier by the given seconds,
        /// then allocates again at the new time.
        /// </summary>
        private void PreponeJobs(IEnumerable<Job> jobs, int preponeSeconds)
        {
            foreach (Job job in jobs)
            {
                job.DeallocateResources();
                job.StartTime -= preponeSeconds;
                job.AllocateResources();

                logger.Debug(string.Format("Job.{0} preponed {1} s.", job.Id, preponeSeconds));
            }
        }

        #endregion Cleanups

        #region Abortion and Stopping

        /// <summary>
        /// Pauses the engine, removes or deletes matching pending jobs, aborts running ones and
        /// finishes their blocks, then stops or restarts the engine.
        /// </summary>
        private void AbortSamples(Predicate<Job> predicate)
        {
            if (executionEngine != null && executionEngine.IsRunning)
            {
                executionEngine.Pause();
            }

            // Preserved jobs are put back first so the predicate also reaches jobs set aside
            // during jitter.
            if (jitteringActionBlockIds.Count > 0)
            {
                ReestablishPreservedJobs();
            }

            IEnumerable<Job> jobs = currentBatch.Jobs.FindAll(predicate);
            // When the predicate matches every job, pending jobs are removed without releasing
            // allocations; otherwise they are deleted, which releases each job's resources first.
            if (jobs.Count() == currentBatch.Jobs.Count)
            {
                RemovePendingJobs(jobs);
            }
            else
            {
                DeletePendingJobs(jobs);
            }

            AbortRunningJobs(jobs);

            FinishFinishedJobs(jobs);

            logger.Info(string.Format("Abort predicate applies to {0} jobs. CurrentBatch.Jobs.Count={1}", jobs.Count(), currentBatch.Jobs.Count));

            foreach (Job job in currentBatch.Jobs.ToList())
            {
                logger.Info(string.Format("Unfinished job after abort: {0}", job.ToLogString()));
            }

            if (executionEngine != null)
            {
                // The engine stops only when no job is left outside a timing run; otherwise it
                // resumes with the remaining jobs.
                if (currentBatch.Jobs.Count == 0 && !currentBatch.TimingRun)
                {
                    executionEngine.Stop();
                }
                else
                {
                    executionEngine.Restart();
                }
            }
        }

        private void StopSamples(Predicate<Job> predicate)
        {
            if (jitteringActionBlockIds.Count > 0)
            {
                ReestablishPreservedJobs();
            }

            IEnumerable<Job> jobs = currentBatch.Jobs.FindAll(predicate);
            SampleProcessingMethods.Stop(jobs);
        }

        /// <summary>
        /// Deletes the client's Ready or Scheduled jobs whose list index is at least startIndex; an
        /// index outside the list does nothing.
        /// </summary>
        private void StopSamples(string clientId, int startIndex)
        {
            if (startIndex < 0 || startIndex >= currentBatch.Jobs.Count)
            {
                return;
            }

            if (jitteringActionBlockIds.Count > 0)
            {
                ReestablishPreservedJobs();
            }

            IEnumerable<Job> jobs = currentBatch.Jobs.FindAll(job =>
                job.AssociatedSample.AssignedClientId == clientId
                && (job.AssociatedSample.State == SampleState.Ready
                || job.AssociatedSample.State == SampleState.Scheduled)
                );

            foreach (Job job in jobs)
            {
                int jobIndex = currentBatch.Jobs.IndexOf(job);
                if (jobIndex >= startIndex)
                {
                    job.Delete();
                }
            }
        }

        /// <summary>
        /// Pending means the sample is Ready or Scheduled.
        /// </summary>
        private IEnumerable<Job> GetPendingJobs(IEnumerable<Job> jobs)
        {
            return jobs.Where(job => job.AssociatedSample.State == SampleState.Ready || job.AssociatedSample.State == SampleState.Scheduled);
        }

        private void RemovePendingJobs(IEnumerable<Job> jobs)
        {
            IEnumerable<Job> pendingJobs = GetPendingJobs(jobs);

            logger.Info(string.Format("Removing {0} pending jobs", pendingJobs.Count()));
            RemoveJobs(pendingJobs);
        }

        private void DeletePendingJobs(IEnumerable<Job> jobs)
        {
            IEnumerable<Job> pendingJobs = GetPendingJobs(jobs);

            logger.Info(string.Format("Deleting {0} pending jobs", pendingJobs.Count()));
            DeleteJobs(pendingJobs);
        }

        private void AbortRunningJobs(IEnumerable<Job> jobs)
        {
            IEnumerable<Job> jobsToBeAborted = jobs.Where(job => job.AssociatedSample.State == SampleState.Running);

            logger.Info(string.Format("Aborting {0} running jobs", jobsToBeAborted.Count()));
            AbortJobs(jobsToBeAborted);
        }

        private void FinishFinishedJobs(IEnumerable<Job> jobs)
        {
            IEnumerable<Job> finishedJobs = jobs.Where(job => SampleHelperMethods.IsFinalState(job.AssociatedSample.State));

            logger.Info(string.Format("Finishing {0} finished jobs.", finishedJobs.Count()));
            foreach (Job job in jobs)
            {
                FinishActionBlocks(job.ActionBlocks);
            }
        }

        /// <summary>
        /// Blocks already finished are skipped, so Finish runs at most once per block here.
        /// </summary>
        private void FinishActionBlocks(IEnumerable<ActionBlock> actionBlocks)
        {
            foreach (ActionBlock ab in actionBlocks)
            {
                if (!ab.IsFinished)
                {
                    ab.Finish();
                }
            }
        }

        private void DeleteJobs(IEnumerable<Job> jobs)
        {
            foreach (Job job in jobs)
            {
                DeleteJob(job);
                job.Delete();
            }
        }

        private void RemoveJobs(IEnumerable<Job> jobs)
        {
            foreach (Job job in jobs)
            {
                RemoveJob(job);
                job.Delete();
            }
        }

        private static void AbortJobs(IEnumerable<Job> jobs)
        {
            foreach (Job job in jobs)
            {
                job.Abort();
            }
        }

        /// <summary>
        /// Releases the job's allocations before taking it out of the batch.
        /// </summary>
        private void DeleteJob(Job job)
        {
            job.DeallocateResources();

            RemoveJob(job);
        }

        /// <summary>
        /// Takes the job out of both the batch and the preserved list and notes a schedule change.
        /// </summary>
        private void RemoveJob(Job job)
        {
            currentBatch.Jobs.Remove(job);
            DeletePreservedJob(job);
            scheduleChanged = true;
        }

        #endregion //Abortion

        #region Execution helper methods

        private void ClearResourceAllocations()
        {
            foreach (Resource resource in availableResources)
            {
                resource.ClearAllocations();
            }
        }

        private void ReallocateResources(IEnumerable<Job> jobs)
        {
            foreach (Job job in jobs)
            {
                job.AllocateResources();
            }
        }

        #endregion //Execution helper methods

        #region Preservation

        private void PreserveJobs()
        {
            lock (preservedJobs)
            {
                if (currentBatch.Jobs.Count > PreserveJobsCount)
                {
                    // Example: 10 jobs keep indices 0 to 5 and move the 4 jobs at indices 6 to 9
                    // to the preserved list.
                    int jobsToPreserve = currentBatch.Jobs.Count - PreserveJobsCount;
                    
                    preservedJobs.AddRange(currentBatch.Jobs.GetRange(PreserveJobsCount, jobsToPreserve));
                    currentBatch.Jobs.RemoveRange(PreserveJobsCount, jobsToPreserve);

                    lastUnpreservedJob = currentBatch.Jobs.GetLast();
                    firstPreservedJob = preservedJobs.FirstOrDefault();
                    // The gap between the last kept job and the first preserved job is recorded so
                    // that spacing can be restored later.
                    timeDiffAtPreserveTime = firstPreservedJob.StartTime - lastUnpreservedJob.StartTime;

                    logger.Info(string.Format("{0} jobs preserved. Last unpreserved job: {1}. First preserved job: {2}. Time diff at preserve time:{3}",
                        jobsToPreserve, lastUnpreservedJob.SampleId + "." + lastUnpreservedJob.StartTime,
                        firstPreservedJob.SampleId + "." + firstPreservedJob.StartTime,
                        timeDiffAtPreserveTime));
                }
            }
        }

        private void ReestablishPreservedJobs()
        {
            lock (preservedJobs)
            {
                if (preservedJobs.Count > 0)
                {
                    StringBuilder sampleList = new StringBuilder();

                    // Shift that brings back the recorded gap. Example: gap 120 s, last kept job
                    // moved from 300 to 330 s, first preserved at 420 s gives 330 + 120 - 420 =
                    // 30, so preserved jobs start 30 s later.
                    int timeDiffAtReEstablishment = lastUnpreservedJob.StartTime + timeDiffAtPreserveTime - firstPreservedJob.StartTime;
                    foreach (Job preservedJob in preservedJobs)
                    {
                        preservedJob.StartTime += timeDiffAtReEstablishment;

                        sampleList.Append(preservedJob.SampleId).Append(preservedJob.StartTime).Append(", ");
                    }

                    // Preserved jobs are appended in their original order after the kept jobs.
                    currentBatch.Jobs.AddRange(preservedJobs);

                    logger.Info(string.Format("{0} jobs re-established. JitterDiff={1}, TotalJitterTime={2}: {3}", preservedJobs.Count, timeDiffAtReEstablishment, totalJitterTime, sampleList));

                    preservedJobs.Clear();
                    firstPreservedJob = null;
                    lastUnpreservedJob = null;
                    timeDiffAtPreserveTime = 0;
                    totalJitterTime = 0;
                }
            }
        }

        private IEnumerable<Job> GetPreservedJobsWhere(Func<Job, bool> predicate)
        {
            IEnumerable<Job> result;
            lock (preservedJobs)
            {
                // ToList runs the lazy filter while the lock is held, so callers get a snapshot.
                result = preservedJobs.Where(predicate).ToList();
            }
            return result;
        }

        private bool DeletePreservedJob(Job job)
        {
            bool isRemoved;
            lock (preservedJobs)
            {
                isRemoved = preservedJobs.Remove(job);
            }
            return isRemoved;
        }

        #endregion //Preservation

        #region Incubation time

        /// <summary>
        /// Logs incubation time for any sample and inject-to-ready time for overlappable samples;
        /// failures are only traced, and the sample's activity events are cleared afterwards.
        /// </summary>
        private void EvaluateSampleExecution(ISample sample)
        {
            try
            {
                var events = RetrieveActivityEvents(sample);
                sampleExecutionAnalyzer.LogIncubationTime(sample, events);
            }
            catch (Exception e)
            {
                logger.Trace("Could not evaluate incubation time: " + e.Message);
            }

            if (sample.ParserEnvironment.IsOverlappable)
            {
                try
                {
                    sampleExecutionAnalyzer.LogInjectedToReadyTime(sample);
                }
                catch (Exception e)
                {
                    logger.Trace("Could not evaluate GC run time: " + e.Message);
                }
            }

            // Sample is reset, activity events are no longer needed.
            if (sample.ActivityEvents != null)
            {
                sample.ActivityEvents.Clear();
            }
        }

        private IList<ActivityEventData> RetrieveActivityEvents(ISample sample)
        {
            IActivitySession session = sample.Context.ActivitySession;

            // A sample without an activity session yields an empty list.
            List<ActivityEventData> activityEvents = 
                (session != null 
                ? session.GetActivityEvents().ToList() 
                : new List<ActivityEventData>());

            // Events are sorted by ascending timestamp before analysis.
            activityEvents.Sort(CompareActivityEventByTimeStamp);

            return activityEvents;
        }

        private static int CompareActivityEventByTimeStamp(ActivityEventData event1, ActivityEventData event2)
        {
            return event1.TimeStamp.CompareTo(event2.TimeStamp);
        }

        #endregion //Incubation time

        #region Notification

        private void NotifyScheduleUpdated()
        {
            scheduleEventController.NotifyScheduleUpdated(EventArgs.Empty);
        }

        private void NotifyBatchFinished(Batch batch)
        {
            BatchFinished(this, new BatchEventArgs(batch));
        }

        private void NotifyTimingRunFinished(Batch batch)
        {
            TimingRunFinished(this, new BatchEventArgs(batch));
        }

        private void NotifyJobFinished(Job finishedJob)
        {
            JobFinished(this, new JobEventArgs(finishedJob));
        }

        private void NotifyActionBlockStarted(int actionblockId, DateTime timestamp)
        {
            scheduleEventController.NotifyActionBlockStarted(actionblockId, timestamp);
        }

        private void NotifyActionBlockFinished(int actionblockId, DateTime timestamp)
        {
            scheduleEventController.NotifyActionBlockFinished(actionblockId, timestamp);
        }

        #endregion

    }
}
