using System;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// EventArgs for <see cref="IScheduleExecutor.ExecutionCycleEndEventHandler"/>.
    /// </summary>
    public class ScheduleExecutionEventArgs : EventArgs
    {
        #region Constructor
        /// <summary>
        /// Tick is on the same seconds scale as job start times; TimeStamp is the wall-clock time
        /// given by the caller.
        /// </summary>
        public ScheduleExecutionEventArgs(int tick, DateTime timestamp)
        {
            Tick = tick;
            TimeStamp = timestamp;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the tick.
        /// </summary>
        /// <value>The tick.</value>
        public int Tick { get; private set; }

        /// <summary>
        /// Gets the time stamp.
        /// </summary>
        /// <value>The time stamp.</value>
        public DateTime TimeStamp { get; private set; }
        #endregion
    }
}
