using System;
using System.Threading;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using NLog;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal class UpdateTimingInfo : SamplePostProcessor
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Checks if sample state is Completed, then updates
        /// sample timing info in a separate thread.
        /// </summary>
        protected override bool DoProcess(ISample sample)
        {
            var job = sample.TimingInformation;
            if (job.AssociatedSample.State == SampleState.Completed)
            {
                // Runs on a pool thread so post-processing does not wait for the store update;
                // exceptions there are not caught by this method.
                ThreadPool.QueueUserWorkItem(state => UpdateSampleTimingInfo(job));
            }
            return true;
        }

        /// <summary>
        /// Works on a deep copy so the running job is not altered; gives up if any block is not
        /// completed or never started.
        /// </summary>
        private void UpdateSampleTimingInfo(Job job)
        {
            const double delta = 5.0; // [s]

            var shouldUpdateEntityStore = false; 
            var jobCopy = job.GetDeepCopy();

            foreach (var actionBlock in jobCopy.ActionBlocks)
            {
                if (actionBlock.State != ActionBlockState.Completed)
                    return;

                // These block types keep their stored timing and are never compared.
                if (actionBlock.Type == ActionBlockType.CleanGripper || actionBlock.Type == ActionBlockType.GetReference || actionBlock.Type == ActionBlockType.Incubate)
                    continue;

                // An unset start time means no usable measurement, so the whole job is skipped.
                if (actionBlock.ExecutionStartTime == DateTime.MinValue)
                    return;

                var realDuration = actionBlock.ExecutionStopTime.Subtract(actionBlock.ExecutionStartTime).TotalSeconds;

                // Check for measured and predicted duration difference for each ActionBlock
                var durationDelta = Math.Ceiling(realDuration) - (actionBlock.Duration - actionBlock.JitterTime);

                // Only differences of more than 5 s in either direction count.
                if (durationDelta > delta || durationDelta < -delta)
                {
                    // Only robot ActionBlocks get their timing rearranged
                    if (actionBlock.AssignedResource.ResourceType == ResourceType.Robot)
                    {
                        RearrangeActionBlocks(actionBlock, realDuration);
                    }
                    // Non-robot blocks trigger a store update even though their timing is left
                    // unchanged.
                    shouldUpdateEntityStore = true;
                    logger.Debug($"Updated actionblock timing info of {actionBlock.ToLogString()}");
                }
            }

            if (!shouldUpdateEntityStore)
                return;

            var entity = TimingInformationFactory.CreateEntityFromJob(jobCopy);
            // Renumbers the blocks, which also gives the id inserted by SettleAfterRun its final
            // value.
            entity.EnumerateActionBlocks();

            var sampleCopy = jobCopy.AssociatedSample;
            logger.Info($"Updating sample timing info of method {sampleCopy.Script.MethodName}: {entity.ToLogString()}");
            // Stored under the method name and hash, so a changed script gets its own entry.
            TimingInformationStore.Instance.UpdateTimingInformation(sampleCopy.Script.MethodName, sampleCopy.Script.MethodHash, entity);
            
            logger.Trace($"Updated timing info of method {sampleCopy.Script.MethodName}:\r\n{entity.ToLogString()}");
        }

        /// <summary>
        /// Readjusts startTimes and durations of ActionBlocks affected by a duration change of a jitteringActionBlock.
        /// </summary>
        /// <param name="jitteringActionBlock">ActionBlock with changed duration</param>
        /// <param name="newDuration">New duration in [s]</param>
        private static void RearrangeActionBlocks(ActionBlock jitteringActionBlock, double newDuration)
        {
            // Rounded-up actual duration minus the planned duration: actual 14.2 s, Duration 10
            // gives +5.
            var durationDifference = Math.Ceiling(newDuration) - jitteringActionBlock.Duration;
            foreach (var actionBlock in jitteringActionBlock.AssociatedJob.ActionBlocks)
            {
                if (actionBlock == jitteringActionBlock)
                    continue;

                // Blocks that start after the jittering block ends are shifted by the whole
                // difference, after their previous start extension is removed.
                if (actionBlock.StartTime >= jitteringActionBlock.StartTime + jitteringActionBlock.Duration)
                { // Move affected actionBlocks tail end of sample
                    var newStartTime = actionBlock.StartTime - actionBlock.StartTimeExtension;
                    newStartTime += Convert.ToInt32(durationDifference); // round to .0s start time
                    actionBlock.StartTime = newStartTime;
                    continue;
                }
                // A block that starts while the jittering block runs: its start offset is scaled
                // by ratio, e.g. offset 4 with ratio 15/10 moves to 6.
                if (actionBlock.StartTime > jitteringActionBlock.StartTime 
                    && actionBlock.StartTime < jitteringActionBlock.StartTime + jitteringActionBlock.Duration)
                { // actionBlock is activated when jitteringActionBlock is not finished.  
                    var passed1 = actionBlock.StartTime - jitteringActionBlock.StartTime; // Passed Time of jitteringActionBlock
                    var passed2 = Math.Abs((jitteringActionBlock.StartTime + jitteringActionBlock.Duration) - actionBlock.StartTime);
                    var ratio = Math.Ceiling(newDuration) / jitteringActionBlock.Duration;
                    var roundedNewPassed1 = Convert.ToInt32(ratio * passed1); // round to .0s start time
                    actionBlock.StartTime = jitteringActionBlock.StartTime + roundedNewPassed1;

                    var extension = actionBlock.Duration - actionBlock.DurationExtension;
                    // The remaining overlap changes by (ratio - 1) * passed2; that product
                    // is negative when the block shrank.
                    var roundedPassed2 = Convert.ToInt32((ratio - 1) * passed2); 
                    extension += roundedPassed2; // round to .0s start time
                    actionBlock.Duration = extension;
                    continue;
                }
                // The jittering block lies inside this block, so this block grows by the same
                // amount.
                if (jitteringActionBlock.StartTime >= actionBlock.StartTime &&
                    jitteringActionBlock.StartTime + jitteringActionBlock.Duration < actionBlock.StartTime + actionBlock.Duration)
                { // Extend duration of actionBlocks affected by a jitteringActionBlock running in parallel.
                    var extension = actionBlock.Duration - actionBlock.DurationExtension;
                    extension += Convert.ToInt32(durationDifference); // round to .0s start time
                    actionBlock.Duration = extension;
                    continue;
                }
                if (jitteringActionBlock.StartTime < actionBlock.StartTime + actionBlock.Duration &&
                    jitteringActionBlock.StartTime + jitteringActionBlock.Duration >= actionBlock.StartTime + actionBlock.Duration)
                { // Extend duration of actionBlocks affected by a jitteringActionBlock running in parallel.
                    // An incubation that overlaps a handoff transfer keeps its duration.
                    if (jitteringActionBlock.Type == ActionBlockType.HandoffTransfer
                        && actionBlock.Type == ActionBlockType.Incubate)
                        continue;
                    // Zero when the actual time matches the plan; Duration must not be 0,
                    // otherwise the division yields NaN or Infinity and Convert.ToInt32 throws.
                    var durationRatio = (jitteringActionBlock.Duration - Math.Ceiling(newDuration)) / jitteringActionBlock.Duration;
                    var passed = Math.Abs(jitteringActionBlock.StartTime - (actionBlock.StartTime + actionBlock.Duration));
                    var extension = actionBlock.Duration - actionBlock.DurationExtension;
                    var roundedPassed = Convert.ToInt32(-durationRatio * passed);
                    extension += roundedPassed; // round to .0s start time
                    actionBlock.Duration = extension;
                }
            }
            // Applied last because the checks above compare against the old Duration.
            jitteringActionBlock.Duration = jitteringActionBlock.Duration + Convert.ToInt32(durationDifference);
        }      
    }
}
