/*
 * Immutable event data describing a sample's move to a new state, identified by client ID and
 * sample ID and stamped with the time of the change. An invalid reason is stored for every state
 * but exposed only when the new state is Invalid.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    public class SampleStateChangedEventArgs : EventArgs
    {
        private readonly string clientId;
        private readonly string sampleId;
        private readonly SampleState newState;
        private readonly string invalidReason;
        private readonly DateTime timestamp;
        
        public SampleStateChangedEventArgs(string clientId, string sampleId, SampleState newState, string invalidReason, DateTime timestamp)
        {
            this.clientId = clientId;
            this.sampleId = sampleId;
            this.newState = newState;
            this.invalidReason = invalidReason;
            this.timestamp = timestamp;
        }

        public SampleState NewState
        {
            get { return newState; }
        }

        public string SampleId
        {
            get { return sampleId; }
        }

        public string ClientId
        {
            get { return clientId; }
        }

        public string InvalidReason
        {
            get
            {
                // For any other state the getter returns an empty string, even if a reason was
                // passed in.
                if (newState != SampleState.Invalid)
                {
                    return string.Empty;
                }

                return invalidReason;
            }
        }

        public DateTime Timestamp
        {
            get { return timestamp; }
        }

        public override string ToString()
        {
            // Uses the invariant culture so the timestamp text does not depend on the machine's
            // locale; the invalid reason is left out.
            return string.Format(CultureInfo.InvariantCulture, "{0}: CDS ID:{1}, Sample ID:{2}, New State:{3}",
                                 Timestamp, ClientId, SampleId, NewState);
        }
    }
}
