using System;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// EventArgs for <see cref="IScheduleExecutor.ActionBlockStateChanged"/> OR <see cref="IScheduleExecutor.ActionBlockExecuted"/>.
    /// </summary>
    public class ActionBlockStatusEventArgs : EventArgs
    {
        /// <summary>
        /// The time stamp is passed in rather than taken here, so it marks when the caller saw the
        /// change. Both properties have public setters, so any handler holding this instance can
        /// change them.
        /// </summary>
        public ActionBlockStatusEventArgs(ActionBlock actionBlock, DateTime timeStamp)
        {
            ActionBlock = actionBlock;
            TimeStamp = timeStamp;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        /// <value>The time stamp.</value>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Gets or sets the action block.
        /// </summary>
        /// <value>The action block.</value>
        public ActionBlock ActionBlock { get; set; }
        #endregion
    }
}
