/*
 * Models a schedulable device with one or more positions, each of whose free time is tracked by
 * one shared ResourceTimeSlots. Allocation first tries the requested slice; if no position has
 * room, it moves the slice to the next free gap and tries again. Deallocation returns a slice to a
 * given position. A separate lock flag records which action block holds the resource, independent
 * of the time-slot bookkeeping.
 */
using System;
using NLog;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    public class Resource
    {
        public const string DefaultRobotArmName = "RobotArmLeft";
        public const string DefaultIncubatorName = "Agitator1";
        public const string DefaultAnalyzerName = "GC1";

        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.TimingInformation");

        private readonly ResourceTimeSlots availableTimeSlots;
        protected ActionBlock lockingActionBlock;
        protected bool isLocked;

        public Resource(string identifier, ResourceType resourceType)
          :
          this(identifier, resourceType, 1)
        { }

        public Resource(string identifier, ResourceType resourceType, int positionCount)
        {
            Identifier = identifier;
            ResourceType = resourceType;
            PositionCount = positionCount;

            availableTimeSlots = new ResourceTimeSlots(PositionCount);
        }

        public string Identifier { get; private set; }

        public ResourceType ResourceType { get; private set; }

        public int PositionCount { get; private set; }

        /// <summary>
        /// If the first try fails, FindNextFreeTimeSlot moves timeslice.StartTime later through the
        /// ref parameter, so the caller sees the moved slice. The result is the position index, or
        /// -1 if the retry also fails.
        /// </summary>
        public int AllocateResource(ref TimeSlice timeslice)
        {
            int position = -1;
            position = availableTimeSlots.AllocateTimeSlot(timeslice);
            if (position == -1)
            {
                availableTimeSlots.FindNextFreeTimeSlot(ref timeslice);
                position = availableTimeSlots.AllocateTimeSlot(timeslice);
            }
            return position;
        }

        public void DeallocateResource(TimeSlice timeSlice, int resourceIndex)
        {
            availableTimeSlots.DeallocateTimeSlot(timeSlice, resourceIndex);
        }

        /// <summary>
        /// Succeeds only while unlocked. A second Lock returns false and keeps the first block as
        /// the holder, and UnLock clears the holder no matter who calls it.
        /// </summary>
        public virtual bool Lock(ActionBlock actionblock)
        {
            if (!IsLocked)
            {
                isLocked = true;
                lockingActionBlock = actionblock;
                return true;
            }
            return false;
        }

        public virtual void UnLock()
        {
            isLocked = false;
            lockingActionBlock = null;
        }

        public bool IsLocked
        {
            get { return isLocked; }
        }

        public void ClearAllocations()
        {
            availableTimeSlots.Reset();
        }

        internal ResourceTimeSlots AvailableTimeSlots
        {
            get
            {
                return availableTimeSlots;
            }
        }

        /// <summary>
        /// Logs the free slices of each position. An exception while listing them is caught and
        /// logged as a warning instead of propagating.
        /// </summary>
        public void Dump()
        {
            try
            {
                foreach (var timeSlices in availableTimeSlots.TimeSlices)
                {
                    logger.Info(string.Format("Free time slices of resource '{0}':", Identifier));

                    foreach (var timeSlice in timeSlices)
                    {
                        logger.Info(string.Format("[{0} - {1} = {2}]", timeSlice.StartTime, timeSlice.EndTime,
                          timeSlice.Duration));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.WarnException("Unhandled exception occured.", ex);
            }
        }
    }
}
