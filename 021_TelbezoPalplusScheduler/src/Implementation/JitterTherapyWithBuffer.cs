/*
 * Adjusts a running schedule held in a shared JobList when an action block runs longer or shorter
 * than planned. HandleJitter is the entry point. For a block still running it postpones, choosing
 * last-job, overlapping or sequential handling by comparing the next job's start with the current
 * job's last robot block. For a block no longer running it prepones by the time saved. Postponing
 * works in steps of one: the jittering block and the running blocks it collides with grow by one,
 * later blocks of the same job move back by one, and pending jobs after the first move later by
 * one. All changes are written to the jobs and blocks reached through the list, with block times
 * as integer offsets from their job's StartTime.
 */
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// This class serves as jitter strategy that is applicable when the schedule
    /// includes buffer blocks. 
    /// When a block reports jitter, samples are postponed in the schedule to make
    /// room for the jittering block; when a block finishes early, samples are preponed.
    /// </summary>
    public sealed class JitterTherapyWithBuffer : IJitterStrategy
    {
        /// <summary>
        /// The job list whose order is treated as schedule order, so the job at the next index is
        /// the succeeding job. Its flattened ActionBlocks sequence is searched by index for
        /// collisions, and the jobs and blocks reached through it are changed in place.
        /// </summary>
        private readonly JobList sampleList;

        /// <summary>
        /// Keeps the given list; no check is made here, so a null list fails only when a jitter is
        /// handled.
        /// </summary>
        public JitterTherapyWithBuffer(JobList sampleList)
        {
            this.sampleList = sampleList;
        }

        #region IJitterStrategy Members

        public void HandleJitter(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            // A block still in the Running state has overrun its planned duration, so the schedule
            // is pushed back; any other state is treated as an early finish and handled by
            // preponing.
            if (jitteringActionBlock.State == ActionBlockState.Running)
            {
                Stopwatch stopwatch = Stopwatch.StartNew();
                PostponeSchedule(jitteringActionBlock, elapsedTime);
                stopwatch.Stop();
                logger.Trace("PostponeSchedule took {0} ms.", stopwatch.ElapsedMilliseconds);
                PerformanceLogger.LogTimeSpan("Jitter.PostponeSchedule", "Sample.Id=" + jitteringActionBlock.AssociatedJob.AssociatedSample.SampleId, stopwatch.Elapsed);
            }
            else
            {
                Stopwatch stopwatch = Stopwatch.StartNew();
                
                // Counts Incubate blocks in the jittering block's job; with exactly one, the early
                // finish is left alone and the method returns before the stopwatch is stopped or
                // anything is logged.
                bool onlyBufferBlock = jitteringActionBlock.AssociatedJob.ActionBlocks.Count(ab => ab.Type == ActionBlockType.Incubate) == 1;
                if (onlyBufferBlock)
                {
                    return;
                }

                PreponeSchedule(jitteringActionBlock, elapsedTime);
                stopwatch.Stop();
                logger.Trace("PreponeSchedule took {0} ms.", stopwatch.ElapsedMilliseconds);
                PerformanceLogger.LogTimeSpan("Jitter.PreponeSchedule", "Sample.Id=" + jitteringActionBlock.AssociatedJob.AssociatedSample.SampleId, stopwatch.Elapsed);
            }
        }

        #endregion

        /// <summary>
        /// Picks the postponement path. A job with no successor in the list goes to last-job
        /// handling; otherwise the succeeding job's StartTime is compared with a moment in the
        /// current job's last robot block.
        /// </summary>
        private void PostponeSchedule(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            if (jitteringActionBlock == null)
            {
                return;
            }

            Job currentJob = jitteringActionBlock.AssociatedJob;
            // If the job is not in the list IndexOf gives -1, so succJobIndex becomes 0 and the
            // first job of a nonempty list is treated as the successor.
            int currentJobIndex = sampleList.IndexOf(currentJob);
            int succJobIndex = currentJobIndex + 1;

            if (succJobIndex >= sampleList.Count)
            {
                HandleJitterInLastJob(jitteringActionBlock, elapsedTime);
                return;
            }

            Job succeedingJob = sampleList.GetJob(succJobIndex);

            if (succeedingJob == null)
            {
                return;
            }

            ActionBlock lastRobotActionBlock = currentJob.ActionBlocks.FindLast(actionblock => actionblock.AssignedResource.ResourceType == ResourceType.Robot);
            // Absolute time is the job's StartTime plus the block's relative time; this sum uses
            // the block's StartTime, so the comparison is against the moment that block begins.
            // Example: job at 100 and block at 40 give 140.
            var lastRobotEnd = lastRobotActionBlock.AssociatedJob.StartTime + lastRobotActionBlock.StartTime;

            // A successor starting before that moment overlaps the current job, e.g. 130 against
            // 140 goes to overlap handling, while 140 or later counts as sequential.
            if (succeedingJob.StartTime < lastRobotEnd)
            {
                Stopwatch stopWatch = Stopwatch.StartNew();
                HandleJitterInOverlapSchedule(jitteringActionBlock, elapsedTime);
                stopWatch.Stop();
                logger.Trace("HandleJitterInOverlapSchedule took {0} ms.", stopWatch.ElapsedMilliseconds);
            }
            else
            {
                Stopwatch stopWatch = Stopwatch.StartNew();
                HandleJitterInSequentialSchedule(jitteringActionBlock, elapsedTime);
                stopWatch.Stop();
                logger.Trace("HandleJitterInSequentialSchedule took {0} ms.", stopWatch.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Sequential case: the block is lengthened first and SetBusy blocks go to their own check.
        /// For other blocks, pending jobs are postponed by one only when the current job now
        /// reaches into the succeeding job.
        /// </summary>
        private void HandleJitterInSequentialSchedule(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            logger.Trace("HandleJitterInSequentialSchedule(jitteringActionBlock={0}, elapsedTime={1}s.)", jitteringActionBlock.ToLogString(), elapsedTime.TotalSeconds);

            StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);
            if (jitteringActionBlock.Type == ActionBlockType.SetBusy)
            {
                HandleJitterOfSetBusyActionBlock(jitteringActionBlock, elapsedTime);
                return;
            }
            ActionBlock lastRobotActionBlock = jitteringActionBlock.AssociatedJob.GetLastRobotActionBlock();
            ActionBlock lastActionBlock = jitteringActionBlock.AssociatedJob.GetLastActionBlock();

            var job = GetSucceedingJob(jitteringActionBlock);
            if (job != null)
            {
                // Collision when the last robot block's absolute end passes the successor's start,
                // e.g. job 100 plus end 45 gives 145 against a successor at 140.
                var isColliding = lastRobotActionBlock.AssociatedJob.StartTime + lastRobotActionBlock.EndTime > job.StartTime;
                var isColformat = false;
                // Checked only without a robot collision and when the job ends in a SetBusy block.
                // Here reaching the successor's first SetBusy start also counts, so equal times
                // collide, while the robot test needs a strict overrun.
                if (!isColliding && lastActionBlock.Type == ActionBlockType.SetBusy)
                {
                    var firstSetBusy = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy);
                    if (firstSetBusy != null)
                    {
                        isColformat = (lastActionBlock.AssociatedJob.StartTime + lastActionBlock.EndTime) >=
                                        (firstSetBusy.AssociatedJob.StartTime + firstSetBusy.StartTime);
                    }
                }
                if (isColliding || isColformat)
                {
                    PostponePendingJobs(elapsedTime);
                }
            }

        }

        /// <summary>
        /// Overlap case: after lengthening, SetBusy and robot blocks get their own collision
        /// checks; blocks of any other type are only lengthened, with their later blocks shifted by
        /// StretchJitteringActionBlock.
        /// </summary>
        private void HandleJitterInOverlapSchedule(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            logger.Trace("HandleJitterInOverlapSchedule(jitteringActionBlock={0}, elapsedTime={1}s.)", jitteringActionBlock.ToLogString(), elapsedTime.TotalSeconds);

            StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);
            if (jitteringActionBlock.Type == ActionBlockType.SetBusy)
            {
                HandleJitterOfSetBusyActionBlock(jitteringActionBlock, elapsedTime);
            }
            else if (jitteringActionBlock.AssignedResource.ResourceType == ResourceType.Robot)
            {
                HandleJitterOfRobotActionBlock(jitteringActionBlock, elapsedTime);
            }
        }

        /// <summary>
        /// CheckCollision sets a colliding block exactly when it returns true. On a collision,
        /// pending jobs are delayed by one and then the other running blocks are lengthened to keep
        /// pace.
        /// </summary>
        private void HandleJitterOfRobotActionBlock(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            ActionBlock collidingActionBlock;
            bool isCollision = CheckCollision(jitteringActionBlock, out collidingActionBlock);
            if (isCollision)
            {
                PostponePendingJobs(elapsedTime);
            }
            if (isCollision && collidingActionBlock != null)
            {
                StretchRunningActionBlocks(jitteringActionBlock);
            }
            
        }

        /// <summary>
        /// Compares the SetBusy block's absolute end plus 5 with the start of the succeeding job's
        /// first Inject block. On a hit, running blocks are stretched before pending jobs are
        /// postponed. Example: job 100 and end 36 give 141, which collides with an Inject starting
        /// at 141 or earlier. A missing successor leaves the schedule unchanged.
        /// </summary>
        private void HandleJitterOfSetBusyActionBlock(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            if (jitteringActionBlock.Type != ActionBlockType.SetBusy)
            {
                // Both callers test for SetBusy before calling, so this guard only rejects use
                // from elsewhere.
                throw new ArgumentException("Jittering ActionBlock must be of Type ActionBlockType.SetBusy.", "jitteringActionBlock");
            }

            Job succeedingJob = GetSucceedingJob(jitteringActionBlock);

            if (succeedingJob == null)
            {
                return;
            }
            logger.Trace(string.Format("* Succeeding Job {0}", succeedingJob.ToLogString()));

            ActionBlock firstInjectActionBlock = succeedingJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.Inject);
            ActionBlock firstSetBusyActionBlock = succeedingJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy);

            if (firstInjectActionBlock != null)
            {
                // The information about the synchronization pin may not be complete in case of resource re-allocation.
                // Thus, its more secure to wait actually for the inject-ActionBlock rather than the Sync-Pin to stop.
                if (jitteringActionBlock.AssociatedJob.StartTime + jitteringActionBlock.EndTime + 5 >= firstInjectActionBlock.AssociatedJob.StartTime + firstInjectActionBlock.StartTime)
                {

                    logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Collision: {0} runs into {1}", jitteringActionBlock.ToLogString(), firstInjectActionBlock.ToLogString()));

                    StretchRunningActionBlocks(jitteringActionBlock);
                    PostponePendingJobs(elapsedTime);
                }
            }
            else if (firstSetBusyActionBlock != null)
            {

                // Without an Inject block, the successor's first SetBusy block is the target, with
                // the same margin of 5.
                if (jitteringActionBlock.AssociatedJob.StartTime + jitteringActionBlock.EndTime + 5 >= firstSetBusyActionBlock.AssociatedJob.StartTime + firstSetBusyActionBlock.StartTime)
                {
                    StretchRunningActionBlocks(jitteringActionBlock);
                    PostponePendingJobs(elapsedTime);
                }
            }
        }

        /// <summary>
        /// Acts only when some block of the colliding job is running. That job is removed by Id,
        /// then the list is walked from the index after the job's former position, removing the job
        /// found at each index.
        /// </summary>
        private void HandleBufferBlockCollision(ActionBlock collidingActionBlock)
        {
            Job collidingJob = collidingActionBlock.AssociatedJob;
            int currentIndex = sampleList.IndexOf(collidingJob);

            if (collidingJob.ActionBlocks.Any(ab => ab.State == ActionBlockState.Running))
            {
                RemoveSamples(job => job.Id == collidingJob.Id);
                for (int i = currentIndex + 1; i < sampleList.Count; i++)
                {
                    Job cancelJob = sampleList.GetJob(i);
                    sampleList.Remove(cancelJob);
                }
            }
        }

        /// <summary>
        /// With no succeeding job there are no later jobs to postpone. Only the jittering block
        /// and, on a collision found by CheckCollision, the other running blocks are lengthened.
        /// </summary>
        private void HandleJitterInLastJob(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            logger.Debug("HandleJitterInLastJob(jitteringActionBlock={0}, elapsedTime={1}s.)", jitteringActionBlock.ToLogString(), elapsedTime.TotalSeconds);

            StretchJitteringActionBlock(jitteringActionBlock, elapsedTime);

            ActionBlock collidingActionBlock;
            bool isCollision = CheckCollision(jitteringActionBlock, out collidingActionBlock);
            if (isCollision && collidingActionBlock != null)
            {
                StretchRunningActionBlocks(jitteringActionBlock);
            }
        }

        /// <summary>
        /// Works on the flattened block sequence of the whole list. It finds the next Inject block
        /// after the jittering block and the nearest earlier robot block that is not a Buffer; if
        /// that block's absolute end reaches the Inject start, it is the collision. Otherwise the
        /// jittering job's last robot block is compared with the next robot block after it. The out
        /// value is non-null only when true is returned.
        /// </summary>
        private bool CheckCollision(ActionBlock jitteringActionBlock, out ActionBlock collidingActionBlock)
        {
            collidingActionBlock = null;
            int jitteringIndex = sampleList.ActionBlocks.IndexOf(jitteringActionBlock);

            // inject-ActionBlock
            var nextInject = sampleList.ActionBlocks.FindAfter(jitteringIndex + 1,
                ab => ab.Type == ActionBlockType.Inject);
            if (nextInject == null)
            {
                return false;
            }

            logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Next InjectSample-ActionBlock: {0}", nextInject.ToLogString()));

            int nextInjectIndex = sampleList.ActionBlocks.IndexOf(nextInject);

            // An Inject at index 0 has no earlier block to collide with.
            if (nextInjectIndex < 1)
            {
                return false;
            }

            var priorNonSetBusy = sampleList.ActionBlocks.FindBefore(nextInjectIndex,
                ab => ab.AssignedResource.ResourceType == ResourceType.Robot && ab.Type != ActionBlockType.Buffer);
            if (priorNonSetBusy == null)
            {
                return false;
            }

            logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Prior ActionBlock: {0}", priorNonSetBusy.ToLogString()));

            // Example: a robot block ending at 100 + 50 = 150 collides with an Inject starting at
            // 150, since equal times count.
            int injectStart = nextInject.AssociatedJob.StartTime + nextInject.StartTime;
            int priorNonSetBusyEnd = priorNonSetBusy.AssociatedJob.StartTime + priorNonSetBusy.EndTime;

            if (priorNonSetBusyEnd >= injectStart)
            {
                logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Collision: {0} runs into {1}", priorNonSetBusy.ToLogString(), nextInject.ToLogString()));
                collidingActionBlock = priorNonSetBusy;
                return true;
            }
            else
            {
                ActionBlock lastRobotActionBlock = jitteringActionBlock.AssociatedJob.GetLastRobotActionBlock();

                if (lastRobotActionBlock == null)
                {
                    return false;
                }
                int lastRobotActionBlockIndex = sampleList.ActionBlocks.IndexOf(lastRobotActionBlock);
                
                // A block at index 0, or one absent from the sequence, ends the check without a
                // collision.
                if (lastRobotActionBlockIndex < 1)
                {
                    return false;
                }

                logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Last Robot-ActionBlock: {0}", lastRobotActionBlock.ToLogString())); 

                ActionBlock succeedingRobotActionBlock = sampleList.ActionBlocks.FindAfter(lastRobotActionBlockIndex + 1,
                    ab => ab.AssignedResourceType == ResourceType.Robot);

                if (succeedingRobotActionBlock == null)
                {
                    return false;
                }

                logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Succeeding ActionBlock: {0}", succeedingRobotActionBlock.ToLogString()));

                int lastEnd = lastRobotActionBlock.AssociatedJob.StartTime + lastRobotActionBlock.EndTime;
                int succStart = succeedingRobotActionBlock.AssociatedJob.StartTime + succeedingRobotActionBlock.StartTime;

                if (lastEnd >= succStart)
                {
                    logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Collision: {0} runs into {1}", lastRobotActionBlock.ToLogString(), succeedingRobotActionBlock.ToLogString()));

                    collidingActionBlock = lastRobotActionBlock;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Searches forward from the jittering block's index for the next Buffer block and takes
        /// the nearest robot block before and after it. A collision is reported when the earlier
        /// block's absolute end plus 5 reaches the later block's start, and the earlier block
        /// becomes the out value.
        /// </summary>
        private bool CheckBufferBlockCollision(ActionBlock jitteringActionBlock, out ActionBlock collidingActionBlock)
        {
            collidingActionBlock = null;
            int jitteringIndex = sampleList.ActionBlocks.IndexOf(jitteringActionBlock);

            if (jitteringIndex < 0)
            {
                return false;
            }

            int nextBufferIndex = sampleList.ActionBlocks.FindIndex(jitteringIndex, actionblock => actionblock.Type == ActionBlockType.Buffer);
            
            if (nextBufferIndex < 0)
            {
                return false;
            }

            ActionBlock nextBufferPlaceholder = sampleList.ActionBlocks[nextBufferIndex];

            if (nextBufferPlaceholder == null)
            {
                return false;
            }
            logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Next Buffer ActionBlock: {0}", nextBufferPlaceholder.ToLogString()));

            if (nextBufferIndex < 1)
            {
                return false;
            }
            ActionBlock priorNonBufferBlock = sampleList.ActionBlocks.FindBefore(nextBufferIndex,
                actionblock => actionblock.AssignedResource.ResourceType == ResourceType.Robot);

            if (priorNonBufferBlock == null)
            {
                return false;
            }
            logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Prior ActionBlock: {0}", priorNonBufferBlock.ToLogString()));

            // A Buffer block in the last position has no block after it. Example: with 10 blocks,
            // index 9 exceeds 8 and returns false, while index 8 can still have a successor at 9.
            if (nextBufferIndex > sampleList.ActionBlocks.Count - 2)
            {
                return false;
            }

            ActionBlock succeedingActionBlock = sampleList.ActionBlocks.FindAfter(nextBufferIndex + 1,
                actionblock => actionblock.AssignedResource.ResourceType == ResourceType.Robot);

            if (succeedingActionBlock == null)
            {
                return false;
            }
            logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Succeeding ActionBlock: {0}", succeedingActionBlock.ToLogString()));

            // The 5 is added to the earlier block's end, so a smaller gap still counts: an end of
            // 140 becomes 145 and collides with a start of 143.
            int priorNonBufferBlockEnd = priorNonBufferBlock.AssociatedJob.StartTime + priorNonBufferBlock.EndTime + 5;
            int succeedingActionBlockStart = succeedingActionBlock.AssociatedJob.StartTime + succeedingActionBlock.StartTime;

            if (priorNonBufferBlockEnd >= succeedingActionBlockStart)
            {
                logger.Trace(string.Format(CultureInfo.InvariantCulture, "* Collision: {0} runs into {1}", priorNonBufferBlock.ToLogString(), succeedingActionBlock.ToLogString()));

                collidingActionBlock = priorNonBufferBlock;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each pending job except the one at list position 0 is shifted later by exactly 1.
        /// elapsedTime only selects the jobs, and the step matches the one-unit stretch applied to
        /// blocks for each jitter report.
        /// </summary>
        private void PostponePendingJobs(TimeSpan elapsedTime)
        {
            var pendingSamples = GetPendingJobs(elapsedTime);

            foreach (Job sample in pendingSamples)
            {
                if (sampleList.IndexOf(sample) != 0)
                {
                    sample.StartTime += 1;
                    logger.Trace(string.Format("Postponed Job.{0}", sample.ToLogString()));
                }
            }
        }

        /// <summary>
        /// Moves each job whose sample is PENDING earlier by shiftSeconds; the result is not
        /// bounded, a zero shift changes nothing, and a negative shift moves jobs later.
        /// </summary>
        private void PreponePendingJobs(int shiftSeconds)
        {
            var pendingSamples = sampleList.FindAll(job => job.AssociatedSample.State == SampleState.PENDING);

            foreach (Job sample in pendingSamples)
            {
                sample.StartTime = sample.StartTime - shiftSeconds;
            }
        }

        /// <summary>
        /// Rescales the non-robot blocks of the finished block's job by how they overlap it, using
        /// the ratio of newDuration to the block's current Duration. It then moves the job's
        /// Pending blocks earlier by shift, never below 0. Callers only get here when newDuration
        /// is at least 1 and below Duration, so the ratio is under 1 and the divisor is never zero.
        /// </summary>
        private void PreponePendingActionBlocks(ActionBlock finishedActionBlock, double newDuration, int shift)
        {
            IEnumerable<ActionBlock> timeDependendActionBlocks = finishedActionBlock.AssociatedJob.ActionBlocks.FindAll(ab=>ab.AssignedResource.ResourceType != ResourceType.Robot);
            IEnumerable<ActionBlock> prependableActionBlocks = finishedActionBlock.AssociatedJob.ActionBlocks.FindAll(ab => ab.State == ActionBlockState.Pending);

            foreach (ActionBlock actionBlock in timeDependendActionBlocks)
            {
                // Case 1: the block starts inside the finished block and runs past its end, so
                // only the overlapping prefix is scaled. Example: finished 10..30 (20) ran 10 and
                // the block spans 20..40. The prefix of 10 becomes 5, the start moves to 25 and
                // the duration loses 5.
                if (actionBlock.StartTime > finishedActionBlock.StartTime && actionBlock.StartTime < finishedActionBlock.EndTime && actionBlock.EndTime >= finishedActionBlock.EndTime)
                {
                    int lengthOfExistingPrefix = finishedActionBlock.EndTime - actionBlock.StartTime;
                    // Convert.ToInt32 rounds to the nearest integer with halves to even, so 2.5
                    // becomes 2.
                    int newDurationPrefix = Convert.ToInt32(lengthOfExistingPrefix * (newDuration / finishedActionBlock.Duration));
                    actionBlock.StartTime = finishedActionBlock.EndTime - newDurationPrefix;
                    int newDurationDI = actionBlock.Duration - actionBlock.DurationExtension - lengthOfExistingPrefix + newDurationPrefix;
                    actionBlock.Duration = newDurationDI;
                }

                else if (actionBlock.StartTime <= finishedActionBlock.StartTime && actionBlock.EndTime > finishedActionBlock.StartTime && actionBlock.EndTime <= finishedActionBlock.EndTime)
                {
                    // Case 2: the block began at or before the finished block and ends inside it,
                    // so its overlapping tail is scaled and its start is kept.
                    int lengthOfExistingPostfix = actionBlock.EndTime - finishedActionBlock.StartTime;
                    int newDurationPostfix = Convert.ToInt32(lengthOfExistingPostfix * (newDuration / finishedActionBlock.Duration));
                    int newDurationDI = actionBlock.Duration - actionBlock.DurationExtension - lengthOfExistingPostfix + newDurationPostfix;
                    actionBlock.Duration = newDurationDI;
                }

                else if (actionBlock.StartTime <= finishedActionBlock.StartTime && actionBlock.EndTime >= finishedActionBlock.EndTime)
                {
                    // Case 3: the block spans the whole finished block and loses exactly the
                    // rounded surplus passed as shift.
                    int newDurationSurrounding = actionBlock.Duration- actionBlock.DurationExtension - shift;
                    actionBlock.Duration = newDurationSurrounding;
                }
                logger.Trace(string.Format("Timing changed: {0}", actionBlock.ToLogString()));

            }

            foreach (ActionBlock actionBlock in prependableActionBlocks)
            {
                // Applies to each Pending block of the job, whatever its resource, and clamps at 0
                // so no block is placed before its job's start.
                int newStart = Math.Max(0, actionBlock.StartTime - actionBlock.StartTimeExtension - shift);
                actionBlock.StartTime = newStart;
            }
        }

        /// <summary>
        /// Handles a block that is no longer running. A block that never started matters only once
        /// its job is done, and then pending jobs are pulled forward to the present. Otherwise the
        /// measured run time, at least one second, is compared with the planned Duration. Only
        /// shorter runs of non-Buffer blocks change anything, and robot and SetBusy blocks each
        /// decide whether pending jobs may move.
        /// </summary>
        private void PreponeSchedule(ActionBlock finishedActionBlock, TimeSpan elapsedTime)
        {
            logger.Trace("PreponeSchedule(finishedActionBlock={0}, elapsedTime={1}s)",
                            finishedActionBlock.ToLogString(), elapsedTime.TotalSeconds);

            // ActionBlock was not started yet, because previous Job had jitter greater than its duration
            if (finishedActionBlock.ExecutionStartTime == DateTime.MinValue)
            {
                if (finishedActionBlock.AssociatedJob.IsDone)
                {
                    // Give Up if any schedule job is in running state.
                    if (sampleList.FindAll(j => j.AssociatedSample.State == SampleState.RUNNING).Count > 0)
                    {
                        return;
                    }    

                    // The shift brings the next relevant job to the current time: the done job's
                    // successor, or the first job when the done job is gone from the list.
                    // Example: successor at 120 and elapsed 100.7 s truncated to 100 give a shift
                    // of 20. A last job leaves the shift at 0.
                    int shiftSeconds = 0;
                    int indexOfJob = sampleList.IndexOf(finishedActionBlock.AssociatedJob);

                    if (indexOfJob == -1)
                    {
                        if (sampleList.Count > 0)
                        {
                            shiftSeconds = sampleList.ElementAt(0).StartTime - (int)elapsedTime.TotalSeconds;
                        }
                    }
                    else if (indexOfJob + 1 < sampleList.Count)
                    {
                        shiftSeconds = sampleList.ElementAt(indexOfJob + 1).StartTime - (int)elapsedTime.TotalSeconds;
                    }

                    PreponePendingJobs(shiftSeconds);
                }
                return;
            }

            // Durations of the most actions blocks are calculated, with the exception of Robot
            // Action Blocks which are based on optimized trajectories provided by C2MC core.
            if (finishedActionBlock.ExecutionStartTime == DateTime.MinValue) 
            {
                return; // Ab was not processed yet.
            }
            // Stop minus start in seconds, raised to at least 1. The surplus is the planned
            // excess, e.g. Duration 20 and a 12.4 s run give 7.6, rounded to 8.
            double actualDurationInSeconds = Math.Max(1, finishedActionBlock.ExecutionStopTime.Subtract(finishedActionBlock.ExecutionStartTime).TotalSeconds);
            double startTimeSurplus = finishedActionBlock.Duration - actualDurationInSeconds;
            int timeShiftSurplus = Convert.ToInt32(startTimeSurplus);


            // Determine, if the ActionBlock was really run down with its calculated 
            //duration after all, if it was not aborted, because then nothing changes.

            var sampleIndex = sampleList.IndexOf(finishedActionBlock.AssociatedJob);
            
            // A run that reached or exceeded its Duration, and any Buffer block, leave the
            // schedule unchanged.
            if (actualDurationInSeconds < finishedActionBlock.Duration && finishedActionBlock.Type != ActionBlockType.Buffer)
            {
                if (finishedActionBlock is RobotActionBlock)
                    {
                        int currentIndex = finishedActionBlock.AssociatedJob.ActionBlocks.IndexOf(finishedActionBlock);
                        // The job's first WaitForPin block marks a boundary: blocks at or before
                        // it are checked for nesting, and blocks after it are checked for overlap
                        // with a running successor.
                        ActionBlock placeholder = finishedActionBlock.AssociatedJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.WaitForPin);
                        int bufferIndex = finishedActionBlock.AssociatedJob.ActionBlocks.IndexOf(placeholder);

                        bool nestedPendingSamples = false;
                        // For each other RUNNING job, the one earlier in the list is passed as
                        // outer and the later as inner to JobList.AreNested. One nested pair is
                        // enough to end the search.
                        var runningPendingSamples = sampleList.FindAll(job => job.AssociatedSample.State == SampleState.RUNNING);
                        foreach (Job pendingSample in runningPendingSamples)
                        {
                            if (pendingSample.Id != finishedActionBlock.AssociatedJob.Id)
                            {
                                int pendingSampleIndex = sampleList.IndexOf(pendingSample);
                                Job outerSample = (pendingSampleIndex < sampleIndex) ? pendingSample : finishedActionBlock.AssociatedJob;
                                Job innerSample = (pendingSampleIndex < sampleIndex) ? finishedActionBlock.AssociatedJob : pendingSample;

                                if (JobList.AreNested(outerSample, innerSample))
                                {
                                    nestedPendingSamples = true;
                                    break;
                                }
                            }
                        }

                        // A robot block at or before the WaitForPin block, in a job nested with
                        // another running job, leaves everything unchanged.
                        if (currentIndex <= bufferIndex)
                        {
                            if (nestedPendingSamples)
                            {
                                return;
                            }
                        }

                        // Only a PAUSED or RUNNING sample gets its blocks rescaled and the
                        // finished block shortened. PreponePendingActionBlocks runs before
                        // Duration changes because it scales against the old Duration.
                        if (finishedActionBlock.AssociatedJob.AssociatedSample.State == SampleState.PAUSED || finishedActionBlock.AssociatedJob.AssociatedSample.State == SampleState.RUNNING)
                        {
                            PreponePendingActionBlocks(finishedActionBlock, actualDurationInSeconds, timeShiftSurplus);
                            var oldDuration = finishedActionBlock.Duration;
                            finishedActionBlock.Duration = Convert.ToInt32(actualDurationInSeconds) - finishedActionBlock.DurationExtension;
                            // JitterTime becomes the change in Duration, negative here because the
                            // block was shortened.
                            finishedActionBlock.JitterTime = finishedActionBlock.Duration - oldDuration;
                        }

                        // Check if there are jobs running at the current time
                        var succJob = GetSucceedingJob(finishedActionBlock);
                        // After the WaitForPin boundary, a running successor that this job still
                        // overlaps in time blocks the shift of pending jobs.
                        if (succJob != null && succJob.AssociatedSample.State == SampleState.RUNNING &&
                            currentIndex > bufferIndex && finishedActionBlock.AssociatedJob.EndTime > succJob.StartTime)
                        {
                            return;
                        }

                        // Otherwise pending jobs move earlier by the rounded surplus.
                        PreponePendingJobs(timeShiftSurplus);
                        return;
                    }
                else if (!finishedActionBlock.AssociatedJob.AssociatedSample.ParserEnvironment.RequestAbort)
                {
                        // Non-robot blocks are shortened to the measured time unless the sample's
                        // parser environment requests an abort.
                        finishedActionBlock.Duration = Convert.ToInt32(actualDurationInSeconds) - finishedActionBlock.DurationExtension;
                }

                // For SetBusy, pending jobs are pulled so that the first pending job starts at the
                // current time, e.g. first pending at 300 with 250 s elapsed gives a shift of 50.
                // Nothing moves when the shift is not positive or a running successor is still
                // overlapped.
                if (finishedActionBlock.Type == ActionBlockType.SetBusy)
                    {
                        // check if there are jobs running at the current time.
                        var succJob = GetSucceedingJob(finishedActionBlock);
                        if (succJob != null && succJob.AssociatedSample.State == SampleState.RUNNING &&
                            finishedActionBlock.AssociatedJob.EndTime > succJob.StartTime)
                        {
                            return;
                        }

                        var firstPendingJob = GetFirstPendingJob();
                        if (firstPendingJob != null)
                        {

                            // Prepone all following jobs
                            timeShiftSurplus = firstPendingJob.StartTime - (int)elapsedTime.TotalSeconds;

                            if (timeShiftSurplus > 0)
                            {
                                PreponePendingJobs(timeShiftSurplus);
                            }
                        }
                    }
            }
        }

        /// <summary>
        /// Selects by time, not list position: blocks of the same job with a strictly later
        /// StartTime, so a block starting together with the given one is left out. The query is
        /// lazy and is evaluated while the caller iterates.
        /// </summary>
        private static IEnumerable<ActionBlock> GetSubsequentActionBlocks(ActionBlock actionBlock)
        {
            return actionBlock.AssociatedJob.ActionBlocks.Where(ab => ab.StartTime > actionBlock.StartTime);
        }

        /// <summary>
        /// Grows a block by one, computing the new value from Duration minus DurationExtension, the
        /// same base used when blocks are preponed.
        /// </summary>
        private void StretchActionBlock(ActionBlock actionBlock)
        {
            actionBlock.Duration = actionBlock.Duration - actionBlock.DurationExtension + 1;
            logger.Trace(string.Format("Stretched: {0}", actionBlock.ToLogString()));
        }

        /// <summary>
        /// Records one unit of jitter, lengthens the block and pushes its later blocks back by one;
        /// SetBusy, BufferPlaceholder and WaitForPin blocks leave their successors in place. An
        /// Inject block also lengthens the job's first SetBusy block, which
        /// StretchRunningActionBlocks then skips.
        /// </summary>
        private void StretchJitteringActionBlock(ActionBlock jitteringActionBlock, TimeSpan elapsedTime)
        {
            jitteringActionBlock.JitterTime++;
            StretchActionBlock(jitteringActionBlock);

            if (jitteringActionBlock.Type != ActionBlockType.SetBusy && jitteringActionBlock.Type != ActionBlockType.BufferPlaceholder
                && jitteringActionBlock.Type != ActionBlockType.WaitForPin)
            {
                PostponeSubsequentActionBlocks(jitteringActionBlock);
            }

            // Handle SetBusy-ActionBlock following inject-ActionBlock
            if (jitteringActionBlock.Type == ActionBlockType.Inject)
            {
                ActionBlock firstSetBusy = jitteringActionBlock.AssociatedJob.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy);
                if (firstSetBusy != null)
                {
                    StretchActionBlock(firstSetBusy);
                }
            }
        }

        /// <summary>
        /// True when a pending job, by the same test as GetPendingJobs, starts before the absolute
        /// end of the last running job's last robot block. Example: running job at 200 with that
        /// block ending at 60 gives 260, so a pending job at 250 counts.
        /// </summary>
        private bool HasNestedPendingJobs(TimeSpan elapsedTime)
        {
            Job lastRunningJob = GetLastRunningJob(elapsedTime);

            if(lastRunningJob == null)
            {
                return false;
            }

            var lastRobotActionBlock = lastRunningJob.ActionBlocks.LastOrDefault(ab => ab.AssignedResource.ResourceType == ResourceType.Robot);

            if (lastRobotActionBlock == null)
            {
                return false;
            }

            var endtimeOfLastRunningJob = lastRunningJob.StartTime + lastRobotActionBlock.EndTime;

            var jobsRunningLonger = sampleList.FindAll(
                (job) =>
                {
                    return ((job.StartTime >= elapsedTime.TotalSeconds || job.ActionBlocks.FindAll(ab => ab.State == ActionBlockState.Pending).Count == job.ActionBlocks.Count) && job.StartTime < endtimeOfLastRunningJob);
                });

            return jobsRunningLonger.Any();
        }

        /// <summary>
        /// Lengthens each running block in the list and pushes the later blocks of its job back by
        /// one. Within the jittering job, the skip test excludes WaitForPin blocks and blocks of
        /// the jittering type, which covers the already stretched jittering block. After an Inject
        /// it also excludes the SetBusy block StretchJitteringActionBlock has lengthened.
        /// </summary>
        private void StretchRunningActionBlocks(ActionBlock jitteringActionBlock)
        {
            IEnumerable<ActionBlock> runningActionBlocks = sampleList.ActionBlocks.FindAll(actionBlock => actionBlock.IsRunning);

            foreach (ActionBlock runningActionBlock in runningActionBlocks)
            {
                // Ignore lab jitter in case of a set busy and a running action block inside
                // the same sample exists but does not need stretching.
                if (runningActionBlock.AssociatedJob.Id == jitteringActionBlock.AssociatedJob.Id &&
                    (runningActionBlock.Type == ActionBlockType.WaitForPin ||
                    runningActionBlock.Type == jitteringActionBlock.Type ||
                    (jitteringActionBlock.Type == ActionBlockType.Inject &&
                    runningActionBlock.Type == ActionBlockType.SetBusy)))
                {
                    continue; // avoid endless loops
                }

                StretchActionBlock(runningActionBlock);
                if (runningActionBlock.Type != ActionBlockType.SetBusy && 
                    runningActionBlock.Type != ActionBlockType.BufferPlaceholder)
                {
                    PostponeSubsequentActionBlocks(runningActionBlock);
                }
            }
        }

        /// <summary>
        /// Same stretch and postponement as StretchRunningActionBlocks, applied to a caller-given
        /// set with no skip test.
        /// </summary>
        private void StretchActionBlocks(IEnumerable<ActionBlock> actionBlocks)
        {
            foreach (ActionBlock actionBlock in actionBlocks)
            {
                StretchActionBlock(actionBlock);
                if (actionBlock.Type != ActionBlockType.SetBusy && actionBlock.Type != ActionBlockType.BufferPlaceholder)
                {
                    PostponeSubsequentActionBlocks(actionBlock);
                }
            }
        }

        /// <summary>
        /// Each later block of the same job starts one unit later, computed from StartTime minus
        /// StartTimeExtension.
        /// </summary>
        private void PostponeSubsequentActionBlocks(ActionBlock actionBlock)
        {
            IEnumerable<ActionBlock> subsequentActionBlocks = GetSubsequentActionBlocks(actionBlock);

            foreach (ActionBlock subsequentActionBlock in subsequentActionBlocks)
            {
                var tStart = subsequentActionBlock.StartTime - subsequentActionBlock.StartTimeExtension;
                subsequentActionBlock.StartTime = tStart + 1;
                logger.Trace(string.Format("Postponed {0}", subsequentActionBlock.ToLogString()));
            }
        }

        private Job GetSucceedingJob(ActionBlock actionBlock)
        {
            return GetSucceedingJob(actionBlock.AssociatedJob);
        }

        /// <summary>
        /// The successor is the next job by list position, or null for the last job. A job missing
        /// from the list gives index -1, so the first job is returned when the list is nonempty.
        /// </summary>
        private Job GetSucceedingJob(Job job)
        {
            Job succeedingJob = null;

            int currentIndex = sampleList.IndexOf(job);
            int succIndex = currentIndex + 1;
            if (succIndex >= 0 && succIndex < sampleList.Count)
            {
                succeedingJob = sampleList.GetJob(succIndex);
            }

            return succeedingJob;
        }

        /// <summary>
        /// First job in list order whose sample is PENDING, or null when there is none.
        /// </summary>
        private Job GetFirstPendingJob()
        {
            return sampleList.FirstOrDefault( job => job.AssociatedSample.State == SampleState.PENDING);
        }

        /// <summary>
        /// A job counts as pending when it starts at or after the elapsed seconds, or when all of
        /// its blocks are still Pending. So a job due at 90 s still counts at 100 s if none of its
        /// blocks has left Pending, and a job with no blocks always matches.
        /// </summary>
        private IEnumerable<Job> GetPendingJobs(TimeSpan elapsedTime)
        {
            return sampleList.FindAll(
                (job) =>
            {
                return (job.StartTime >= elapsedTime.TotalSeconds || job.ActionBlocks.FindAll(ab => ab.State == ActionBlockState.Pending).Count == job.ActionBlocks.Count);
            });
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so a job counts if the elapsed seconds fall inside its
        /// StartTime to EndTime range, inclusive, or if its sample is RUNNING.
        /// </summary>
        private List<Job> GetRunningJobs(TimeSpan elapsedTime)
        {
            return sampleList.FindAll(
                (job) =>
                {
                    return (job.StartTime <= elapsedTime.TotalSeconds && job.EndTime >= elapsedTime.TotalSeconds || job.AssociatedSample.State == SampleState.RUNNING);
                });
        }

        /// <summary>
        /// Same test as GetRunningJobs, returning the last matching job in list order, or null.
        /// </summary>
        private Job GetLastRunningJob(TimeSpan elapsedTime)
        {
            return sampleList.LastOrDefault(
                    (job) =>
                    {
                        return (job.StartTime <= elapsedTime.TotalSeconds && job.EndTime >= elapsedTime.TotalSeconds || job.AssociatedSample.State == SampleState.RUNNING);
                    });
        }

        /// <summary>
        /// Matches are collected before anything is removed, so the list is not changed while
        /// FindAll scans it; the number of matches is returned.
        /// </summary>
        private int RemoveSamples(Predicate<Job> predicate)
        {
            List<Job> samplesToRemove = sampleList.FindAll(predicate);

            foreach (Job job in samplesToRemove)
            {
                sampleList.Remove(job);
            }

            return samplesToRemove.Count;
        }

        /// <summary>
        /// Static NLog logger shared by all instances, named after the TimingInformation namespace
        /// string rather than this class.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.TimingInformation");
    }
}
