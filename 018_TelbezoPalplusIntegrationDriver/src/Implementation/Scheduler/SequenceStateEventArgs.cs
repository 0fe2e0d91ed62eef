/*
 * Event data carrying a job's info and whether its sequence has terminated.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.PalPlusObjects.Activities;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    public class SequenceStateEventArgs: EventArgs
    {
        /// <summary>
        /// Both values are set only here; the private setters keep them fixed after construction,
        /// and jobInfo is not null-checked.
        /// </summary>
        public SequenceStateEventArgs(Telbezo.Palplus.Integration.Driver.Scheduled.IPalPlusJobInfo jobInfo, Boolean sequenceTerminated)
           
        {
            this.JobInfo = jobInfo;
            this.SequenceTerminated = sequenceTerminated;
        }

        public Boolean SequenceTerminated { get; private set; }
        public Telbezo.Palplus.Integration.Driver.Scheduled.IPalPlusJobInfo JobInfo { get; private set; }
    }
}
