/*
 * Carries one SignalEvent to subscribers of the collector's notification event.
 */
using System;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    public class SignalEventArgs : EventArgs
    {
        public SignalEvent SignalEvent { get; set; }
    }
}
