namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The signal event equality comparer.
    /// </summary>
    public class SignalEventEqualityComparer : IEqualityComparer<SignalEvent>
    {
        #region IEqualityComparer<SignalEvent> Members

        /// <summary>
        /// Equals the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns><c>true</c> if both events have the same object id and the same timestamp to the second; otherwise <c>false</c>.</returns>
        public bool Equals(SignalEvent x, SignalEvent y)
        {
            // Two events match when they share an object id and fall in the same whole second;
            // fractions are ignored, so 10:00:05.100 and 10:00:05.900 are equal. DateTimeKind is
            // not compared.
            return x.ObjectId.Equals(y.ObjectId) && x.Timestamp.Second == y.Timestamp.Second && x.Timestamp.Minute == y.Timestamp.Minute && x.Timestamp.Hour == y.Timestamp.Hour && DateTime.Equals(x.Timestamp.Date, y.Timestamp.Date);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>The hash code of the event.</returns>
        public int GetHashCode(SignalEvent obj)
        {
            // Dividing ticks by TicksPerSecond drops the fraction of a second, matching Equals, so
            // events that are equal always get the same hash.
            return obj.ObjectId.GetHashCode() ^ (obj.Timestamp.Ticks / TimeSpan.TicksPerSecond).GetHashCode();
        }

        #endregion
    }
}
