/*
 * Extension methods that fit a job's action blocks into their resources' free time.
 * CheckOverlapping works on cloned free-slice lists for each resource, computes how far the job
 * must move later for every block to fit, and pushes Job.StartTime forward until no shift remains
 * or more than 100 rounds have run. AllocateResources and DeallocateResources hand the work to
 * each block, and GetResources lists the distinct resources the blocks use.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.Exceptions;
using NLog;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    public static class OverlappingMethods
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.TimingInformation");

        #region Extensions for Job

        /// <summary>
        /// Checks for restricting resources.
        /// </summary>
        /// <param name="job">The job which is relevant.</param>
        public static void CheckOverlapping(this Job job)
        {
            // Each round re-evaluates at the new start, and a round with shift 0 ends the loop.
            // Example: shifts of 5 and then 0 move the job by 5 seconds and stop after two rounds.
            int loopCount = 0;
            int shift;
            do
            {
                shift = CalculateShift(job);
                if (shift > 0)
                {
                    job.StartTime += shift;
                }
                loopCount++;
                // After more than 100 rounds, every block and its resource are dumped to the log
                // and PalIllegalStateException is thrown. The shifts already added to StartTime
                // stay in place.
                if (loopCount > 100)
                {
                    string errorMessage = string.Format("Loop count exceeds maximum of 100.");
                    logger.Error(errorMessage);
                    foreach (var actionBlock in job.ActionBlocks)
                    {
                        actionBlock.Dump();
                        actionBlock.AssignedResource.Dump();
                    }

                    throw new PalIllegalStateException(errorMessage);
                }
            }
            while (shift > 0);
        }

        /// <summary>
        /// Allocates used resources of a <see cref="ActionBlock"/> in given <see cref="Job"/>.
        /// </summary>
        /// <param name="job"><see cref="Job"/></param>
        public static void AllocateResources(this Job job)
        {
            foreach (ActionBlock actionBlock in job.ActionBlocks)
            {
                actionBlock.AllocateResource();
            }
        }

        /// <summary>
        /// Deallocates the resources used by given <see cref="Job"/>.
        /// </summary>
        /// <param name="job">The <see cref="Job"/>.</param>
        public static void DeallocateResources(this Job job)
        {
            foreach (ActionBlock actionBlock in job.ActionBlocks)
            {
                actionBlock.DeallocateResource();
            }
        }

        /// <summary>
        /// Gets the resources used by given <see cref="Job"/>.
        /// </summary>
        /// <param name="job">The <see cref="Job"/>.</param>
        /// <returns>A list of resources.</returns>
        public static List<Resource> GetResources(this Job job)
        {
            var resources = new List<Resource>();
            foreach (var actionBlock in job.ActionBlocks)
            {
                // Blocks without a resource are skipped, and a resource already in the list is not
                // added again.
                if (actionBlock.AssignedResource != null && !resources.Contains(actionBlock.AssignedResource))
                {
                    resources.Add(actionBlock.AssignedResource);
                }
            }
            return resources;
        }

        /// <summary>
        ///  Calculates the shift.
        /// </summary>
        /// <param name="job">The <see cref="Job"/> to calculate the shift for.</param>
        /// <returns>A shift if resources are restricting each other.</returns>
        private static int CalculateShift(Job job)
        {
            var maxShiftValue = 0;

            var resources = job.GetResources();

            // Each position's TimeSlices is cloned into a scratch array, and the block placement
            // below changes these scratch arrays.
            var temporaryResourceDictionary = new Dictionary<Resource, TimeSlices[]>();
            foreach (Resource resource in resources)
            {
                int index = 0;
                var temporaryTimeSlices = new TimeSlices[resource.AvailableTimeSlots.Length];
                foreach (var originalTimeSlices in resource.AvailableTimeSlots.TimeSlices)
                {
                    temporaryTimeSlices[index] = (TimeSlices)originalTimeSlices.Clone();
                    index += 1;
                }
                temporaryResourceDictionary.Add(resource, temporaryTimeSlices);
            }

            foreach (ActionBlock actionBlock in job.ActionBlocks)
            {
                // Blocks are placed in list order, and each placed slice uses up free time in the
                // scratch copy, so later blocks on the same resource see the earlier ones. The
                // slice uses absolute time: job start plus block offset.
                TimeSlice actionBlockTimeSlice = new TimeSlice(job.StartTime + actionBlock.StartTime, actionBlock.Duration);

                // Every block needs an AssignedResource, because the lookup only finds keys that
                // came from GetResources.
                var temporaryTimeSlices = temporaryResourceDictionary[actionBlock.AssignedResource];

                actionBlock.AssignedResourceIndex =
                  FindNextFreeTimeSlot(ref temporaryTimeSlices, ref actionBlockTimeSlice);
                // -1 means no position could take the block even after shifting. The resource is
                // dumped, and the error is logged and thrown.
                if (actionBlock.AssignedResourceIndex == -1)
                {
                    string errorMessage = string.Format("Illegal resource index -1 for resource '{0}'", actionBlock.AssignedResourceType);
                    logger.Error(errorMessage);
                    actionBlock.AssignedResource.Dump();
                    throw new PalIllegalStateException(errorMessage);
                }

                // How far this block had to move. Example: job start 100, block offset 10 and a
                // slice moved to 118 give 8. The largest value over all blocks becomes the job's
                // shift.
                int calculatedShiftValue = (actionBlockTimeSlice.StartTime - job.StartTime - actionBlock.StartTime);

                maxShiftValue = calculatedShiftValue > maxShiftValue
                                  ? calculatedShiftValue
                                  : maxShiftValue;
            }
            return maxShiftValue;
        }

        private static int FindNextFreeTimeSlot(ref TimeSlices[] availableTimeSlices, ref TimeSlice timeSlice)
        {
            int position = -1;
            for (int i = 0; i < availableTimeSlices.Length; i++)
            {
                var availableTimeSlice = availableTimeSlices[i];
                // The first position with a free slice containing the request wins. That slice is
                // trimmed or split as in ResourceTimeSlots.FitTimeSlice, but a zero-length
                // remainder stays in the list.
                foreach (TimeSlice slice in availableTimeSlice)
                {
                    if (slice.Contains(timeSlice))
                    {
                        int actualStartTime = slice.StartTime;
                        int actualDuration = slice.Duration;

                        if (slice.StartTime == timeSlice.StartTime)
                        {
                            slice.StartTime = timeSlice.EndTime;
                            slice.Duration = slice.Duration - timeSlice.Duration;
                        }
                        else if (slice.EndTime == timeSlice.EndTime)
                        {
                            slice.Duration = slice.Duration - timeSlice.Duration;
                        }
                        else
                        {
                            slice.Duration = timeSlice.StartTime - slice.StartTime;
                            availableTimeSlices[i].Insert(availableTimeSlices[i].IndexOf(slice) + 1,
                              new TimeSlice(timeSlice.EndTime, actualStartTime + actualDuration - timeSlice.EndTime));
                        }

                        position = i;

                        return position;
                    }
                }
            }

            if (position == -1)
            {
                // The slice is moved only when no free slice contains it. The moved slice is
                // returned without being carved out of the free list.
                position = ShiftToNextFreeTimeSlot(ref availableTimeSlices, ref timeSlice);
            }

            return position;
        }

        private static int ShiftToNextFreeTimeSlot(ref TimeSlices[] availableTimeSlices, ref TimeSlice timeSlice)
        {
            int position = -1;
            int minShiftValue = Int32.MaxValue;
            for (int i = 0; i < availableTimeSlices.Length; i++)
            {
                foreach (TimeSlice slice in availableTimeSlices[i])
                {
                    // Considers free slices that start at or after the request and are at least as
                    // long. Example: a request starting at 10 with duration 5, against free slices
                    // [0-8] and [20-40], moves to start 20.
                    if (slice.StartTime >= timeSlice.StartTime && slice.Duration >= timeSlice.Duration)
                    {
                        int shiftValue = slice.StartTime - timeSlice.StartTime;
                        if (shiftValue <= minShiftValue)
                        {
                            minShiftValue = shiftValue;
                            position = i;
                            break;
                        }
                    }
                }
            }
            timeSlice.StartTime += minShiftValue;

            return position;
        }
        #endregion
    }
}
