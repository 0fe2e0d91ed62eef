/*
 * Keeps a list of free time slices for each position of a resource, each starting as one slice
 * that begins at 0 with duration Int32.MaxValue. AllocateTimeSlot carves a requested slice out of
 * the first position whose free slice contains it, by trimming or splitting that slice.
 * DeallocateTimeSlot gives a slice back to a named position and merges free slices that touch.
 * FindNextFreeTimeSlot moves a slice's start later when no position can hold it. The public
 * operations all lock one static object shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NLog;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    public sealed class ResourceTimeSlots : ICloneable
    {
        /// <summary>
        /// Static, so all instances across all resources wait on the same lock.
        /// </summary>
        private static readonly object syncObject = new object();

        /// <summary>
        /// One TimeSlices list of free intervals per position, where the list index is the position
        /// index.
        /// </summary>
        private List<TimeSlices> timeSlices;

        /// <summary>
        /// Number of available time slots.
        /// </summary>
        private int timeSlicesCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceTimeSlots"/> class.
        /// </summary>
        /// <param name="count">The available positions count.</param>
        public ResourceTimeSlots(int count)
        {
            // Length returns this count, and Reset and the index check in DeallocateTimeSlot both
            // use it.
            timeSlicesCount = count;

            Initialize(count);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceTimeSlots"/> class.
        /// </summary>
        private ResourceTimeSlots()
          : this(0)
        {
        }

        /// <summary>
        /// Initializes the time slices.
        /// </summary>
        private void Initialize(int count)
        {
            timeSlices = new List<TimeSlices>();

            for (int i = 0; i < count; i++)
            {
                // Each position starts fully free: one slice beginning at 0 with duration
                // Int32.MaxValue.
                var list = new TimeSlices(new List<TimeSlice> { new TimeSlice(0, Int32.MaxValue) });
                timeSlices.Add(list);
            }
        }

        /// <summary>
        /// Try to allocate given <see cref="TimeSlice"/>.
        /// </summary>
        /// <param name="timeslice"><see cref="TimeSlice"/> be allocated.</param>
        /// <returns>Position if successful, otherwise -1.</returns>
        public int AllocateTimeSlot(TimeSlice timeslice)
        {
            int position = -1;

            lock (syncObject)
            {
                // Positions are tried in order and the first one that fits wins, so lower
                // positions fill first. -1 means no position had a free slice containing the
                // request.
                foreach (TimeSlices ts in timeSlices)
                {
                    position = FitTimeSlice(ts, timeslice);
                    if (position >= 0)
                    {
                        return position;
                    }
                }
            }

            return position;
        }
        /// <summary>
        /// Releases the allocation for given time slot.
        /// </summary>
        /// <param name="timeSlice">Time slot which should be released.</param>
        /// <param name="resourceIndex">Index of resource.</param>
        public void DeallocateTimeSlot(TimeSlice timeSlice, int resourceIndex)
        {
            lock (syncObject)
            {
                // An index outside 0 to Length-1 is ignored and nothing changes.
                if (resourceIndex >= 0 && resourceIndex < Length)
                {
                    var deallocatedList = timeSlices[resourceIndex];
                    foreach (TimeSlice availableTimeSlice in deallocatedList)
                    {
                        // A free slice that starts after the released slice ends means the
                        // released slice belongs in front of it. Example: previous free [0-10],
                        // this free [50-80] and a released [20-30] meet 10<20 and 50>30, so
                        // [20-30] is inserted before [50-80].
                        if (availableTimeSlice.StartTime > timeSlice.EndTime)
                        {
                            int index = deallocatedList.IndexOf(availableTimeSlice);
                            if (index > 0)
                            {
                                var availableSliceBefore = deallocatedList[index - 1];
                                if (availableSliceBefore.EndTime == timeSlice.StartTime)
                                {
                                    // The released slice begins exactly where the previous free
                                    // slice ends, so that slice grows. Example: previous [0-20]
                                    // plus a released [20-30] gives [0-30].
                                    availableSliceBefore.Duration += timeSlice.Duration;
                                }
                                else if (availableSliceBefore.EndTime < timeSlice.StartTime
                                    && availableTimeSlice.StartTime > timeSlice.EndTime)
                                {
                                    deallocatedList.Insert(index, timeSlice);
                                }
                            }
                            else
                            {
                                // No earlier free slice exists, so the released slice becomes the
                                // first entry.
                                deallocatedList.Insert(0, timeSlice);
                            }
                        }
                        else if (availableTimeSlice.StartTime == timeSlice.EndTime)
                        {
                            // The released slice ends where this free slice starts, so this slice
                            // extends backwards. Example: free [30-80] plus a released [20-30]
                            // gives [20-80].
                            availableTimeSlice.StartTime = timeSlice.StartTime;
                            availableTimeSlice.Duration += timeSlice.Duration;
                        }
                        else if (availableTimeSlice.StartTime < timeSlice.EndTime
                          && availableTimeSlice.StartTime >= timeSlice.StartTime)
                        {
                            // This free slice starts inside the released span, so its start is
                            // pulled back to the released start and the gap is added to its
                            // duration. Example: free [25-80] plus a released [20-30] gives
                            // [20-80].
                            availableTimeSlice.Duration += availableTimeSlice.StartTime -
                              timeSlice.StartTime;
                            availableTimeSlice.StartTime = timeSlice.StartTime;
                        }
                        else
                        {
                            // Free slices that start before the released slice are passed over.
                            continue;
                        }
                        // After any change, merging joins free slices that now touch, and the
                        // return stops the enumeration before the changed list is read again.
                        MergeTimeSlices(deallocatedList);
                        return;
                    }
                }
            }
        }

        public int FindNextFreeTimeSlot(ref TimeSlice timeSlice)
        {
            // Returns the first position with a free slice containing timeSlice, without
            // allocating anything. Otherwise it moves timeSlice later through
            // ShiftToNextFreeTimeSlot and returns that position.
            int position = -1;

            lock (syncObject)
            {
                for (int i = 0; i < Length; i++)
                {
                    var availableTimeSlice = timeSlices[i];
                    foreach (TimeSlice slice in availableTimeSlice)
                    {
                        if (slice.Contains(timeSlice))
                        {
                            position = i;
                            return position;
                        }
                    }
                }
                if (position == -1)
                {
                    position = ShiftToNextFreeTimeSlot(ref timeSlice);
                }
            }
            return position;
        }

        private int FitTimeSlice(TimeSlices list, TimeSlice timeslice)
        {
            int position = -1;

            TimeSlice removeTimeSlice = null;

            foreach (TimeSlice slice in list)
            {
                // Three cases for a free slice that contains the request: the same start trims the
                // front, the same end trims the back, and anything else splits the slice in two.
                // Example: free [0-100] with a request for [20-30] leaves [0-20] and inserts
                // [30-100] after it.
                if (slice.Contains(timeslice))
                {
                    int actualStartTime = slice.StartTime;
                    int actualDuration = slice.Duration;
                    if (slice.StartTime == timeslice.StartTime)
                    {
                        slice.StartTime = timeslice.EndTime;
                        slice.Duration = slice.Duration - timeslice.Duration;
                    }
                    else if (slice.EndTime == timeslice.EndTime)
                    {
                        slice.Duration = slice.Duration - timeslice.Duration;
                    }
                    else
                    {
                        slice.Duration = timeslice.StartTime - slice.StartTime;
                        list.Insert(list.IndexOf(slice) + 1,
                          new TimeSlice(timeslice.EndTime,
                          (actualStartTime + actualDuration) -
                          timeslice.EndTime));
                    }
                    // A free slice reduced to zero length, as when the request matches it exactly,
                    // is removed only after the loop has broken out.
                    if (slice.Duration == 0)
                    {
                        removeTimeSlice = slice;
                    }

                    // The position is the list's index in timeSlices.
                    position = timeSlices.IndexOf(list);

                    break;
                }
            }

            if (removeTimeSlice != null)
            {
                list.Remove(removeTimeSlice);
            }

            return position;
        }

        private int ShiftToNextFreeTimeSlot(ref TimeSlice timeSlice)
        {
            // Picks from free slices that start at or after the request's start and are long
            // enough, then moves the request's start by the chosen gap. Example: a request
            // starting at 10 with duration 5 and free slices [0-8] and [20-40] gives a shift of 10
            // and a new start of 20.
            int position = -1;
            int minShiftValue = Int32.MaxValue;
            for (int i = 0; i < Length; i++)
            {
                foreach (TimeSlice slice in timeSlices[i])
                {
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

        private static void MergeTimeSlices(TimeSlices timeSlices)
        {
            // Zero or one slice needs no merging. Sort uses TimeSlice's own ordering.
            if (timeSlices.Count <= 1)
                return;

            timeSlices.Sort();

            var slicesToRemove = new List<TimeSlice>();
            TimeSlice mergeBaseSlice = timeSlices[0];
            for (int i = 1; i < timeSlices.Count; i++)
            {
                TimeSlice slice = timeSlices[i];
                // When the earlier slice ends at or after the later one's start and before its
                // end, the later slice takes the earlier start and adds the earlier duration, and
                // the earlier slice is queued for removal. Example: [0-20] and [20-30] become
                // [0-30].
                if ((mergeBaseSlice.EndTime >= slice.StartTime) && (mergeBaseSlice.EndTime < slice.EndTime))
                {
                    slice.StartTime = mergeBaseSlice.StartTime;
                    slice.Duration += mergeBaseSlice.Duration;
                    slicesToRemove.Add(mergeBaseSlice);
                }

                mergeBaseSlice = slice;
            }
            foreach (var timeSlice in slicesToRemove)
            {
                timeSlices.Remove(timeSlice);
            }
        }

        /// <summary>
        /// Gets the time slices per position.
        /// </summary>
        /// <value>The time slices.</value>
        public ReadOnlyCollection<TimeSlices> TimeSlices
        {
            get
            {
                // Callers get a read-only wrapper around the outer list, but the TimeSlices lists
                // inside it are the live ones.
                return timeSlices.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the length.
        /// </summary>
        /// <value>The length.</value>
        public int Length
        {
            get { return timeSlicesCount; }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            lock (syncObject)
            {
                // Rebuilds Length fully free positions, dropping every allocation.
                timeSlices.Clear();
                Initialize(Length);
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // Starts from an instance with zero positions and adds a clone of each position's
            // list, so its Length ends up equal to the source's.
            var cloned = new ResourceTimeSlots();
            lock (syncObject)
            {
                foreach (TimeSlices slices in timeSlices)
                {
                    cloned.Add((TimeSlices)slices.Clone());
                }
            }
            return cloned;
        }

        /// <summary>
        /// Keeps timeSlicesCount in step with the list. Taking the lock again inside Clone is
        /// allowed because Monitor locks are reentrant.
        /// </summary>
        private void Add(TimeSlices timeslices)
        {
            lock (syncObject)
            {
                timeSlices.Add(timeslices);
                timeSlicesCount++;
            }
        }
        #endregion
    }
}
