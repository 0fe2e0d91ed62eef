/*
 * Runs a schedule of action blocks on a one-second System.Threading.Timer. It executes each block
 * once its job start plus block start is reached, and raises events as blocks start, overrun and
 * finish. Start creates the timer, Pause suspends it, Restart resumes it and Stop disposes it;
 * these share a static lock, so all engine instances serialize them against each other. Each tick
 * recomputes the tick count from wall-clock seconds since startTime, which moves to the moment the
 * schedule's first block executes. Finished blocks are removed from the shared collection, and
 * after enough ticks AppEnvironment.RunOptimization is called.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using NLog;
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// Executes the ActionBlock commands one second after the other
    /// </summary>
    public class ExecutionEngine
    {
        /// <summary>
        /// The three action block events are raised on the timer callback thread; ExecutionStarted
        /// and ExecutionStopped are raised on the thread calling Start or Stop.
        /// </summary>
        public event ActionBlockStatusEventHandler ActionBlockStarted;

        public event ActionBlockStatusEventHandler ActionBlockFinished;

        public event ActionBlockStatusEventHandler ActionBlockTimingJittered;

        public event EventHandler<ScheduleExecutionEventArgs> ExecutionStarted;

        public event EventHandler<ScheduleExecutionEventArgs> ExecutionStopped;

        /// <summary>
        /// The counter must exceed this value, so RunOptimization is called on the 122nd tick at
        /// the earliest.
        /// </summary>
        public const int CodePitchingThreshold = 120;
        /// <summary>
        /// Seconds a Jitter or JitterWithAudioFile block may run past its planned end before it is
        /// forcibly finished.
        /// </summary>
        public const int GracePeriod = 20;

        private static readonly object syncObject = new object();
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.ExecutionEngine");
        /// <summary>
        /// Cleared the first time the block at index 0 executes and never set again, so startTime
        /// is moved only once per engine instance.
        /// </summary>
        private bool isFirstActioBlock = true;

        private Timer oneSecondTimer;

        private DateTime startTime;

        private int tickCount;

        private bool isRunning;

        private readonly ActionBlockCollection scheduledActionBlocks;

        /// <summary>
        /// Makes a tick return at once while the previous one is still running, since the timer can
        /// invoke the callback again before the last call returns.
        /// </summary>
        private volatile bool isUpdating;

        /// <summary>
        /// The code pitching counter ensures that code pitching will only be done once every (watchdog setting) seconds
        /// in order to restart the deadlock detection.
        /// </summary>
        private int codePitchingCounter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionEngine"/> class.
        /// </summary>
        /// <param name="scheduledActionBlocks">The scheduled action blocks.</param>
        /// <exception cref="System.ArgumentException">If the schedule is null or empty.</exception>
        public ExecutionEngine(ActionBlockCollection scheduledActionBlocks)
        {
            if (scheduledActionBlocks == null || scheduledActionBlocks.Count == 0)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid schedule null or empty."), "scheduledActionBlocks");
            }

            // The collection is held by reference, and ticks remove finished blocks from it.
            this.scheduledActionBlocks = scheduledActionBlocks;
        }

        public void Start()
        {
            lock (syncObject)
            {
                // A second Start while the timer exists leaves the timer and timeline untouched,
                // but it still sets isRunning and raises ExecutionStarted with the current tick
                // count and start time.
                if (this.oneSecondTimer == null)
                {
                    this.startTime = DateTime.Now;
                    this.tickCount = 0;
                    this.ElapsedTime = 0;
                    // Due time 0 runs the first tick immediately with tickCount 0, then every 1000
                    // ms.
                    this.oneSecondTimer = new Timer(this.OnOneSecondElapsed, null, 0, 1000);
                    logger.Info(string.Format("Execution Engine started at {0}.", this.startTime.ToLongTimeString()));
                }

                this.isRunning = true;
            }

            // Raised after the lock is released, so handlers do not run while holding the shared
            // lock.
            this.NotifyExecutionEngineStarted(this.tickCount, this.startTime);
        }

        public void Stop()
        {
            var abortTime = DateTime.Now;
            // Captured before the lock because the reset inside sets tickCount to 0;
            // ExecutionStopped reports the tick reached when Stop was called.
            var tickAbortCounter = this.tickCount;
            lock (syncObject)
            {
                abortTime = DateTime.Now;
                this.isRunning = false;
                if (this.oneSecondTimer != null)
                {
                    this.oneSecondTimer.Dispose();
                    this.oneSecondTimer = null;
                    // A later Start creates a fresh timer and a timeline from tick 0.
                    this.tickCount = 0;
                    this.ElapsedTime = 0;
                    logger.Info(string.Format("Execution Engine stopped at {0}.", abortTime.ToLongTimeString()));
                }
            }

            this.NotifyExecutionEngineStopped(tickAbortCounter, abortTime);
        }

        public void Pause()
        {
            lock (syncObject)
            {
                if (this.oneSecondTimer != null)
                {
                    var abortTime = DateTime.Now;
                    this.isRunning = false;
                    // Change(-1, -1) suspends the timer without disposing it, so Restart can
                    // resume it; startTime is not adjusted, so time spent paused still counts
                    // toward the next tick count.
                    this.oneSecondTimer.Change(-1, -1);
                    logger.Info(string.Format("Execution Engine paused at {0}.", abortTime.ToLongTimeString()));
                }
            }
        }

        public void Restart()
        {
            lock (syncObject)
            {
                // Does nothing before Start or after Stop, because only an existing timer can be
                // resumed.
                if (this.oneSecondTimer != null)
                {
                    var actionBlockList = new StringBuilder();

                    foreach (var actionBlock in this.scheduledActionBlocks)
                    {
                        actionBlockList.Append(actionBlock.ToLogString() + ", ");
                    }

                    var restartTime = DateTime.Now;
                    // Due time 0 fires a tick immediately on resume.
                    this.oneSecondTimer.Change(0, 1000);
                    this.isRunning = true;

                    logger.Info(string.Format("Execution Engine restarted at {0}. Scheduled ActionBlocks: {1}", restartTime.ToLongTimeString(), actionBlockList));
                }
            }
        }

        /// <summary>
        /// Called every second
        /// </summary>
        /// <param name="sender">The timer state.</param>
        private void OnOneSecondElapsed(object sender)
        {
            if (this.isUpdating)
            {
                logger.Warn("Skipping OnOneSecondElapsed.");
                return;
            }

            this.isUpdating = true;

            try
            {
                // only work on ActionBlocks which require the current tickCount
                var dueActionBlocks = this.scheduledActionBlocks.FindAll(x => x.AssociatedJob.StartTime + x.StartTime <= this.tickCount);
                // One timestamp serves this whole tick: the start-time move, every event and the
                // tick-count update.
                DateTime now = DateTime.Now;

                foreach (var actionblock in dueActionBlocks)
                {
                    // Only Waiting blocks start; a block whose CanExecute returns false stays
                    // Waiting and is retried on later ticks.
                    if (actionblock.AssociatedJob.StartTime + actionblock.StartTime <= this.tickCount && actionblock.State == ActionBlockState.Waiting)
                    {
                        if (actionblock.CanExecute())
                        {
                            // find the first action block and set its start time
                            if (this.scheduledActionBlocks.IndexOf(actionblock) == 0 && this.isFirstActioBlock)
                            {
                                // From here on ticks count from this moment; e.g. if the first
                                // block starts at tick 5, ElapsedTime at the end of this tick
                                // becomes 0 and later blocks are timed from there.
                                this.startTime = now;
                                this.isFirstActioBlock = false;
                                logger.Trace(string.Format("First ActionBlock started at {0}", this.startTime.ToLongTimeString()));
                            }
                            actionblock.Execute(this.tickCount);
                            logger.Trace(string.Format("Started {0}. TickCount = {1}.", actionblock.ToLogString(), this.tickCount));
                            this.NotifyActionBlockStarted(actionblock, now);
                        }
                    }

                    // Planned end in ticks; e.g. job start 10, block start 5 and duration 30 give
                    // 45.
                    var actionBlockEndTime = actionblock.AssociatedJob.StartTime + actionblock.StartTime + actionblock.Duration;

                    // A block is overdue only once the tick count passes the planned end, e.g.
                    // from tick 46 for an end of 45.
                    if (actionBlockEndTime < tickCount && !actionblock.IsFinished)
                    {
                        if (actionblock.Type == ActionBlockType.Jitter || actionblock.Type == ActionBlockType.JitterWithAudioFile)
                        {
                            logger.Trace(string.Format("Jitters: {0} TickCount={1}", actionblock.ToLogString(), tickCount));
                            // Jitter blocks get GracePeriod extra seconds: with an end of 45 they
                            // are forced to finish from tick 66 and are only logged until then.
                            // Other executing blocks raise ActionBlockTimingJittered on every
                            // overdue tick instead.
                            if (actionBlockEndTime + GracePeriod < tickCount)
                            {
                                actionblock.Finish();
                                logger.Info(string.Format("Jitters: {0} forcibly finished after {1} s. overdue.", actionblock.ToLogString(), GracePeriod));
                            }
                        }
                        else if (actionblock.State == ActionBlockState.Executing)
                        {
                            logger.Trace(string.Format("Jitters: {0} TickCount={1}", actionblock.ToLogString(), tickCount));
                            this.NotifyActionBlockTimingJittered(actionblock, now);
                        }
                    }
                    else if (actionblock.State == ActionBlockState.Finished)
                    {
                        // Reached for due blocks that are not overdue, or already report
                        // IsFinished, while in the Finished state; they are removed and
                        // ActionBlockFinished is raised.
                        logger.Trace(string.Format("Finished {0} TickCount={1}  ActionBlocks.Count={2}", actionblock.ToLogString(), tickCount, this.scheduledActionBlocks.Count));
                        this.scheduledActionBlocks.Remove(actionblock);
                        this.NotifyActionBlockFinished(actionblock, now);
                    }
                }

                // remove possibly orphaned action blocks that are marked as finished but not removed from the schedule
                var obsoleteActionBlocks = this.scheduledActionBlocks.FindAll(
                    (actionblock) => actionblock.State == ActionBlockState.Finished || actionblock.State == ActionBlockState.Forced_Finished
                    );

                // This sweep covers the whole schedule, not only due blocks, and also removes
                // Forced_Finished ones, each raising ActionBlockFinished.
                foreach (var ab in obsoleteActionBlocks)
                {
                    logger.Trace(string.Format("Finished {0} | TickCount={1} | ActionBlocks.Count={2}", ab.ToLogString(), tickCount, this.scheduledActionBlocks.Count));
                    this.scheduledActionBlocks.Remove(ab);
                    this.NotifyActionBlockFinished(ab, now);
                }

                if (this.codePitchingCounter > CodePitchingThreshold)
                {
                    // All returns true for an empty list, so a tick with no due blocks also
                    // qualifies; otherwise the call waits for a later tick while the counter keeps
                    // growing.
                    if (dueActionBlocks.All((actionblock) => actionblock.AssignedResourceType != ResourceType.None))
                    {
                        // restart watchdog to avoid forced shutdown of PalPlus
                        AppEnvironment.RunOptimization();
                        this.codePitchingCounter = 0;
                    }
                }

                // The tick count comes from truncated wall-clock seconds, not from counting
                // callbacks, so skipped or late ticks do not shift the schedule; e.g. 3.9 s after
                // startTime gives tick 3.
                this.ElapsedTime = (int)now.Subtract(this.startTime).TotalSeconds;
                this.tickCount = this.ElapsedTime;

                this.codePitchingCounter++;

                this.isUpdating = false;
            }
            catch (Exception e)
            {
                // isUpdating is reset on this path, so later ticks still run.
                logger.ErrorException("Unhandled exception in OnOneSecondElapsed(...) encountered!", e);
                this.isUpdating = false;
            }
        }

        /// <summary>
        /// Wall-clock time the timeline is measured from; Start sets it, then it is replaced by the
        /// first block's start.
        /// </summary>
        public DateTime StartTime
        {
            get { return this.startTime; }
        }

        public bool IsRunning
        {
            get { return this.isRunning; }
        }

        /// <summary>
        /// Whole seconds since StartTime as of the last completed tick; Start and Stop reset it to
        /// 0.
        /// </summary>
        public int ElapsedTime { get; private set; }

        /// <summary>
        /// Each Notify method raises its event only when a handler is attached.
        /// </summary>
        private void NotifyActionBlockStarted(ActionBlock actionblock, DateTime timestamp)
        {
            if (this.ActionBlockStarted != null)
            {
                this.ActionBlockStarted(this, new ActionBlockStatusEventArgs(actionblock, timestamp));
            }
        }

        private void NotifyActionBlockFinished(ActionBlock actionblock, DateTime timestamp)
        {
            if (this.ActionBlockFinished != null)
            {
                this.ActionBlockFinished(this, new ActionBlockStatusEventArgs(actionblock, timestamp));
            }
        }

        private void NotifyActionBlockTimingJittered(ActionBlock actionblock, DateTime timestamp)
        {
            if (this.ActionBlockTimingJittered != null)
            {
                this.ActionBlockTimingJittered(this, new ActionBlockStatusEventArgs(actionblock, timestamp));
            }
        }

        private void NotifyExecutionEngineStopped(int tick, DateTime timestamp)
        {
            if (this.ExecutionStopped != null)
            {
                this.ExecutionStopped(this, new ScheduleExecutionEventArgs(tick, timestamp));
            }
        }

        private void NotifyExecutionEngineStarted(int tick, DateTime timestamp)
        {
            if (this.ExecutionStarted != null)
            {
                this.ExecutionStarted(this, new ScheduleExecutionEventArgs(tick, timestamp));
            }
        }
    }
}
