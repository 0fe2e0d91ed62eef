/*
 * Keeps a sample schedule in step with real execution by editing its jobs and action blocks in
 * place. HandleJitter sends a block that is still Running down the postpone path. That path
 * stretches the block by one second per call and shifts the later blocks of its job. Where a robot
 * collision or an overlap with the next job appears, it also stretches other running blocks and
 * moves pending jobs one second later. A block in any other state goes down the prepone path,
 * which shrinks it to its measured length and pulls pending blocks and waiting jobs earlier by the
 * time saved. Action block times are seconds relative to their job's StartTime, so absolute times
 * are formed as job start plus block time, and all methods share the one JobList passed to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NLog;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// Strategy implementation for avoiding the occurance of jitter in the sample schedule.
    /// </summary>
    /// <remarks>
    /// This strategy can only avoid the occurance of jitter if it is called before the start
    /// of the associated job.
    /// </remarks>
    public class JitterTherapyWithoutBuffer : IJitterStrategy
    {
        /// <summary>
        /// Creates a new JitterTherapyWithoutBuffer with the specified JobList.
        /// </summary>
        /// <param name="sampleList">JobList to work on.</param>
        public JitterTherapyWithoutBuffer(JobList sampleList)
        {
            // Every later call reads and edits the jobs and action blocks reached through this
            // list.
            this.sampleList = sampleList;
        }

        /// <summary>
        /// Holds instance of logger class for write log entries.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.TimingInformation");

        /// <summary>
        /// Provides access to the job list containing the structure to recalculate.
        /// </summary>
        private readonly JobList sampleList;

        #region IJitterStrategy Members

        /// <summary>
        /// Is called when jitter occurs to balance up the arising timing deviations.
        /// </summary>
        /// <param name="jitteringActionBlock">
        /// ActionBlock which execution duration exceed its planned time and lead to jitter.
        /// </param>
        /// <param name="elapsedTime">
        /// TimeSpan of overall time that has been passed during the execution of the automation run.
        /// </param>
        public void HandleJitter(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            // A block still in Running state has gone past its planned time, so the schedule is
            // pushed later; any other state is treated as stopped and may let the schedule move
            // earlier.
            if (jitteringActionBlock.State == ActionBlockState.Running)
            {
                PostponeSchedule(jitteringActionBlock, elapsedTime);
            }
            else
            {
                // A job with exactly one ExecuteMethod block is left as it is when one of its
                // blocks stops; the early-finish adjustment only applies to jobs with zero or
                // several such blocks.
                if (jitteringActionBlock.AssociatedJob.ActionBlocks.Count(ab=>ab.Type == ActionBlockType.ExecuteMethod)==1)
                {
                    return;
                }
                PreponeSchedule(jitteringActionBlock, elapsedTime);
            }
            
        }

        /// <summary>
        /// Chooses one of three postpone handlers. IndexOf plus one is the position of the
        /// following job; at or past Count the job is the last one and HandleJitterInLastJob runs
        /// instead.
        /// </summary>
        private void PostponeSchedule(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            if (jitteringActionBlock == null)
            {
                return;
            }
            var associatedJob = jitteringActionBlock.AssociatedJob;
            var indexOfAssociatedJob = sampleList.IndexOf(associatedJob)+1;
            if (indexOfAssociatedJob >= sampleList.Count)
            {
                HandleJitterInLastJob(jitteringActionBlock, elapsedTime);
                return;
            }

            var succeedingJob = sampleList.GetJob(indexOfAssociatedJob);
            if (succeedingJob == null)
            {
                return;
            }
            var lastRobotActioBlock =
                associatedJob.ActionBlocks.FindLast(
                    actionblock => actionblock.AssignedResource.ResourceType == ResourceType.Robot);
            // This is the absolute end of the job's robot work: the job start plus the relative
            // end of its last robot block. A job start of 100 and a last robot block ending at 60
            // give 160.
            var runningJobEndtime = lastRobotActioBlock.AssociatedJob.StartTime + lastRobotActioBlock.EndTime;
            // A following job that starts at or after that end (say at 170) runs after this one,
            // so the sequential handler is used; one starting earlier (say at 150) overlaps the
            // running job and takes the overlap handler.
            if (succeedingJob.StartTime >= runningJobEndtime)
            {
                HandleJitterInSequentialSchedule(jitteringActionBlock, elapsedTime);
            }
            else
            {
                HandleJitterInOverlapSchedule(jitteringActionBlock, elapsedTime);
            }
        }

        /// <summary>
        /// Handles a block that has stopped. Nothing changes unless the block ran for less than its
        /// planned Duration and is not Idle.
        /// </summary>
        private void PreponeSchedule(ActionBlock finishedActionBlock, TimeSpan elapsedTime)
        {
            // A start time of DateTime.MinValue marks a block that never recorded a start, so
            // there is no measured length to compare.
            if (finishedActionBlock.ExecutionStartTime == DateTime.MinValue)
            {
                return;
            }
            // Measured run time in seconds, floored at one second.
            var executionDuration = Math.Max(1,finishedActionBlock.ExecutionStopTime.Subtract(finishedActionBlock.ExecutionStartTime)
                .TotalSeconds);
            // This is the number of seconds saved. With a planned Duration of 40 and a measured
            // 28.4 s, the difference is 11.6, and Convert.ToInt32 rounds it to a jitterDelay of
            // 12.
            var jitterDuration = (double)finishedActionBlock.Duration - executionDuration;
            var jitterDelay = Convert.ToInt32(jitterDuration);
            var indexOfAssociatedJob = sampleList.IndexOf(finishedActionBlock.AssociatedJob);
            if (executionDuration < finishedActionBlock.Duration && finishedActionBlock.Type != ActionBlockType.Idle)
            {
                if (finishedActionBlock is RobotActionBlock)
                {
                    // index is this block's position in its own job, and indexOfLastsetbusy is the
                    // position of the job's first PerformSampleProcessActivity block. So index <=
                    // indexOfLastsetbusy means the block comes no later than that activity.
                    int index = finishedActionBlock.AssociatedJob.ActionBlocks.IndexOf(finishedActionBlock);
                    ActionBlock lastsetbusy = finishedActionBlock.AssociatedJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.PerformSampleProcessActivity);
                    int indexOfLastsetbusy = finishedActionBlock.AssociatedJob.ActionBlocks.IndexOf(lastsetbusy);
                    bool hasNestedInprogressJobs = false;
                    // Searches the other jobs whose sample is Running for one that AreNested
                    // reports as nested with this job. The pair is ordered by list position so
                    // that the earlier job is passed first.
                    IEnumerable<Job> jobsInProgress = sampleList.FindAll(job => job.AssociatedSample.State == SampleState.Running);

                    foreach (Job jobInProgress in jobsInProgress)
                    {
                        if (jobInProgress.Id == finishedActionBlock.AssociatedJob.Id)
                        {
                            continue;
                        }
                        var indexOfInprogressJob = sampleList.IndexOf(jobInProgress);
                        Job jobAbove = indexOfInprogressJob < indexOfAssociatedJob ? jobInProgress : finishedActionBlock.AssociatedJob;
                        Job jobBelow = indexOfInprogressJob < indexOfAssociatedJob ? finishedActionBlock.AssociatedJob : jobInProgress;
                        if (JobList.AreNested(jobAbove, jobBelow))
                        {
                            hasNestedInprogressJobs = true;
                            break;
                        }
                    }
                    // At or before the processing activity, a nested running job leaves the
                    // schedule unchanged: neither blocks nor waiting jobs are moved.
                    if (index <= indexOfLastsetbusy && hasNestedInprogressJobs)
                    {
                        return;
                    }
                    // Order matters here: PreponePendingActionBlocks scales by the block's old
                    // Duration, so it must run before Duration is reduced on the next lines.
                    if (finishedActionBlock.AssociatedJob.AssociatedSample.State == SampleState.Pending || finishedActionBlock.AssociatedJob.AssociatedSample.State == SampleState.Running)
                    {
                        PreponePendingActionBlocks(finishedActionBlock, executionDuration, jitterDelay);
                        int originalDuration = finishedActionBlock.Duration;
                        // The block is cut to its measured length less DurationExtension, and
                        // JitterTime records the change. A planned 40 and a measured 28 with no
                        // extension give Duration 28 and JitterTime -12.
                        finishedActionBlock.Duration = Convert.ToInt32(executionDuration) - finishedActionBlock.DurationExtension;
                        finishedActionBlock.JitterTime = finishedActionBlock.Duration - originalDuration;
                    }
                    
                    Job succeedingJob = GetSucceedingJob(finishedActionBlock);
                    // Waiting jobs are not pulled forward when three things hold: the next job's
                    // sample is already Running, this block lies after the processing activity,
                    // and this job still ends after the next job starts.
                    if (succeedingJob != null && (succeedingJob.AssociatedSample.State == SampleState.Running  && index > indexOfLastsetbusy && finishedActionBlock.AssociatedJob.EndTime > succeedingJob.StartTime))
                    {
                        return;
                    }
                    // Every job whose sample is Waiting starts jitterDelay seconds earlier.
                    PreponePendingJobs(jitterDelay);
                }
                else
                {
                    // A non-robot block is shrunk to its measured length unless the sample's
                    // parser environment has requested an abort; in that case the planned Duration
                    // stays.
                    if (!finishedActionBlock.AssociatedJob.AssociatedSample.ParserEnvironment.RequestAbort)
                    {
                        finishedActionBlock.Duration = Convert.ToInt32(executionDuration) - finishedActionBlock.DurationExtension;
                    }
                    if (finishedActionBlock.Type == ActionBlockType.SetBusy)
                    {
                        // This is the same overlap test as for robot blocks but without the
                        // position check: a running next job that this job still overlaps stops
                        // the adjustment.
                        Job succeedingJob = GetSucceedingJob(finishedActionBlock);
                        if (succeedingJob != null && succeedingJob.AssociatedSample.State == SampleState.Running && finishedActionBlock.AssociatedJob.EndTime > succeedingJob.StartTime)
                        {
                            return;
                        }
                        Job firstPendingJob = GetFirstPendingJob();
                        if (firstPendingJob != null)
                        {
                            // Here the shift is the gap between the first waiting job's start and
                            // the elapsed run time, not the saved time, so that job is moved to
                            // start now. A start of 500 at 460 s elapsed gives a shift of 40; a
                            // gap of zero or less moves nothing.
                            jitterDelay = firstPendingJob.StartTime - (int)elapsedTime.TotalSeconds;
                            if (jitterDelay>0)
                            {
                                PreponePendingJobs(jitterDelay);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts the other blocks of the finished block's job. For non-robot blocks that overlap
        /// the finished block, the overlapping part is scaled by newDuration over the block's still
        /// unchanged Duration. Then every Pending block of the job starts shift seconds earlier.
        /// </summary>
        private void PreponePendingActionBlocks(ActionBlock finishedActionBlock,double newDuration,int shift)
        {
            IEnumerable<ActionBlock> actionBlocksInSubJobs = finishedActionBlock.AssociatedJob.ActionBlocks.FindAll(ab => { return ab.AssignedResource.ResourceType != ResourceType.Robot; });
            IEnumerable<ActionBlock> actionBlocksToMove = finishedActionBlock.AssociatedJob.ActionBlocks.FindAll(ab => { return ab.State == ActionBlockState.Pending; });
            foreach (ActionBlock actionBlockSubJob in actionBlocksInSubJobs)
            {
                // First case: a block that starts inside the finished block and ends at or after
                // its end. With the finished block at 10 to 50 (Duration 40), newDuration 20 and a
                // block at 30 to 70, 20 seconds overlap and scale to 10. The block's start moves
                // to 40 and its duration of 40 becomes 30 (with no extension).
                if (actionBlockSubJob.StartTime > finishedActionBlock.StartTime && actionBlockSubJob.StartTime < finishedActionBlock.EndTime && actionBlockSubJob.EndTime >= finishedActionBlock.EndTime)
                {
                    var timeInBlock = finishedActionBlock.EndTime - actionBlockSubJob.StartTime;
                    var timeForThisAction = Convert.ToInt32(timeInBlock*(newDuration/finishedActionBlock.Duration));
                    actionBlockSubJob.StartTime = finishedActionBlock.EndTime - timeForThisAction;
                    var duration = actionBlockSubJob.Duration - actionBlockSubJob.DurationExtension - timeInBlock + timeForThisAction;
                    actionBlockSubJob.Duration =  duration;
                }
                else if(actionBlockSubJob.StartTime <= finishedActionBlock.StartTime && actionBlockSubJob.EndTime > finishedActionBlock.StartTime && actionBlockSubJob.EndTime <= finishedActionBlock.EndTime)
                {
                    var timeInBlock = actionBlockSubJob.EndTime - finishedActionBlock.StartTime;
                    var timeForThisAction = Convert.ToInt32(timeInBlock * (newDuration / finishedActionBlock.Duration));
                    var duration =actionBlockSubJob.Duration - actionBlockSubJob.DurationExtension - timeInBlock + timeForThisAction;
                    actionBlockSubJob.Duration = duration;
                }
                else if(actionBlockSubJob.StartTime <= finishedActionBlock.StartTime && actionBlockSubJob.EndTime >= finishedActionBlock.EndTime)
                {
                    var duration = actionBlockSubJob.Duration - actionBlockSubJob.DurationExtension - shift;
                    actionBlockSubJob.Duration = duration;
                }
                // Every non-robot block of the job is logged here, including blocks outside all
                // three cases that were left unchanged.
                logger.Debug(String.Format("Timing changed: {0}", actionBlockSubJob.ToLogString()));
            }
            foreach (ActionBlock action in actionBlocksToMove)
            {
                // The start is reduced by StartTimeExtension and by shift, then clamped at zero,
                // so a Pending block at 5 with a shift of 12 starts at 0.
                int startTime = Math.Max(0,action.StartTime-action.StartTimeExtension-shift);
                action.StartTime = startTime;
            }
        }

        /// <summary>
        /// Jobs are chosen by their sample's Waiting state, not by time. The shift is subtracted
        /// with no lower bound, so a negative value would move these jobs later.
        /// </summary>
        private void PreponePendingJobs(int shiftSeconds)
        {
            IEnumerable<Job> jobsToMove = sampleList.FindAll(job => job.AssociatedSample.State == SampleState.Waiting);
            foreach (Job job in jobsToMove)
            {
                job.StartTime -= shiftSeconds;
            }
        }

        /// <summary>
        /// The last job has no following job to move, so only the block is stretched, plus the
        /// other running blocks when a robot collision is found. No job StartTime changes here.
        /// </summary>
        private void HandleJitterInLastJob(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            logger.Debug("HandleJitterInLastJob(jitteringActionBlock={0}, elapsedTime={1}s.)", jitteringActionBlock.ToLogString(), elapsedTime.TotalSeconds);

            StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);

            ActionBlock collidingActionBlock;
            if (CheckCollision(jitteringActionBlock, out collidingActionBlock))
            {
                if (collidingActionBlock != null)
                {
                    StretchRunningActionBlocks(jitteringActionBlock);
                }
            }
        }

        /// <summary>
        /// Handles jobs that run one after another. After the one-second stretch, a SetBusy block
        /// gets the InjectSample check. Any other block postpones pending jobs by one second, but
        /// only when its absolute end now passes the next job's start.
        /// </summary>
        private void HandleJitterInSequentialSchedule(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            logger.Debug(
               "HandleJitterInSequentialSchedule(jitteringActionBlock={0}, elapsedTime={1}s.)",
               jitteringActionBlock.ToLogString(),
               elapsedTime.TotalSeconds);

            StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);

            if (jitteringActionBlock.Type == ActionBlockType.SetBusy)
            {
                HandleJitterOfSetBusyActionBlock(jitteringActionBlock, elapsedTime);
            }
            else
            {
                var indexOfAssociatedSample = sampleList.IndexOf(jitteringActionBlock.AssociatedJob);
                // Neither the job at index 0 nor the last job in the list reaches this comparison.
                if (indexOfAssociatedSample > 0 && indexOfAssociatedSample + 1 < sampleList.Count)
                {
                    // ElementAt takes the index after the one found by IndexOf, so it returns the
                    // succeeding job; the comparison then checks this job's end against the next
                    // job's start.
                    var succeedingJob = sampleList.ElementAt(indexOfAssociatedSample + 1);
                    if (jitteringActionBlock.AssociatedJob.StartTime + jitteringActionBlock.EndTime > succeedingJob.StartTime)
                    {
                        PostponePendingJobs(elapsedTime);
                    }
                }
            }
        }

        /// <summary>
        /// Handles jobs that overlap. After the stretch, SetBusy and robot blocks get their own
        /// collision checks; other non-robot blocks are only stretched.
        /// </summary>
        private void HandleJitterInOverlapSchedule(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            logger.Debug(
                "HandleJitterInOverlapSchedule(jitteringActionBlock={0}, elapsedTime={1}s.)",
                jitteringActionBlock.ToLogString(),
                elapsedTime.TotalSeconds);

            StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);

            if (jitteringActionBlock.Type == ActionBlockType.SetBusy)
            {
                HandleJitterOfSetBusyActionBlock(jitteringActionBlock, elapsedTime);
            }
            else
            {
                if (jitteringActionBlock.AssignedResource.ResourceType == ResourceType.Robot)
                {
                    HandleJitterOfRobotActionBlock(jitteringActionBlock, elapsedTime);
                }
            }
        }
        /// <summary>
        /// A collision postpones pending jobs by one second and stretches the other running blocks;
        /// without a collision nothing further changes.
        /// </summary>
        private void HandleJitterOfRobotActionBlock(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            ActionBlock collidingActionBlock;
            bool hasCollision = CheckCollision(jitteringActionBlock, out collidingActionBlock);
            if (hasCollision)
            {
                PostponePendingJobs(elapsedTime);
            }

            if (hasCollision)
            {
                if (collidingActionBlock != null)
                {
                    StretchRunningActionBlocks(jitteringActionBlock);
                }
            }
        }

        /// <summary>
        /// Tests whether the SetBusy block, with a five-second margin, now reaches the first
        /// InjectSample block of the next job. Nothing happens if there is no next job or if that
        /// job has no InjectSample block.
        /// </summary>
        private void HandleJitterOfSetBusyActionBlock(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            if (jitteringActionBlock.Type != ActionBlockType.SetBusy)
            {
                throw new ArgumentException("Jittering ActionBlock must be of Type ActionBlockType.SetBusy.", "jitteringActionBlock");
            }

            Job nextJob = GetSucceedingJob(jitteringActionBlock);
            if (nextJob == null)
            {
                return;
            }
            
            logger.Debug(String.Format("* Succeeding Job {0}", nextJob.ToLogString()));

            ActionBlock nextInjectSample = nextJob.ActionBlocks.FirstOrDefault(_ => _.Type == ActionBlockType.InjectSample);
            
            if (nextInjectSample == null)
            {
                return;
            }

            logger.Debug(String.Format("* Next InjectSample {0}", nextInjectSample.ToLogString()));

            // Example: this job starts at 100 and the SetBusy block ends at 200, giving 305 with
            // the margin. The next job starts at 250 with its InjectSample at 50, which is 300.
            // Since 305 >= 300, this is a collision.
            if (jitteringActionBlock.AssociatedJob.StartTime + jitteringActionBlock.EndTime + 5 >= nextInjectSample.AssociatedJob.StartTime + nextInjectSample.StartTime)
            {
                logger.Debug(String.Format(CultureInfo.InvariantCulture, 
                    "* Collision: {0} runs into {1}", jitteringActionBlock.ToLogString(), nextInjectSample.ToLogString()));

                StretchRunningActionBlocks(jitteringActionBlock);
                PostponePendingJobs(elapsedTime);
            }
        }

        /// <summary>
        /// True only when GetNestedPendingJobs returns a non-empty sequence; its null result, when
        /// no job is running, gives false.
        /// </summary>
        private bool HasNestedPendingJobs(TimeSpan elapsedTime)
        {
            IEnumerable<Job> pendingJob = GetNestedPendingJobs(elapsedTime);
            return (pendingJob != null && pendingJob.Count() > 0);
        }

        /// <summary>
        /// Returns the jobs that count as pending and start before the last running job's robot
        /// work ends, or null when no job is running. A job counts as pending when its start has
        /// not yet been reached or every one of its blocks is still Pending.
        /// </summary>
        private IEnumerable<Job> GetNestedPendingJobs(TimeSpan elapsedTime)
        {
            Job lastRunningJob = GetLastRunningJob(elapsedTime);
            if (lastRunningJob == null)
            {
                return null;
            }
            var lastRunningRobotActionBlock = lastRunningJob.ActionBlocks.LastOrDefault(ab => ab.AssignedResource.ResourceType == ResourceType.Robot);
            // Absolute end of that job's robot work: the job start plus the relative end of its
            // last robot block.
            int endtimeOfLastRunningJob = lastRunningJob.StartTime + lastRunningRobotActionBlock.EndTime;

            IEnumerable<Job> nestedPendingJobs = sampleList.FindAll(job => 
                ((job.StartTime >= elapsedTime.TotalSeconds || job.ActionBlocks.FindAll(ab => ab.State == ActionBlockState.Pending).Count == job.ActionBlocks.Count) && 
                job.StartTime < endtimeOfLastRunningJob));

            return nestedPendingJobs;
        }

        /// <summary>
        /// Stretches every running block in the whole list by one second, with three exceptions:
        /// the processing activity of the jittering block's own job, running SetBusy blocks when an
        /// InjectSample block jitters, and any block of the same type as the jittering block. That
        /// last rule also skips the jittering block itself.
        /// </summary>
        private void StretchRunningActionBlocks(ActionBlock jitteringActionBlock)
        {
            IEnumerable<ActionBlock> runningActionBlocks = sampleList.ActionBlocks.FindAll(actionBlock => actionBlock.IsRunning);

            foreach (ActionBlock runningActionBlock in runningActionBlocks)
            {
                if (runningActionBlock.AssociatedJob.Id == jitteringActionBlock.AssociatedJob.Id && runningActionBlock.Type == ActionBlockType.PerformSampleProcessActivity)
                {
                    continue;
                }

                if (jitteringActionBlock.Type == runningActionBlock.Type)
                {
                    continue;
                }

                if (jitteringActionBlock.Type == ActionBlockType.InjectSample && runningActionBlock.Type == ActionBlockType.SetBusy)
                {
                    continue;
                }

                StretchActionBlock(runningActionBlock);

                bool postpone = true;
                // SetBusy and JustInTimeDelivery blocks grow without pushing the later blocks of
                // their job.
                if (runningActionBlock.Type == ActionBlockType.SetBusy || 
                    runningActionBlock.Type == ActionBlockType.JustInTimeDelivery)
                {
                    postpone = false;
                }

                if (postpone)
                {
                    PostponeSubsequentActionBlocks(runningActionBlock);
                }
            }
        }

        /// <summary>
        /// Each call adds one second to the jittering block. Later blocks of its job also move one
        /// second, unless the block is a PerformSampleProcessActivity, JustInTimeDelivery or
        /// SetBusy block.
        /// </summary>
        private void StretchJitteringActionBlock(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            // Add one second to the jittering action block time
            jitteringActionBlock.JitterTime += 1;

            StretchActionBlock(jitteringActionBlock);

            var postpone = true;
            if (jitteringActionBlock.Type == ActionBlockType.PerformSampleProcessActivity || 
                    jitteringActionBlock.Type == ActionBlockType.JustInTimeDelivery ||
                    jitteringActionBlock.Type == ActionBlockType.SetBusy)
            {
                postpone = false;
            }

            if (postpone)
            {
                PostponeSubsequentActionBlocks(jitteringActionBlock);
            }
            // An InjectSample block also lengthens its job's first SetBusy block by one second,
            // without moving the blocks after that SetBusy block.
            if (jitteringActionBlock.Type == ActionBlockType.InjectSample)
            {
                ActionBlock setBusyActionBlock = jitteringActionBlock.AssociatedJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy);
                if (setBusyActionBlock != null)
                {
                    StretchActionBlock(setBusyActionBlock);
                }
            }
        }

        /// <summary>
        /// Writes back the read Duration minus DurationExtension plus one, so a Duration of 30 with
        /// an extension of 5 is assigned 26.
        /// </summary>
        private void StretchActionBlock(ActionBlock actionBlock)
        {
            actionBlock.Duration = (actionBlock.Duration - actionBlock.DurationExtension) + 1;
            logger.Debug(String.Format("Stretched {0}", actionBlock.ToLogString()));
        }

        /// <summary>
        /// Applies the same stretch and postpone rules as StretchRunningActionBlocks to the given
        /// blocks, but without its skip conditions.
        /// </summary>
        private void StretchActionBlocks(IEnumerable<ActionBlock> actionBlocks)
        {
            foreach (ActionBlock actionBlock in actionBlocks)
            {
                StretchActionBlock(actionBlock);

                if (actionBlock.Type != ActionBlockType.SetBusy && actionBlock.Type != ActionBlockType.JustInTimeDelivery)
                {
                    PostponeSubsequentActionBlocks(actionBlock);
                }
            }
        }

        /// <summary>
        /// Each pending job except the one at list index 0 starts one second later, matching the
        /// one-second stretch of the jittering block.
        /// </summary>
        private void PostponePendingJobs(TimeSpan elapsedTime)
        {
            IEnumerable<Job> jobsToPostpone = GetPendingJobs(elapsedTime);
            foreach (Job job in jobsToPostpone)
            {
                if (sampleList.IndexOf(job) != 0)
                {
                    job.StartTime += 1;
                    logger.Debug(String.Format("Postponed Job.{0}", job.ToLogString()));
                }
            }
        }

        private void PostponeSubsequentActionBlocks(ActionBlock actionBlock)
        {
            IEnumerable<ActionBlock> succeedingElements = GetSubsequentActionBlocks(actionBlock);
            foreach (ActionBlock succeeding in succeedingElements)
            {
                // The new start is the read StartTime minus StartTimeExtension plus one, so 50
                // with an extension of 3 becomes 48.
                int start = succeeding.StartTime - succeeding.StartTimeExtension;
                succeeding.StartTime = ++start;
                logger.Debug(String.Format("Postponed {0}", succeeding.ToLogString()));
            }
        }

        /// <summary>
        /// Returns true, along with the colliding robot block, when either of two checks finds a
        /// robot block whose absolute end reaches the absolute start of the block after it.
        /// Positions come from the list's flat ActionBlocks sequence.
        /// </summary>
        private bool CheckCollision(ActionBlock jitteringActionBlock, out ActionBlock collidingActionBlock)
        {
            collidingActionBlock = null;

            // First check: starting after the jittering block, find the next InjectSample block
            // and the last non-Idle robot block before it. Then compare that robot block's end
            // with the InjectSample block's start.
            int indexOfOverrunAction = sampleList.ActionBlocks.IndexOf(jitteringActionBlock);

            ActionBlock nextInjectSampleBlock = sampleList.ActionBlocks.FindAfter(indexOfOverrunAction+1,ab=>ab.Type==ActionBlockType.InjectSample);

            if (nextInjectSampleBlock == null)
            {
                return false;
            }

            logger.Debug(String.Format(CultureInfo.InvariantCulture, "* Next InjectSample-ActionBlock: {0}", nextInjectSampleBlock.ToLogString()));

            int indexOfNextInjectSampleBlock = sampleList.ActionBlocks.IndexOf(nextInjectSampleBlock);
            // An InjectSample block at index 0 has no block before it to compare.
            if (indexOfNextInjectSampleBlock < 1)
            {
                return false;
            }

            ActionBlock priorRobotActionBlock =
                sampleList.ActionBlocks.FindBefore(indexOfNextInjectSampleBlock, ab => ab.AssignedResource.ResourceType == ResourceType.Robot && ab.Type!=ActionBlockType.Idle); 
           
            if (priorRobotActionBlock == null)
            {
                return false;
            }

            logger.Debug(String.Format(CultureInfo.InvariantCulture, "* Prior ActionBlock: {0}", priorRobotActionBlock.ToLogString()));

            int startTimeOfNextInjectSample = nextInjectSampleBlock.AssociatedJob.StartTime + nextInjectSampleBlock.StartTime;
            int endTimeOfPriorRobotActionBlock = priorRobotActionBlock.AssociatedJob.StartTime + priorRobotActionBlock.EndTime;

            // Equal times count as a collision, so a robot block ending at 300 collides with an
            // InjectSample block starting at 300.
            if (endTimeOfPriorRobotActionBlock >= startTimeOfNextInjectSample)
            {
                logger.Debug(String.Format(CultureInfo.InvariantCulture, 
                    "* Collision: {0} runs into {1}", priorRobotActionBlock.ToLogString(), nextInjectSampleBlock.ToLogString()));
                collidingActionBlock = priorRobotActionBlock;
                return true;
            }

            // Second check: compare the last robot block of the jittering block's job with the
            // next robot block after it in the list.
            ActionBlock lastRobotActionBlock = jitteringActionBlock.AssociatedJob.GetLastRobotActionBlock();
            if (lastRobotActionBlock == null)
            {
                return false;
            }
            int indexOfLastRobotActionBlock = sampleList.ActionBlocks.IndexOf(lastRobotActionBlock);
            if (indexOfLastRobotActionBlock < 1)
            {
                return false;
            }

            logger.Trace(String.Format(CultureInfo.InvariantCulture, "* Last Robot-ActionBlock: {0}", lastRobotActionBlock.ToLogString()));

            ActionBlock nextActionBlock =
                sampleList.ActionBlocks.FindAfter(indexOfLastRobotActionBlock + 1, ab => ab.AssignedResourceType == ResourceType.Robot);

            if (nextActionBlock == null)
            {
                return false;
            }

            logger.Trace(String.Format(CultureInfo.InvariantCulture, "* Succeeding ActionBlock: {0}", nextActionBlock.ToLogString()));

            int endTimeOfLastRobotActionBlock = lastRobotActionBlock.AssociatedJob.StartTime + lastRobotActionBlock.EndTime;
            int startTimeOfNextActionBlock = nextActionBlock.AssociatedJob.StartTime + nextActionBlock.StartTime;

            if (endTimeOfLastRobotActionBlock >= startTimeOfNextActionBlock)
            {
                logger.Trace(String.Format(CultureInfo.InvariantCulture, 
                    "* Collision: {0} runs into {1}", lastRobotActionBlock.ToLogString(), nextActionBlock.ToLogString()));

                collidingActionBlock = lastRobotActionBlock;
                return true;
            }

            return false;
        }

        private IEnumerable<Job> GetPendingJobs(TimeSpan elapsedTime)
        {
            // A job with no action blocks also matches, because zero pending blocks equals zero
            // blocks. Elapsed seconds keep their fraction, so a job starting at 100 is still
            // pending at 99.5 s.
            return sampleList.FindAll(job => job.StartTime >= elapsedTime.TotalSeconds ||
                job.ActionBlocks.FindAll(ab => ab.State == ActionBlockState.Pending).Count == job.ActionBlocks.Count);
        }

        private Job GetLastRunningJob(TimeSpan elapsedTime)
        {
            // Returns the last job in list order whose planned window contains the elapsed time
            // (both ends inclusive) or whose sample is Running.
            return sampleList.LastOrDefault(job =>
                (job.StartTime <= elapsedTime.TotalSeconds && job.EndTime >= elapsedTime.TotalSeconds) || job.AssociatedSample.State == SampleState.Running);
        }

        private Job GetSucceedingJob(ActionBlock actionBlock)
        {
            return GetSucceedingJob(actionBlock.AssociatedJob);
        }

        /// <summary>
        /// Returns the job at the next list position, or null when the given job is the last one.
        /// </summary>
        private Job GetSucceedingJob(Job job)
        {
            Job nextJob = null;

            int indexOfJob = sampleList.IndexOf(job);
            int indexOfNextJob = indexOfJob + 1;
            if (indexOfNextJob >= 0 && indexOfNextJob < sampleList.Count)
            {
                nextJob = sampleList.GetJob(indexOfNextJob);
            }

            return nextJob;
        }

        private Job GetFirstPendingJob()
        {
            // Returns the first job in list order whose sample is Waiting, or null if there is
            // none.
            return sampleList.FirstOrDefault(job => job.AssociatedSample.State == SampleState.Waiting);
        }

        /// <summary>
        /// Gets all ActionBlocks that have a starttime later than the starttime of the specified ActionBlock
        /// but belongs to the specified ActionBlocks.
        /// </summary>
        /// <param name="actionBlock">ActionBlock.</param>
        private static IEnumerable<ActionBlock> GetSubsequentActionBlocks(ActionBlock actionBlock)
        {
            // The strict > leaves out the block itself and any block starting in the same second.
            // Where is evaluated lazily, so the caller's loop tests each block's start before
            // incrementing it.
            return actionBlock.AssociatedJob.ActionBlocks.Where(ab => ab.StartTime > actionBlock.StartTime);
        }

        #endregion
    }
}
