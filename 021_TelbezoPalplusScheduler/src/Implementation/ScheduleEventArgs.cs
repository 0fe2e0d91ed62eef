/*
 * Event data for a schedule runtime event, carrying the event kind, the ID of the action block it
 * concerns and when it happened. Unlike the other event arguments here, its properties stay
 * settable after construction.
 */
using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    public class ScheduleEventArgs : EventArgs
    {
        public ScheduleEventArgs(ScheduleRuntimeEvent runtimeEvent, int actionblockId, DateTime timestamp)
        {
            this.TimeStamp = timestamp;
            this.Event = runtimeEvent;
            this.ActionBlockId = actionblockId;
        }

        public int ActionBlockId { get; set; }
        public ScheduleRuntimeEvent Event { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
