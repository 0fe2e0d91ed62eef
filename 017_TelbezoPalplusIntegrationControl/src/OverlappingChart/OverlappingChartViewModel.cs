/*
 * Mirrors a scheduler's jobs and action blocks as a chart model and stretches that model live
 * while blocks overrun their planned time. Connect resolves the services and measures the clock
 * offset to the machine. On a pool thread it then reads the whole schedule, subscribes to
 * scheduler events and, if a run is already going, starts the timers. Schedule reads and plan or
 * block start/finish events are posted to the dispatcher, where CreateViewModelFromSchedule
 * rebuilds the model and the Handle methods re-sync ElapsedTime and block states. A 0.2 s timer
 * advances ElapsedTime, and a 1 s jitter timer adds one second per tick to each tracked jittering
 * block through HandleJitter's strategies.
 */
namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Timers;
       
    using NLog;

    using Telbezo.Palplus.Controls.Base;
    using Telbezo.Palplus.Integration.Controls.StatusMonitor.ViewModel;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Scheduler;
    using Telbezo.Palplus.Scheduler.DtoImplementation;
    using Telbezo.Palplus.Scheduler.Implementation;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    using Timer = System.Timers.Timer;
    
    /// <summary>
    /// Status-monitor module with a required call order: construct with the UI dispatcher, call
    /// Initilaize with a service factory, check IsAvailable, then Connect; Disconnect stops the
    /// timers and empties the model. All times on the model are seconds: job StartTime is an offset
    /// from ExecutionStartTime, and block StartTime is an offset from its job's start.
    /// </summary>
    public class OverlappingChartViewModel : ViewModelBase, IDisposable, IStatusMonitorModule
    {
        public const int RecalculationThreshold = 5;       
        /// <summary>
        /// Seconds per timeline tick. It is multiplied by 1000 for the Timer's millisecond interval
        /// and also added to ElapsedTime on each tick, so the timeline advances 0.2 s every 200 ms.
        /// </summary>
        private const double TimeLineTimerInterval = 0.2;
        /// <summary>
        /// Seconds per jitter tick. Each tick adds 1 to durations and start times, so one tick of
        /// 1.0 s matches one second of overrun on the chart.
        /// </summary>
        private const double JitterTimerInterval = 1.0;
        
        /// <summary>
        /// Static, so one lock is shared by every instance; it guards only the rebuild in
        /// OnScheduleRead.
        /// </summary>
        private static readonly object syncObject = new object();

        private static readonly Logger logger = LogManager.GetLogger(typeof(OverlappingChartViewModel).FullName);

        /// <summary>
        /// Set by Initilaize; while it is null, IsAvailable is false and Connect cannot resolve
        /// services.
        /// </summary>
        private IServiceFactory serviceFactory;
        private ISampleExecutionService sampleExecutionService;
        
        /// <summary>
        /// Both timers are created lazily on first start. The jitter timer is disposed and nulled
        /// on stop, while the timeline timer is only stopped and is then reused.
        /// </summary>
        private Timer jitterTimer;
        private Timer timelineTimer;
        /// <summary>
        /// Resources gathered from every schedule read, one entry per identifier. Nothing here
        /// removes entries, and Clear leaves them in place.
        /// </summary>
        private readonly List<Resource> resources = new List<Resource>();
        /// <summary>
        /// After each rebuild it is sorted by job StartTime. HandleJitter and GetSucceedingJob
        /// treat index + 1 as the next job in time.
        /// </summary>
        private readonly ObservableJobCollection scheduledJobs = new ObservableJobCollection();
        /// <summary>
        /// Flat list of the blocks of all jobs, sorted by absolute start (job start plus block
        /// start). CheckCollision scans it forward and backward by index. Finished blocks are
        /// removed from it but stay in their job's ActionBlocks.
        /// </summary>
        private readonly List<ActionBlockViewModel> scheduledActionBlocks = new List<ActionBlockViewModel>();

        private double elapsedTime;
        /// <summary>
        /// Local clock minus machine clock, in seconds, set by the SystemTime setter; every
        /// elapsed-time calculation subtracts it.
        /// </summary>
        private double timeDiff;
        private DateTime executionStartTime;
        private DateTime executionEndTime;
        private DateTime systemTime;

        /// <summary>
        /// Ids of blocks currently reported as overrunning. Each jitter-timer tick processes all of
        /// them. Created in Initilaize, and null before that call.
        /// </summary>
        private List<int> jitteringActionBlockIds;

        /// <summary>
        /// The dispatcher is where every change to the model and to bound properties is posted,
        /// because service events and timer ticks arrive on other threads.
        /// </summary>
        public OverlappingChartViewModel(System.Windows.Threading.Dispatcher dispatcher)
	    {
            this.Dispatcher = dispatcher;
	    }
        
        /// <summary>
        /// Must run before Connect, because Connect uses the factory, and before any scheduler
        /// event, because ReadScheduleStatus and OnScheduleExecutionEvent use the jitter id list
        /// without a null check.
        /// </summary>
        public void Initilaize(IServiceFactory factory)
        {
            this.serviceFactory = factory;
            this.jitteringActionBlockIds = new List<int>();
        }

        public bool IsAvailable
        {
            get
            {
                // True only when a factory is set and it can supply an ISampleExecutionService;
                // the factory is asked anew on each read.
                return this.serviceFactory != null && this.serviceFactory.GetService(typeof(ISampleExecutionService)) != null;
            }
        }      

        public void Connect()
        {
            this.sampleExecutionService = this.serviceFactory.GetService(typeof(ISampleExecutionService)) as ISampleExecutionService;
            var maintenanceService = this.serviceFactory.GetService(typeof(IMachineMaintenanceService)) as IMachineMaintenanceService;
            // Setting SystemTime also computes timeDiff, so it has to happen before
            // ReadScheduleStatus, which may call StartExecution and subtract that offset. Without
            // a maintenance service, the local time is used and the offset comes out near zero.
            this.SystemTime = maintenanceService != null ? maintenanceService.GetDateTime() : DateTime.Now;
            this.ReadScheduleStatus();
        }

        public void Disconnect()
        {
            // Unsubscribing comes first, so no further scheduler events are queued against a model
            // that is being stopped and cleared.
            this.UnregisterSchedulerEvents(this.sampleExecutionService);
            this.StopExecution();
            this.Clear();
        }

        public DateTime ExecutionStartTime
        {
            get
            {
                return this.executionStartTime;
            }
            set
            {
                // Equal times change nothing and raise no notification, so repeated recalculations
                // of the same value do not redraw bindings.
                if (value.CompareTo(this.executionStartTime) == 0)
                {
                    return;
                }

                this.executionStartTime = value;
                this.OnPropertyChanged("ExecutionStartTime");
            }
        }

        public DateTime ExecutionEndTime
        {
            get
            {
                return this.executionEndTime;
            }
            set
            {
                if (value.CompareTo(this.executionEndTime) == 0)
                {
                    return;
                }

                this.executionEndTime = value;
                this.OnPropertyChanged("ExecutionEndTime");
            }
        }
        
        public double ElapsedTime
        {
            get { return this.elapsedTime; }
            // Notifies on every set, even with an unchanged value, because the timeline timer and
            // the block events both write it.
            set
            {
                this.elapsedTime = value;
                this.OnPropertyChanged("ElapsedTime");
            }
        }

        public DateTime SystemTime
        {
            get { return this.systemTime; }
            set
            {
                this.systemTime = value;
                this.OnPropertyChanged("SystemTime");
                // Example: local 10:00:07 and machine 10:00:02 give timeDiff = 5. A positive value
                // means the local clock is ahead.
                this.timeDiff = DateTime.Now.Subtract(this.SystemTime).TotalSeconds;
                logger.Info(string.Format("Time Sync: {0} <-> {1} => Time Diff: {2}", DateTime.Now.ToLongTimeString(), this.SystemTime.ToLongTimeString(), this.timeDiff));
            }
        }

        /// <summary>
        /// Returns the same collection instance every time, so the Clear and refill in
        /// CreateViewModelFromSchedule reach bound views in place.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<JobViewModel> ScheduledJobs
        {
            get
            {
                return this.scheduledJobs;
            }
        }

        private System.Windows.Threading.Dispatcher Dispatcher { get; set; }

        private void RegisterSchedulerEvents(ISampleExecutionService executionService)
        {
            // A null service is ignored, and so is the matching null check on unregister, which
            // lets Disconnect run after a failed Connect.
            if (executionService == null)
            {
                return;
            }

            executionService.ScheduleUpdated += this.OnScheduleUpdated;
            executionService.ScheduleExecutionEvent += this.OnScheduleExecutionEvent;
            executionService.SampleStateChanged += this.OnSampleStateChanged;
        }

        private void UnregisterSchedulerEvents(ISampleExecutionService executionService)
        {
            if (executionService == null)
            {
                return;
            }

            executionService.ScheduleUpdated -= this.OnScheduleUpdated;
            executionService.ScheduleExecutionEvent -= this.OnScheduleExecutionEvent;
            executionService.SampleStateChanged -= this.OnSampleStateChanged;
        }

        private void ReadScheduleStatus()
        {
            // Runs on a pool thread because it calls the service synchronously. The first schedule
            // read is posted before the event subscription, and the status check comes after it.
            ThreadPool.QueueUserWorkItem(delegate(object wc)
            {
                    var schedule = this.sampleExecutionService.ReadEntireSchedule();
                    this.OnScheduleRead(schedule);

                    this.RegisterSchedulerEvents(this.sampleExecutionService);

                    // The start time and jittering blocks come from the status here, so a run
                    // already in progress is shown without waiting for further events.
                    var sampleExecutionStatus = this.sampleExecutionService.GetSampleExecutionStatus();
                    if (sampleExecutionStatus != null && sampleExecutionStatus.IsRunning)
                    {
                        this.StartExecution(sampleExecutionStatus.ExecutionStartTime);
                        if (sampleExecutionStatus.JitteringActionBlocks != null && sampleExecutionStatus.JitteringActionBlocks.Count() > 0)
                        { 
                            // Every reported jittering block is recorded in the tracking list,
                            // whose blocks the timer's ticks stretch.
                            foreach (var jitteringActionBlockId in sampleExecutionStatus.JitteringActionBlocks)
                            {
                                if (!this.jitteringActionBlockIds.Contains(jitteringActionBlockId))
                                {
                                    this.jitteringActionBlockIds.Add(jitteringActionBlockId);
                                }
                            }

                            // The first tick uses now + 1 s as its event time; each later tick
                            // adds another second.
                            this.StartJitterTimer(
                                ScheduleRuntimeEvent.ActionBlockJitter, 
                                DateTime.Now.AddMilliseconds(JitterTimerInterval * 1000));
                        }
                    }
            });
        }

        /// <summary>
        /// Reads the full schedule off the UI thread; OnScheduleRead then posts the rebuild to the
        /// dispatcher.
        /// </summary>
        private void ReadSchedule()
        {
            ThreadPool.QueueUserWorkItem(delegate(object wc)
            {
                var schedule = this.sampleExecutionService.ReadEntireSchedule();
                this.OnScheduleRead(schedule);
            });
        }

        private void OnScheduleUpdated(object sender, EventArgs e)
        {
            // Every schedule update triggers a complete re-read, never a partial change.
            this.ReadSchedule();
        }

        private void OnScheduleRead(ITimingInformation schedule)
        {            
            // The rebuild and the property changes run on the dispatcher. A null schedule leaves
            // the model as it was.
            this.Dispatcher.BeginInvoke(new Action(
                () =>
                {
                    if (schedule != null)
                    {
                        lock (syncObject)
                        {
                            this.CreateViewModelFromSchedule(schedule);

                            var endTime = 0.0;
                            if (this.scheduledJobs.Count > 0)
                            {
                                // The end comes from the last job by start order. Example: start
                                // 08:00:00 and last job EndTime 3600 give ExecutionEndTime
                                // 09:00:00; with no jobs, the end equals the start.
                                endTime = this.scheduledJobs.Last().EndTime;
                            }

                            this.ExecutionEndTime = this.ExecutionStartTime.AddSeconds(endTime);
                            // The "Schedule" notification tells bound views to redraw the whole
                            // chart.
                            this.OnPropertyChanged("Schedule");
                        }
                    }
                }), null);
        }
       
        /// <summary>
        /// Runs on the service's event thread, not the dispatcher. Unknown sample ids are ignored.
        /// </summary>
        private void OnSampleStateChanged(object sender, SampleStateChangedEventArgs e)
        {
            JobViewModel foundJob = this.scheduledJobs.FirstOrDefault(jobVm => jobVm.Id == e.SampleId);
            if (foundJob == null)
            {
                return;
            }

            // The service state is cast to JobState by numeric value, so the two enums must keep
            // matching values.
            foundJob.State = (JobState)e.NewState;
            this.OnPropertyChanged("Schedule");
            logger.Debug(string.Format("{0} {1}.{2} state changed", DateTime.Now, foundJob.Id, foundJob.State));
        }

        private void OnScheduleExecutionEvent(object sender, ScheduleEventArgs e)
        {
            // The plan and block start/finish cases are posted to the dispatcher. Jitter is
            // handled on the calling thread, because it only records the id and starts the timer.
            logger.Debug(string.Format("{0} ScheduleExecutionEvent(Event={1}, ActionBlockId={2}, TimeStamp={3})", DateTime.Now, e.Event, e.ActionBlockId, e.TimeStamp));

            switch (e.Event)
            {
                case ScheduleRuntimeEvent.PlanExecutionStarted:
                    Action<ScheduleEventArgs> executionStartedAction = this.HandleExecutionStartedEvent;
                    this.Dispatcher.BeginInvoke(executionStartedAction, e);
                    break;
                case ScheduleRuntimeEvent.PlanExecutionEnded:
                    Action<ScheduleEventArgs> executionStoppedAction = this.HandleExecutionStoppedEvent;
                    this.Dispatcher.BeginInvoke(executionStoppedAction, e);
                    break;
                case ScheduleRuntimeEvent.ActionBlockStarted:
                    Action<ScheduleEventArgs> actionBlockStartedAction = this.HandleActionBlockStartedEvent;
                    this.Dispatcher.BeginInvoke(actionBlockStartedAction, e);
                    break;
                case ScheduleRuntimeEvent.ActionBlockFinished:
                    Action<ScheduleEventArgs> actionBlockFinishedAction = this.HandleActionBlockFinishedEvent;
                    this.Dispatcher.BeginInvoke(actionBlockFinishedAction, e);
                    break;
                case ScheduleRuntimeEvent.ActionBlockJitter:
                    // Each block id is tracked at most once, however often its jitter is reported.
                    if (!this.jitteringActionBlockIds.Contains(e.ActionBlockId))
                    {
                        this.jitteringActionBlockIds.Add(e.ActionBlockId);
                    }
                    // If the jitter timer already exists, this only keeps it running. Its tick
                    // handler keeps the timestamp captured when it was created, so only the first
                    // jitter event of a run sets the tick times.
                    this.StartJitterTimer(e.Event, e.TimeStamp.AddMilliseconds(JitterTimerInterval * 1000));
                    break;
            }
        }

        private void HandleExecutionStartedEvent(ScheduleEventArgs args)
        {
            this.StartExecution(args.TimeStamp);
        }

        private void HandleExecutionStoppedEvent(ScheduleEventArgs args)
        {
            this.StopExecution();
        }
        
        private void HandleActionBlockStartedEvent(ScheduleEventArgs args)
        {
            // The elapsed time is re-synced from the event. Example: start 10:00:00 and event
            // 10:00:30 (machine time); local now 10:00:37 and timeDiff 5 give latency 2, so
            // ElapsedTime = 30 + 2 = 32.
            var now = DateTime.Now;
            var elapsedTimeSpan = args.TimeStamp.Subtract(this.ExecutionStartTime);
            var latency = now.Subtract(args.TimeStamp).TotalSeconds - this.timeDiff;
            this.ElapsedTime = elapsedTimeSpan.TotalSeconds + latency;

            //// Mark ActionBlockViewModel as 'Running'
            var foundActionBlock = this.scheduledActionBlocks.Find(x => x.Id == args.ActionBlockId);
            if (foundActionBlock != null)
            {
                foundActionBlock.State = ActionBlockState.Running;
            }
        }

        private void HandleActionBlockFinishedEvent(ScheduleEventArgs args)
        {
            // The jitter timer is stopped only when the last tracked block finishes. Other
            // overrunning blocks keep ticking.
            if (this.jitteringActionBlockIds != null && this.jitteringActionBlockIds.Contains(args.ActionBlockId) && this.jitterTimer != null)
            {
                this.jitteringActionBlockIds.Remove(args.ActionBlockId);
                if (this.jitteringActionBlockIds.Count == 0)
                {
                    this.StopJitterTimer();
                }
            }

            var now = DateTime.Now;
            var elapsedTimeSpan = args.TimeStamp.Subtract(this.ExecutionStartTime);
            var latency = now.Subtract(args.TimeStamp).TotalSeconds - this.timeDiff;
            this.ElapsedTime = elapsedTimeSpan.TotalSeconds + latency;

            //// Remove action block from schedule...
            var foundActionBlock = this.scheduledActionBlocks.Find(x => x.Id == args.ActionBlockId);
            if (foundActionBlock != null)
            {
                foundActionBlock.State = ActionBlockState.Finished;
                // Once the block leaves the flat list, later jitter ticks for it find nothing and
                // only log.
                this.scheduledActionBlocks.Remove(foundActionBlock);
            }
        }

        /// <summary>
        /// Runs once per tracked block on each jitter-timer tick, on the dispatcher. It turns the
        /// tick time into seconds since ExecutionStartTime, applies one second of stretch through
        /// HandleJitter, then recomputes ExecutionEndTime from the last job and redraws.
        /// </summary>
        private void HandleActionBlockJitterEvent(ScheduleEventArgs args)
        {
            var st = Stopwatch.StartNew();

            var elapsedTimeSpan = args.TimeStamp.Subtract(this.ExecutionStartTime);

            var jitteringActionBlock = this.scheduledActionBlocks.Find((ActionBlockViewModel actionblock) =>
                {
                    return actionblock.Id == args.ActionBlockId;
                });

            var message = string.Empty; 
            var now = DateTime.Now;
            var latency = now.Subtract(args.TimeStamp).TotalSeconds - this.timeDiff;
            // The block has already been removed from the flat list by its finish event; the tick
            // is logged to Trace and nothing is changed.
            if (jitteringActionBlock == null)
            {
                message = string.Format("{0} ActionBlock.{1} jitter event received too late. ActionBlock removed already. ElapsedTime={2}s. Latency={3}s. DateTime.Now={4} <-> Event.TimeStamp={5}", DateTime.Now, args.ActionBlockId, elapsedTimeSpan.TotalSeconds, latency, now, args.TimeStamp);
                Trace.WriteLine(message);
                return;
            }

            this.HandleJitter(jitteringActionBlock, elapsedTimeSpan);

            var endTime = 0.0;
            if (this.scheduledJobs.Count > 0)
            {
                endTime = this.scheduledJobs.Last().EndTime;
            }

            this.ExecutionEndTime = this.ExecutionStartTime.AddSeconds(endTime);
            this.NotifyScheduleChanged();
            st.Stop();
        }

        /// <summary>
        /// Rebuilds jobs and blocks from a fresh schedule and carries states over from the previous
        /// model by id. A null schedule, resource list or timing list leaves everything untouched.
        /// An empty timing list registers new resources but keeps the old jobs. Callers hold
        /// syncObject.
        /// </summary>
        private void CreateViewModelFromSchedule(ITimingInformation schedule)
        {
            if (schedule == null)
            {
                return;
            }

            if (schedule.AllocatedResources == null)
            {
                return;
            }

            if (schedule.SampleTimings == null)
            {
                return;
            }

            foreach (var resDest in schedule.AllocatedResources)
            {
                // add resource once only 
                var name = resDest.ResourceId;                
                if (this.resources.Exists(x => x.Identifier == name))
                {
                    continue;
                }

                // Incubators keep their position count, robots become RobotArm, and every other
                // type is shown as a plain Device.
                if (resDest.ResourceType == ResourceType.Incubator)
                {
                    this.resources.Add(new Incubator(resDest.ResourceId, resDest.PositionCount));
                }
                else if (resDest.ResourceType == ResourceType.Robot)
                {
                    this.resources.Add(new RobotArm(resDest.ResourceId));
                }
                else
                {
                    this.resources.Add(new Resource(resDest.ResourceId, ResourceType.Device));
                }
            }

            // Copied only to test for emptiness before the old model is discarded.
            List<ISampleTimingInformation> samples = new List<ISampleTimingInformation>(schedule.SampleTimings);
            if (samples.Count == 0)
            {
                return;
            }

            //// create new job-viemodels
            var jobs = new List<JobViewModel>();
            
            //// store old (current) schedule-viewmodels
            var oldActionBlocks = new List<ActionBlockViewModel>(this.scheduledActionBlocks);
            // The snapshots let matching ids keep their state. Whatever is left in them after the
            // loop is what the new schedule no longer contains.
            var oldJobs = new List<JobViewModel>(this.scheduledJobs);
            
            //// clear current schedule taken from scheduler
            this.scheduledActionBlocks.Clear();
            this.scheduledJobs.Clear();
            
            //// assume no difference in schedule
            var noActionBlockChange = true;
            
            foreach (var sampleTiming in schedule.SampleTimings)
            {                   
                // A new sample starts Queued; a sample already shown keeps its current state, such
                // as Running, across re-reads.
                var state = JobState.Queued;
                var foundJob = oldJobs.FirstOrDefault(jobVm => jobVm.Id == sampleTiming.SampleId);
                if (foundJob != null)
                {
                    //// preserve state if found in oldTimings
                    state = foundJob.State;
                }

                var job = new JobViewModel()
                {
                    StartTime = sampleTiming.StartTime,
                    Id = sampleTiming.SampleId,
                    State = state
                };

                var actionBlocks = new List<ActionBlockViewModel>();
                foreach (var ab in sampleTiming.ActionBlocks)
                {
                    var assignedResource = ab.AssignedResourceId;
                    var actionblock = new ActionBlockViewModel
                    {
                        Id = ab.Id, 
                        Name = ab.Type.ToString(),
                        Type = ab.Type, 
                        AssignedResource = this.resources.Find(x => x.Identifier == assignedResource), 
                        AssignedResourceIndex = ab.AssignedResourceIndex,
                        StartTime = ab.StartTime, 
                        Duration = ab.Duration, 
                        AssociatedJob = job
                    };

                    //// Store actionblock in job
                    actionBlocks.Add(actionblock);

                    //// store the ViewModel in scheduledActionBlocks
                    this.scheduledActionBlocks.Add(actionblock);

                    //// search for the same actionblock in the 'old' action blocks
                    var foundActionBlockVm = oldActionBlocks.Find(abvm => abvm.Id == actionblock.Id);
                    // When a previous block with the same id exists, its state is carried over and
                    // it is dropped from the leftovers. Any such match with an id other than -1
                    // clears noActionBlockChange.
                    if (foundActionBlockVm != null)
                    { 
                        if (actionblock.Id != -1)
                        {
                            noActionBlockChange = false;
                        }
                        
                        //// keep 'old' actionblock state
                        actionblock.State = foundActionBlockVm.State;
                        
                        //// remove handled action block from oldActionBlocks
                        oldActionBlocks.RemoveAll(abvm => abvm.Id == actionblock.Id);
                    }
                }

                job.ActionBlocks = actionBlocks;

                //// Only in newer job ViewModels are stored.
                jobs.Add(job);

                //// remove handled job from viewmodel oldLstSchedule (keep only running)
                oldJobs.RemoveAll(jobVm => jobVm.Id == job.Id);
            }
            
            //// only running jobs are left now
            var testSchedule = new List<JobViewModel>();
            // Leftover old jobs and blocks are kept only when at least one block matched the
            // previous model. After a read with no matches, the new schedule replaces the old one
            // entirely.
            if (!noActionBlockChange)
            { 
                testSchedule.AddRange(oldJobs);
                
                //// remaining actionblocks (in current schedule, not yet started) need to be added to new schedule.
                this.scheduledActionBlocks.InsertRange(0, oldActionBlocks);
            }

            testSchedule.AddRange(jobs);
            // Sorting by start puts the next job in time at index + 1, which the jitter strategies
            // rely on.
            testSchedule.Sort(this.CompareJobsByStartTime);

            //// The ViewModels for all jobs are replaced here.
            this.scheduledJobs.AddRange(testSchedule);
            
            // Blocks are sorted by absolute start, job start plus block offset, so index scans in
            // CheckCollision follow time order across jobs.
            this.scheduledActionBlocks.Sort(this.CompareByStartTime);
        }

        private void UpdateSchedule(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            if (jitteringActionBlock == null)
            {
                return;
            }

            this.PostponePendingJobs(elapsedTime);
            this.StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);
            Predicate<ActionBlockViewModel> runningActionBlockPredicate = (ActionBlockViewModel actionBlock) =>
                {
                    return actionBlock.IsRunning && actionBlock.Type != ActionBlockType.SetBusy;
                };
            var runningActionBlocks = this.scheduledActionBlocks.FindAll(runningActionBlockPredicate);
            foreach (ActionBlockViewModel actionBlock in runningActionBlocks)
            {
                if (actionBlock.Id != jitteringActionBlock.Id)
                {
                    this.StretchActionBlock(actionBlock);
                    this.PostponeSubsequentActionBlocks(jitteringActionBlock);
                }
            }
        }

        /// <summary>
        /// This chooses a strategy by whether the next job starts before the current job's last
        /// robot block. That time uses the block's start, not its end. If no robot block exists,
        /// it is the job's start, so the sequential strategy is chosen.
        /// </summary>
        private void HandleJitter(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            if (jitteringActionBlock == null)
            {
                return;
            }

            // The next job is the next one by start order. When the current job is last, no later
            // job can be pushed back, so the last-job strategy is used.
            var currentJob = jitteringActionBlock.AssociatedJob;
            var currentIndex = this.scheduledJobs.IndexOf(currentJob);
            var nextIndex = currentIndex + 1;
            if (nextIndex >= this.scheduledJobs.Count)
            {
                this.HandleJitterInLastJob(jitteringActionBlock, elapsedTime);
                return;
            }

            var nextJob = this.scheduledJobs.ElementAtOrDefault(nextIndex);
            if (nextJob == null)
            {
                return;
            }

            var lastArmActionBlock = currentJob.ActionBlocks.FindLast(actionblock => actionblock.AssignedResource.ResourceType == ResourceType.Robot);
            var lastArmActionBlockEndTime = lastArmActionBlock == null ? currentJob.StartTime : lastArmActionBlock.AssociatedJob.StartTime + lastArmActionBlock.StartTime;
            // Example: current job starting at 100 with its last robot block starting at 40 gives
            // 140; a next job starting at 120 is earlier, so the overlap strategy is used.
            if (nextJob.StartTime < lastArmActionBlockEndTime)
            {
                var st = Stopwatch.StartNew();
                this.HandleJitterInOverlapSchedule(jitteringActionBlock, elapsedTime);
                st.Stop();
                logger.Debug(string.Format("{0} HandleJitterInOverlapSchedule took {1} ms.", DateTime.Now, st.ElapsedMilliseconds));
            }
            else
            { 
                var st = Stopwatch.StartNew();
                this.HandleJitterInSequentialSchedule(jitteringActionBlock, elapsedTime);
                st.Stop();
                logger.Debug(string.Format("{0} HandleJitterInSequentialSchedule took {1} ms.", DateTime.Now, st.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// Used when the next job starts only after the current job's robot work. The block is
        /// stretched first. SetBusy overruns are checked against the next job. Otherwise pending
        /// jobs move back one second only if the last robot block now ends after the next job
        /// starts, or if the job ends in a SetBusy block that reaches the next job's first SetBusy.
        /// </summary>
        private void HandleJitterInSequentialSchedule(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            this.StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);
            if (jitteringActionBlock.Type == ActionBlockType.SetBusy)
            {
                this.HandleJitterOfSetBusyActionBlock(jitteringActionBlock, elapsedTime);
                return;
            }

            var currentJob = jitteringActionBlock.AssociatedJob;
            var lastRobotActionBlock = currentJob.GetLastRobotActionBlock();
            var lastActionBlock = currentJob.GetLastActionBlock();
            var nextJob = this.GetSucceedingJob(jitteringActionBlock);
            if (nextJob == null || lastRobotActionBlock == null)
            {
                return;
            }

            // Example: job start 100 with last robot block EndTime 45 gives 145; a next job
            // starting at 140 collides.
            var endTimeLastRobotActionBlock = lastRobotActionBlock.AssociatedJob.StartTime + lastRobotActionBlock.EndTime;
            bool collision = endTimeLastRobotActionBlock > nextJob.StartTime;
            if (!collision && lastActionBlock != null && lastActionBlock.Type == ActionBlockType.SetBusy)
            {
                var nextSetbusyBlock = nextJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy);
                if (nextSetbusyBlock != null)
                { 
                    var endTimeLastActionBlock = lastActionBlock.AssociatedJob.StartTime + lastActionBlock.EndTime;
                    var startTimeNextSetbusyBlock = nextSetbusyBlock.AssociatedJob.StartTime + nextSetbusyBlock.StartTime;
                    collision = endTimeLastActionBlock >= startTimeNextSetbusyBlock;
                }
            }

            if (collision)
            {
                this.PostponePendingJobs(elapsedTime);
            }
        }

        /// <summary>
        /// Used when the next job starts during the current job's robot work. Beyond the stretch,
        /// only SetBusy and robot blocks get extra handling; overruns on other resources just
        /// lengthen their block and shift its followers.
        /// </summary>
        private void HandleJitterInOverlapSchedule(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            this.StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);
            if (jitteringActionBlock.Type == ActionBlockType.SetBusy)
            {
                this.HandleJitterOfSetBusyActionBlock(jitteringActionBlock, elapsedTime);
                return;
            }

            if (jitteringActionBlock.AssignedResource.ResourceType == ResourceType.Robot)
            {
                this.HandleJitterOfRobotActionBlock(jitteringActionBlock, elapsedTime);
            }
        }

        private void HandleJitterInLastJob(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            // No later job exists to move back. After the stretch, a detected collision only
            // lengthens the other running blocks.
            logger.Trace("HandleJitterInLastJob(jitteringActionBlock={0}, elapsedTime={1}s.)", jitteringActionBlock.ToLogString(), elapsedTime.TotalSeconds);

            this.StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);
            //// If collision: extend restlaufzeit of all devices
            ActionBlockViewModel collidingActionBlock;
            bool collision = this.CheckCollision(jitteringActionBlock, out collidingActionBlock);
            if (collision && collidingActionBlock != null)
            {
                this.StretchRunningActionBlocks(jitteringActionBlock);
            }
        }

        /// <summary>
        /// A robot overrun in an overlapping schedule. Nothing further happens unless some job is
        /// running (by state, or by a time window that holds the elapsed time) and that job has a
        /// robot block. Then a collision moves queued jobs back one second, and a collision that
        /// names a block also stretches the running blocks.
        /// </summary>
        private void HandleJitterOfRobotActionBlock(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            ActionBlockViewModel collidingActionBlock;
            bool collision = this.CheckCollision(jitteringActionBlock, out collidingActionBlock);

            var jobCurrent = this.GetLastRunningJob(elapsedTime);
            if (jobCurrent == null)
            {
                return;
            }

            var lastArmActionBlock = jobCurrent.ActionBlocks.LastOrDefault(ab => ab.AssignedResource.ResourceType == ResourceType.Robot);
            if (lastArmActionBlock == null)
            {
                return;
            }

            if (collision)
            {
                this.PostponePendingJobs(elapsedTime);
            }

            if (collision && collidingActionBlock != null)
            {
                this.StretchRunningActionBlocks(jitteringActionBlock);
            }
        }

        /// <summary>
        /// Checks, with a 5-second margin, whether the stretched SetBusy block reaches the next
        /// job's InjectSampleStart, or else its SetBusy. On a hit, running blocks are stretched and
        /// queued jobs postponed. Without an InjectSampleStart in the next job, nothing is changed.
        /// Example: job 200 with SetBusy EndTime 50 gives 255; next job 240 with inject at 10 gives
        /// 250; 255 ≥ 250, so it is a collision.
        /// </summary>
        private void HandleJitterOfSetBusyActionBlock(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            if (jitteringActionBlock.Type != ActionBlockType.SetBusy)
            {
                throw new ArgumentException("Jittering ActionBlock must be of Type ActionBlockType.SetBusy.", "jitteringActionBlock");
            }

            var succeedingJob = this.GetSucceedingJob(jitteringActionBlock);
            if (succeedingJob == null)
            {
                return;
            }

            var injectSampleStartActionBlock = succeedingJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.InjectSampleStart);
            var setBusyActionBlock = succeedingJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy);
            if (injectSampleStartActionBlock != null)
            {
                if (jitteringActionBlock.AssociatedJob.StartTime + jitteringActionBlock.EndTime + 5 >= injectSampleStartActionBlock.AssociatedJob.StartTime + injectSampleStartActionBlock.StartTime)
                {
                    this.StretchRunningActionBlocks(jitteringActionBlock);
                    this.PostponePendingJobs(elapsedTime);
                    return;
                }

                if (setBusyActionBlock != null)
                { 
                    if (jitteringActionBlock.AssociatedJob.StartTime + jitteringActionBlock.EndTime + 5 >= setBusyActionBlock.AssociatedJob.StartTime + setBusyActionBlock.StartTime)
                    {
                        this.StretchRunningActionBlocks(jitteringActionBlock);
                        this.PostponePendingJobs(elapsedTime);
                    }
                }
            }
        }

        private bool HasBufferBlock(JobViewModel job)
        {
            return job.ActionBlocks.Exists(ab => ab.Type == ActionBlockType.BufferBlock);
        }

        private void StretchActionBlock(ActionBlockViewModel actionBlock)
        {
            // One jitter tick's worth: a single second of duration.
            actionBlock.Duration++;
        }

        private void StretchJitteringActionBlock(ActionBlockViewModel jitteringActionBlock, TimeSpan elapsedTime)
        {
            // JitterTime counts the ticks this block has overrun. The duration grows in step with
            // it.
            jitteringActionBlock.JitterTime++;
            this.StretchActionBlock(jitteringActionBlock);

            var synchronize = true;
            // Buffer-time checks and SetBusy grow in place; every other block type pushes the
            // later blocks of its job back one second.
            if (jitteringActionBlock.Type == ActionBlockType.CheckBufferReturnTime
                || jitteringActionBlock.Type == ActionBlockType.CheckBufferTopTime
                || jitteringActionBlock.Type == ActionBlockType.SetBusy)
            {
                synchronize = false;
            }

            if (synchronize)
            {
                this.PostponeSubsequentActionBlocks(jitteringActionBlock);
            }

            // An overrunning InjectSampleStart also lengthens its job's SetBusy block.
            // StretchRunningActionBlocks skips that SetBusy for the same reason, so it is not
            // stretched twice.
            if (jitteringActionBlock.Type == ActionBlockType.InjectSampleStart)
            {
                var setBusyActionBlock = jitteringActionBlock.AssociatedJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy);
                if (setBusyActionBlock != null)
                {
                    this.StretchActionBlock(setBusyActionBlock);
                }
            }
        }

        private void StretchRunningActionBlocks(ActionBlockViewModel jitteringActionBlock)
        {
            var runningActionBlocks = this.scheduledActionBlocks.FindAll(actionBlock => actionBlock.IsRunning);
            foreach (var actionBlock in runningActionBlocks)
            {
                // Within the jittering block's own job, it skips CheckBufferReturnTime blocks, the
                // jittering block itself (already stretched) and, for an InjectSampleStart
                // overrun, the SetBusy block (already stretched). Running blocks in other jobs are
                // always stretched.
                if (actionBlock.AssociatedJob.Id == jitteringActionBlock.AssociatedJob.Id && ((actionBlock.Type == ActionBlockType.CheckBufferReturnTime) || (actionBlock.Id == jitteringActionBlock.Id) || (jitteringActionBlock.Type == ActionBlockType.InjectSampleStart && actionBlock.Type == ActionBlockType.SetBusy)))
                {
                    continue;
                }

                this.StretchActionBlock(actionBlock);

                // SetBusy and CheckBufferTopTime grow without moving the blocks after them.
                if (actionBlock.Type != ActionBlockType.SetBusy && actionBlock.Type != ActionBlockType.CheckBufferTopTime)
                {
                    this.PostponeSubsequentActionBlocks(actionBlock);
                }
            }
        }

        private void StretchActionBlocks(IEnumerable<ActionBlockViewModel> actionBlocks)
        {
            foreach (ActionBlockViewModel actionBlock in actionBlocks)
            {
                this.StretchActionBlock(actionBlock);
                if (actionBlock.Type != ActionBlockType.SetBusy && actionBlock.Type != ActionBlockType.CheckBufferTopTime)
                {
                    this.PostponeSubsequentActionBlocks(actionBlock);
                }
            }
        }

        /// <summary>
        /// Adds one second to the offset of every block in the same job that starts strictly later.
        /// Blocks with the same start, and blocks in other jobs, stay where they are.
        /// </summary>
        private void PostponeSubsequentActionBlocks(ActionBlockViewModel actionBlock)
        {
            var subsequentActionBlocks = this.GetSubsequentActionBlocks(actionBlock);
            foreach (var subsequentActionBlock in subsequentActionBlocks)
            { 
                subsequentActionBlock.StartTime++;
            }
        }
        
        /// <summary>
        /// Reports whether the stretched schedule now has a robot block reaching into a later robot
        /// step, and names that block. Check one: the last non-buffer robot block before the next
        /// InjectSampleStart, compared with that inject start. Check two: the jittering job's last
        /// robot block, compared with the next robot block after it in the flat list. An end equal
        /// to the start already counts. Any missing block gives false.
        /// </summary>
        private bool CheckCollision(ActionBlockViewModel jitteringActionBlock, out ActionBlockViewModel collidingActionBlock)
        {
            collidingActionBlock = null;

            var indexCurrentActionBlock = this.scheduledActionBlocks.IndexOf(jitteringActionBlock);
            if (indexCurrentActionBlock < 0)
            {
                return false;
            }

            // The search starts after the jittering block, so only injects later in time are
            // considered. Without one, check one cannot apply, and the method returns false before
            // check two.
            var indexNextInjectSampleStart = this.scheduledActionBlocks.FindIndex(indexCurrentActionBlock + 1, ab => ab.Type == ActionBlockType.InjectSampleStart);
            if (indexNextInjectSampleStart < 0)
            {
                return false;
            }

            var nextInjectSampleStart = this.scheduledActionBlocks.ElementAt(indexNextInjectSampleStart);
            logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Next InjectSample-ActionBlock: {0}", nextInjectSampleStart.ToLogString()));

            //// If current action jitters such that its predecessor may collide with current
            //// 1..>current<..N
            if (indexNextInjectSampleStart < 1)
            {
                return false;
            }

            var indexPriorArmActionBlock = this.scheduledActionBlocks.FindLastIndex(
                indexNextInjectSampleStart - 1,
                actionblock => actionblock.AssignedResource.ResourceType == ResourceType.Robot && actionblock.Type != ActionBlockType.BufferBlock);
            if (indexPriorArmActionBlock < 0)
            {
                return false;
            }

            var priorArmActionBlock = this.scheduledActionBlocks.ElementAt(indexPriorArmActionBlock);
            logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Prior ActionBlock: {0}", priorArmActionBlock.ToLogString()));

            var timeOfNextInjectSampleStart = nextInjectSampleStart.AssociatedJob.StartTime + nextInjectSampleStart.StartTime;
            // Example: prior robot block in job 100 with EndTime 30 gives 130; an inject in job
            // 120 at offset 10 gives 130; 130 ≥ 130, so it is a collision.
            var timeOfPreviousActionBlockEnd = priorArmActionBlock.AssociatedJob.StartTime + priorArmActionBlock.EndTime;

            if (timeOfPreviousActionBlockEnd >= timeOfNextInjectSampleStart)
            {
                logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Collision: {0} runs into {1}", priorArmActionBlock.ToLogString(), nextInjectSampleStart.ToLogString()));
                collidingActionBlock = priorArmActionBlock;
                return true;
            }

            var lastArmActionBlock = jitteringActionBlock.AssociatedJob.GetLastRobotActionBlock();
            if (lastArmActionBlock == null)
            {
                return false;
            }

            var indexLastArmActionBlock = this.scheduledActionBlocks.IndexOf(lastArmActionBlock);
            // A last robot block at index 0, or one no longer in the flat list, ends the check
            // with no collision.
            if (indexLastArmActionBlock < 1)
            {
                return false;
            }

            logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Last Robot-ActionBlock: {0}", lastArmActionBlock.ToLogString()));

            var indexSucceedingArmActionBlock = this.scheduledActionBlocks.FindIndex(indexLastArmActionBlock + 1, ab => ab.AssignedResource.ResourceType == ResourceType.Robot);
            if (indexSucceedingArmActionBlock < 0)
            {
                return false;
            }

            var succeedingArmActionBlock = this.scheduledActionBlocks.ElementAt(indexSucceedingArmActionBlock);
            logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Succeeding ActionBlock: {0}", succeedingArmActionBlock.ToLogString()));

            var timeOfLastArmActionBlockEnd = lastArmActionBlock.AssociatedJob.StartTime + lastArmActionBlock.EndTime;

            //// calculate timepoint of succeeding ActionBlock
            var timeOfSucceedingActionBlock = succeedingArmActionBlock.AssociatedJob.StartTime + succeedingArmActionBlock.StartTime;

            if (timeOfLastArmActionBlockEnd >= timeOfSucceedingActionBlock)
            {
                logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Collision: {0} runs into {1}", lastArmActionBlock.ToLogString(), succeedingArmActionBlock.ToLogString()));
                collidingActionBlock = lastArmActionBlock;
                return true;
            }

            return false;
        }

        private bool CheckBufferBlockCollision(ActionBlockViewModel jitteringActionBlock, out ActionBlockViewModel collidingActionBlock)
        {
            collidingActionBlock = null;

            var indexCurrentActionBlock = this.scheduledActionBlocks.IndexOf(jitteringActionBlock);
            if (indexCurrentActionBlock < 0)
            {
                return false;
            }

            var indexCurrentBufferBlock = this.scheduledActionBlocks.FindIndex(indexCurrentActionBlock, actionblock => actionblock.Type == ActionBlockType.BufferBlock);
            if (indexCurrentBufferBlock < 0)
            {
                return false;
            }

            var currentBufferBlock = this.scheduledActionBlocks[indexCurrentBufferBlock];
            if (currentBufferBlock == null)
            {
                return false;
            }

            //// If current action jitters such that its predecessor may collide with current
            //// 1..>current<..N
            if (indexCurrentBufferBlock < 1)
            {
                return false;
            }

            if (indexCurrentBufferBlock - 1 > this.scheduledActionBlocks.Count)
            {
                return false;
            }

            var indexPriorArmActionBlock = this.scheduledActionBlocks.FindLastIndex(indexCurrentBufferBlock - 1, actionblock => actionblock.AssignedResource.ResourceType == ResourceType.Robot);
            if (indexPriorArmActionBlock < 0 || indexPriorArmActionBlock > this.scheduledActionBlocks.Count)
            {
                return false;
            }

            var priorArmActionBlock = this.scheduledActionBlocks[indexPriorArmActionBlock];
            if (priorArmActionBlock == null)
            {
                return false;
            }

            if (indexCurrentBufferBlock > this.scheduledActionBlocks.Count - 2)
            {
                return false;
            }

            var countDestAction = Math.Min(jitteringActionBlock.AssociatedJob.ActionBlocks.Count, this.scheduledActionBlocks.Count - indexCurrentBufferBlock - 1);
            var indexNextArmActionBlock = this.scheduledActionBlocks.FindIndex(indexCurrentBufferBlock + 1, countDestAction, actionblock => actionblock.AssignedResource.ResourceType == ResourceType.Robot);
            if (indexNextArmActionBlock < 0 || indexNextArmActionBlock > this.scheduledActionBlocks.Count)
            {
                return false;
            }

            var nextArmActionBlock = this.scheduledActionBlocks[indexNextArmActionBlock];
            if (nextArmActionBlock == null)
            {
                return false;
            }

            //// calculate timepoint of current action
            var endBufferBlock = priorArmActionBlock.AssociatedJob.StartTime + priorArmActionBlock.EndTime + 5;

            ////calculate timepoint of end of this step
            var startTimeOfArmActionBlock = nextArmActionBlock.AssociatedJob.StartTime + nextArmActionBlock.StartTime;

            if (endBufferBlock >= startTimeOfArmActionBlock)
            { 
                collidingActionBlock = priorArmActionBlock;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Every queued job except the one at index 0 moves one second later. Running and finished
        /// jobs keep their start.
        /// </summary>
        private void PostponePendingJobs(TimeSpan elapsedTime)
        {
            var pendingJobs = this.GetPendingJobs();
            foreach (var job in pendingJobs)
            {
                var index = this.scheduledJobs.IndexOf(job);
                if (index == 0)
                { 
                    continue;
                }

                job.StartTime++;
            }
        }

        private IEnumerable<JobViewModel> GetPendingJobs()
        {
            // Works on a copy, so callers change start times while iterating without touching the
            // collection's enumeration.
            var copyOfSchedule = this.scheduledJobs.ToList();
            return copyOfSchedule.FindAll(job => job.State == JobState.Queued);
        }

        private JobViewModel GetLastRunningJob(TimeSpan elapsedTime)
        {
            // Takes the latest job in start order whose time window holds the elapsed seconds or
            // whose state is Running.
            return this.scheduledJobs.LastOrDefault(job => (job.StartTime <= elapsedTime.TotalSeconds && job.EndTime >= elapsedTime.TotalSeconds) || job.State == JobState.Running);
        }

        private JobViewModel GetSucceedingJob(ActionBlockViewModel actionBlock)
        {
            JobViewModel nextJob = null;
            var idxCurrentJob = this.scheduledJobs.IndexOf(actionBlock.AssociatedJob);
            var idxNextJob = idxCurrentJob + 1;
            // Null when the block's job is the last in the list.
            if (idxNextJob >= 0 && idxNextJob < this.scheduledJobs.Count)
                 nextJob = this.scheduledJobs.ElementAt(idxNextJob);
            return nextJob;
        }

        private IEnumerable<ActionBlockViewModel> GetSubsequentActionBlocks(ActionBlockViewModel actionBlock)
        {
            return actionBlock.AssociatedJob.ActionBlocks.Where(ab => ab.StartTime > actionBlock.StartTime);
        }

        private int CompareByStartTime(ActionBlockViewModel actionblock1, ActionBlockViewModel actionblock2)
        {
            // Compares absolute start times: job StartTime plus block offset.
            return (actionblock1.AssociatedJob.StartTime + actionblock1.StartTime).CompareTo(actionblock2.AssociatedJob.StartTime + actionblock2.StartTime);
        }

        private int CompareJobsByStartTime(JobViewModel job1, JobViewModel job2)
        {
            return job1.StartTime.CompareTo(job2.StartTime);
        }

        private void DumpScheduledActionBlocks()
        {
            foreach (var actionblock in this.scheduledActionBlocks)
            {
            }
        }

        private void StartTimeLineTimer()
        {
            if (this.timelineTimer == null)
            {
                // The interval is built once; later starts reuse the same timer and its handler.
                this.timelineTimer = new Timer(TimeLineTimerInterval * 1000);
                this.timelineTimer.Elapsed += (a, b) =>
                {
                    if (this.Dispatcher == null)
                    {
                        return;
                    }

                    // Elapsed fires on a pool thread, so the increment is posted to the
                    // dispatcher. Between block events, ElapsedTime advances only through these
                    // ticks.
                    this.Dispatcher.BeginInvoke(
                        new Action(
                            () =>
                            {
                                this.ElapsedTime += OverlappingChartViewModel.TimeLineTimerInterval;
                            }), null);
                };
            }

            this.timelineTimer.Start();
        }

        private void StopTimeLineTimer()
        {
            if (this.timelineTimer != null)
            {
                this.timelineTimer.Stop();
            }
        }

        private void StartExecution(DateTime startTime)
        {
            // The end is taken from the last job by start order; with no jobs, it equals the
            // start.
            double endTime = 0.0;
            if (this.scheduledJobs.Count > 0)
            {
                endTime = this.scheduledJobs.Last().EndTime;
            }

            this.ExecutionStartTime = startTime;
            this.ExecutionEndTime = this.ExecutionStartTime.AddSeconds(endTime);
            // The machine start time is converted to local elapsed time. Example: start 10:00:00,
            // local now 10:00:12 and timeDiff 2 give ElapsedTime = 10.
            this.ElapsedTime = (DateTime.Now).Subtract(this.ExecutionStartTime).TotalSeconds - this.timeDiff;
            this.StartTimeLineTimer();
            this.OnPropertyChanged("Schedule");
        }

        private void StopExecution()
        {
            this.StopTimeLineTimer();
            this.StopJitterTimer();
            // The null check covers a stop before Initilaize. Clearing means a later run does not
            // tick blocks from this one.
            if (this.jitteringActionBlockIds != null)
            {
                this.jitteringActionBlockIds.Clear();
            }
        }
        
        private void Clear()
        {
            // Both lists empty in place, so bindings stay attached. DateTime.MinValue marks that
            // no execution is shown.
            this.scheduledActionBlocks.Clear();
            this.scheduledJobs.Clear();
            this.ExecutionStartTime = DateTime.MinValue;
            this.ExecutionEndTime = DateTime.MinValue;
            this.OnPropertyChanged("Schedule");
        }

        /// <summary>
        /// The event kind and timestamp are captured only when the timer is created. While the
        /// timer exists, further calls just make sure it runs. A changed start point takes effect
        /// only after StopJitterTimer has nulled it.
        /// </summary>
        private void StartJitterTimer(ScheduleRuntimeEvent runtimeEvent, DateTime timestamp)
        {
            if (this.jitterTimer == null)
            {
                this.jitterTimer = new Timer(JitterTimerInterval * 1000);
                this.jitterTimer.Elapsed += (a, b) =>
                {
                    // Each tick handles every block still tracked as jittering, at the captured
                    // timestamp advanced by one interval per tick, so the elapsed time moves on.
                    var tickTimestamp = timestamp;
                    timestamp = timestamp.AddMilliseconds(JitterTimerInterval * 1000);
                    this.Dispatcher.BeginInvoke(
                        new Action(
                            () =>
                            {
                                // Iterates over a copy, because the scheduler event handler can
                                // add ids from another thread while this loop runs.
                                foreach (var jitteringActionBlockId in this.jitteringActionBlockIds.ToArray())
                                {
                                    this.HandleActionBlockJitterEvent(new ScheduleEventArgs(runtimeEvent, jitteringActionBlockId, tickTimestamp));
                                }
                            }), null);
                };
            }

            if (!this.jitterTimer.Enabled)
            {
                this.jitterTimer.Start();
            }
        }

        private void StopJitterTimer()
        {
            // Without a timer there is nothing to stop; StopExecution and the finish handler can
            // both call this safely in either order.
            if (this.jitterTimer == null)
            {
                return;
            }

            // Disposing and nulling the timer is required here: it makes the next StartJitterTimer
            // build a fresh timer that captures the new timestamp.
            this.jitterTimer.Stop();
            this.jitterTimer.Dispose();
            this.jitterTimer = null;
        }

        private void NotifyScheduleChanged()
        {
            this.OnPropertyChanged("Schedule");
        }

        #region IDisposable

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            if (this.jitterTimer != null)
            {
                // Disabling stops further Elapsed ticks; the references are dropped, so a later
                // start would build new timers.
                this.jitterTimer.Enabled = false;
                this.jitterTimer = null;
            }

            if (this.timelineTimer != null)
            {
                this.timelineTimer.Enabled = false;
                this.timelineTimer = null;
            }
        }

        #endregion
    }
}
