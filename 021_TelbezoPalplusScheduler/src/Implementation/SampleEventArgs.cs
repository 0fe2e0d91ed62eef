/*
 * Event data carrying the sample an event refers to, set once in the constructor and read-only
 * afterwards.
 */
using System;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    public class SampleEventArgs : EventArgs
    {
        public SampleEventArgs(ISample sample)
        {
            this.Sample = sample;   
        }

        public ISample Sample {get; private set;}
    }
}
