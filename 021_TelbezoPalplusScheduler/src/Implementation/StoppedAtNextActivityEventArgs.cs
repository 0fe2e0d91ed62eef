/*
 * Immutable event data naming the client and sample together with the next activity and its source
 * bounds. The constructor rejects any missing value, so handlers can use every property without
 * null checks.
 */
using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    public class StoppedAtNextActivityEventArgs : EventArgs
    {
        private readonly string clientId;
        private readonly string sampleId;
        private readonly IActivityData nextActivity;
        private readonly ISourceBounds nextActivityBounds;

        public StoppedAtNextActivityEventArgs(string clientId, string sampleId, IActivityData nextActivity, ISourceBounds nextActivityBounds)
        {
            // Empty strings are rejected along with null and reported as ArgumentException naming
            // the parameter, while the two objects get ArgumentNullException.
            if (String.IsNullOrEmpty(clientId))
            {
                throw new ArgumentException("is null or empty", "clientId");
            }

            if (String.IsNullOrEmpty(sampleId))
            {
                throw new ArgumentException("is null or empty", "sampleId");
            }

            if (nextActivity == null)
            {
                throw new ArgumentNullException("nextActivity");
            }

            if (nextActivityBounds == null)
            {
                throw new ArgumentNullException("nextActivityBounds");
            }
           
            this.clientId = clientId;
            this.sampleId = sampleId;
            this.nextActivity = nextActivity;
            this.nextActivityBounds = nextActivityBounds;
        }

        public string ClientId
        {
            get { return clientId; }
        }

        public string SampleId
        {
            get { return sampleId; }
        }

        public IActivityData NextActivity
        {
            get { return nextActivity; }
        }

        public ISourceBounds NextActivityBounds
        {
            get { return nextActivityBounds; }
        }
    }
}
