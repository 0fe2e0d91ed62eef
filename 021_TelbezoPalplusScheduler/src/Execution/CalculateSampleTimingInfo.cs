/*
 * Builds the timed job for one sample. Timing information is read from a shared store keyed by
 * method name and hash; if it is not there, the script calculates it and the result is written
 * back, and a sample whose timing cannot be calculated is refused. The timing data, the sample and
 * the available resources are turned into a job. The job's block start times and durations are
 * then rewritten from an incubation time taken from the wait-overlap block and an analysis time
 * taken from the set-busy block, and the finished job is stored on the sample.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler.Implementation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal class CalculateSampleTimingInfo
        : SampleProcessor
    {
        /// <summary>
        /// Resources handed to the job factory for every sample this processor handles.
        /// </summary>
        private readonly IEnumerable<Resource> availableResources;

        public CalculateSampleTimingInfo(IEnumerable<Resource> availableResources)
        {
            this.availableResources = availableResources;
        }

        protected override bool DoProcess(ISample sample)
        {
            ISampleTimingInformation sampleTimingInfo = null;
            // The store is keyed by both method name and hash, so the same method name with a
            // different hash misses and is recalculated.
            sampleTimingInfo = TimingInformationStore.Instance.ReadTimingInformation(sample.Script.MethodName, sample.Script.MethodHash);
            if (sampleTimingInfo == null)
            {
                if (!sample.Script.CalculateTimingInformation(sample.Context, out sampleTimingInfo))
                {
                    // On failure the sample is refused with the error logger's last reason, and
                    // false is returned, so no job is built or assigned.
                    sample.Refuse(string.Format(CultureInfo.InvariantCulture, "Timing for sample {0} could not be calculated: {1}", sample.SampleId, sample.Context.ErrorLogger.LastErrorReason));
                    return false;
                }
                // Only freshly calculated timing is written back, and the duration adjustment in
                // the else branch runs only on a store hit.
                TimingInformationStore.Instance.WriteTimingInformation(sample.Script.MethodName, sample.Script.MethodHash, sampleTimingInfo);
            }
            else
            {
                // If sample is only one inside master-append-batch use the calculated duration
                var isOnlyOneAppendBatch = sampleTimingInfo?.ActionBlocks?.Count(ab => ab.Type == ActionBlockType.SetReadyStateQualifierExecution) == 1;
                // There must be exactly one SetReadyStateQualifierExecution block; with zero or
                // several, the cached durations stay as they are.
                if (isOnlyOneAppendBatch)
                {
                    // If batch is master-append-batch, extract the actionblock with action block type that is appendbatch
                    var masterItem = sampleTimingInfo?.ActionBlocks?.FirstOrDefault(ab => ab.Type == ActionBlockType.SetReadyStateQualifierExecution);
                    if (masterItem != null)
                    {
                        // take duration from append batch actionblock for master-append-batch actionblocks without resources
                        var masterAppendActionblocks = sampleTimingInfo?.ActionBlocks?.Where(ab => ab.AssignedResourceType != ResourceType.LogicalResourceGroup);
                        // Every block not assigned to a LogicalResourceGroup gets the qualifier
                        // block's duration, including the qualifier block itself if it matches.
                        // For example, a qualifier duration of 45 makes all those durations 45.
                        foreach (var actionItem in masterAppendActionblocks)
                        {
                            actionItem.Duration = masterItem.Duration;
                        }
                    }
                }
            }

            Job job = TimingInformationFactory.CreateJobFromEntity(sampleTimingInfo, sample, sample.Script.SampleListParameters, availableResources);


            var incubationTime = GetIncubationTime(sample, sampleTimingInfo);
            // Incubation is applied before analysis. Both steps change the same SetBusyState
            // block: the first changes its start and the second its duration.
            CoerceIncubationTime(job, incubationTime);

            var analysisTime = GetAnalysisTime(sample, sampleTimingInfo);
            // Zero comes only from a set-busy block whose primary duration is zero. A missing
            // set-busy block yields int.MinValue, which skips this branch.
            if (analysisTime == 0)
            {
                if (sample.Batch.TimingRunTime > TimeSpan.Zero)
                {
                    // Convert.ToInt32 rounds the fractional seconds to the nearest integer; for
                    // example, 90.6 s gives 91.
                    analysisTime = Convert.ToInt32(sample.Batch.TimingRunTime.TotalSeconds);
                }
                else
                {
                    // With no batch timing run time, the analysis time stays zero and the job is
                    // flagged for a timing run instead.
                    job.DoTimingRun = true;
                }
            }
            CoerceAnalysisTime(job, analysisTime);

            sample.TimingInformation = job;
            return true;
        }

        /// <summary>
        /// Returns the wait-overlap block's primary duration, overridden by a same-named sample
        /// list parameter (name match ignores case) in SI units; zero when no such block
        /// exists.
        /// </summary>
        private static int GetIncubationTime(ISample sample, ISampleTimingInformation sampleTimingInfo)
        {
            int incubationTimeinSeconds;

            ActionBlockTimingInfoEntity waitOverlapEntity = sampleTimingInfo.ActionBlocks.FirstOrDefault(ti => ti.Type == ActionBlockType.WaitOverlap) as ActionBlockTimingInfoEntity;
            if (waitOverlapEntity != null)
            {
                incubationTimeinSeconds = waitOverlapEntity.PrimaryDuration;
                var wovlParam = sample.Script.SampleListParameters.FirstOrDefault(param => string.Equals(waitOverlapEntity.DurationExtensionVariableName, param.Name, StringComparison.InvariantCultureIgnoreCase));
                if (wovlParam != null)
                {
                    incubationTimeinSeconds = (int)ParameterConverters.GetSIValue(wovlParam);
                }
            }
            else
            {
                incubationTimeinSeconds = 0;
            }

            return incubationTimeinSeconds;
        }


        /// <summary>
        /// Returns the SetBusyState block's primary duration in seconds. It is replaced by a
        /// same-named sample list parameter's SI value only when that duration is non-zero, and it
        /// is int.MinValue when there is no SetBusyState block, so the caller's zero handling does
        /// not apply.
        /// </summary>
        private static int GetAnalysisTime(ISample sample, ISampleTimingInformation sampleTimingInfo)
        {
            int analysisTimeinSeconds;

            ActionBlockTimingInfoEntity setBusyEntity = sampleTimingInfo.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusyState) as ActionBlockTimingInfoEntity;
            if (setBusyEntity != null)
            {
                analysisTimeinSeconds = setBusyEntity.PrimaryDuration;
                // A zero primary duration is kept even when a matching parameter exists, so the
                // caller falls back to the batch timing run time or a timing run.
                if (analysisTimeinSeconds != 0)
                {
                    var primParam = sample.Script.SampleListParameters.FirstOrDefault(param => string.Equals(setBusyEntity.DurationExtensionVariableName, param.Name, StringComparison.InvariantCultureIgnoreCase));
                    if (primParam != null)
                    {
                        analysisTimeinSeconds = (int)ParameterConverters.GetSIValue(primParam);
                    }
                }
            }
            else
            {
                analysisTimeinSeconds = int.MinValue;
            }

            return analysisTimeinSeconds;
        }



        /// <summary>
        /// Needs Aspirate, Dispense, WaitEjected and SetBusyState blocks; if any is missing,
        /// nothing changes. Each new start subtracts the block's own StartTimeExtension. With zero
        /// extensions, Aspirate start 100, duration 20 and incubation 60 put Dispense at 180, and
        /// an Eject of 15 then starts at 165, as does SetBusyState.
        /// </summary>
        private static void CoerceIncubationTime(Job job, int incubationTime)
        {
            ActionBlock initialAspirateBlock = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.Aspirate);
            ActionBlock waitEjectedBlock = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.Dispense);
            ActionBlock sampleAspirateBlock = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.Eject);
            ActionBlock pro2Block = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.WaitEjected);
            ActionBlock ejectBlock = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusyState);
            IEnumerable<ActionBlock> overlappingBlocks = job.ActionBlocks.Where(ab => ab.Type == ActionBlockType.WaitOverlap);

            if (waitEjectedBlock != null && initialAspirateBlock != null && ejectBlock != null && pro2Block != null)
            {
                waitEjectedBlock.StartTime = -waitEjectedBlock.StartTimeExtension + initialAspirateBlock.StartTime + initialAspirateBlock.Duration + incubationTime;
                // Set after the Dispense start has been moved, because it follows the Dispense
                // block's EndTime by one.
                pro2Block.StartTime = -pro2Block.StartTimeExtension + waitEjectedBlock.EndTime + 1;
                if (sampleAspirateBlock != null)
                {
                    sampleAspirateBlock.StartTime = -sampleAspirateBlock.StartTimeExtension + waitEjectedBlock.StartTime - sampleAspirateBlock.Duration;
                    // The set-busy start is tied to the Eject start, so both move together ahead
                    // of the Dispense block.
                    ejectBlock.StartTime = -ejectBlock.StartTimeExtension + sampleAspirateBlock.StartTime;
                }
                else
                {
                    ejectBlock.StartTime = -ejectBlock.StartTimeExtension + waitEjectedBlock.StartTime;
                }

                foreach (ActionBlock overLap in overlappingBlocks)
                {
                    // Each WaitOverlap block spans the incubation plus the Dispense and
                    // WaitEjected durations, minus its own DurationExtension. For example, 60 + 10
                    // + 5 with extension 0 gives 75.
                    overLap.Duration = -overLap.DurationExtension + incubationTime + waitEjectedBlock.Duration + pro2Block.Duration;
                }
            }
        }

        /// <summary>
        /// Sets the SetBusyState duration to the analysis time plus whichever of the Dispense and
        /// Eject durations exist, minus its DurationExtension. For example, Dispense 10, analysis
        /// 300, Eject 5 and extension 2 give 313.
        /// </summary>
        private void CoerceAnalysisTime(Job job, int analysisTime)
        {
            ActionBlock setBusyBlock = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusyState);
            ActionBlock sampleDispenseBlock = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.Dispense);
            ActionBlock sampleEjectBlock = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.Eject);

            if (setBusyBlock != null)
            {
                if (sampleDispenseBlock != null)
                {
                    if (sampleEjectBlock != null)
                    {
                        setBusyBlock.Duration = -setBusyBlock.DurationExtension + sampleDispenseBlock.Duration + analysisTime + sampleEjectBlock.Duration;
                    }
                    else
                    {
                        setBusyBlock.Duration = -setBusyBlock.DurationExtension + sampleDispenseBlock.Duration + analysisTime;
                    }
                }
                else
                {
                    setBusyBlock.Duration = -setBusyBlock.DurationExtension + analysisTime;
                }
            }

            var batchSampleCount = job.AssociatedSample.Batch.Samples.Count();
            var isMasterAppendItem = job.AssociatedSample.Batch.Samples.LastOrDefault() == job.AssociatedSample;
            // WaitForReady is set when the analysis time is zero in a non-empty batch, or when
            // this job's sample is not the last sample of its batch. Otherwise the flag is left as
            // it was.
            if ((analysisTime == 0 && batchSampleCount >= 1) || !isMasterAppendItem)
            {
                SetBusyActionBlock setbusyBlock = setBusyBlock as SetBusyActionBlock;
                if (setbusyBlock != null)
                {
                    setbusyBlock.WaitForReady = true;
                }
            }
        }
    }
}
