using System;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>A feature the user has been told about, and when the message was last seen.</summary>
    public class SAADiscoverabilityMessage
    {
        public int UndiscoveredFeature { get; set; }

        public DateTime LastSeenDate { get; set; }
    }
}
