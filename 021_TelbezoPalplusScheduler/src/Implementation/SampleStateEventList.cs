/*
 * Keeps a capped, time-stamped history of sample state changes and answers per-client queries over
 * it. Add stamps each event with the local DateTime.Now. It drops the oldest entry only when the
 * count already exceeds the limit, so up to maxNumberOfStoredEvents + 1 entries are held; with a
 * limit of 3, the fifth Add removes the first. Both queries return a new list in insertion order.
 */
namespace Telbezo.Palplus.Scheduler.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    internal class SampleStateEventList
    {
        #region Fields

        private readonly IList<SampleStateEventItem> events;

        private readonly int maxNumberOfStoredEvents;

        #endregion

        #region Constructors and Destructors

        public SampleStateEventList(int maxNumberOfStoredEvents)
        {
            this.maxNumberOfStoredEvents = maxNumberOfStoredEvents;
            events = new List<SampleStateEventItem>(this.maxNumberOfStoredEvents);
        }

        public IEnumerable<SampleStateChangedEventArgs> AllEvents(string clientId)
        {
            // ClientId is compared by exact, case-sensitive string equality.
            var results = events.Where(p => p.SampleStateEvent.ClientId == clientId);
            IList<SampleStateChangedEventArgs> sampleResults = new List<SampleStateChangedEventArgs>();
            foreach (var e in results)
            {
                sampleResults.Add(e.SampleStateEvent);
            }

            return sampleResults;
        }

        public IEnumerable<SampleStateChangedEventArgs> EventsSince(string clientId, DateTime since)
        {
            // The since bound is inclusive and is compared against the local timestamps that Add
            // records.
            var results = events.Where(p => p.SampleStateEvent.ClientId == clientId && p.Occurence >= since);
            IList<SampleStateChangedEventArgs> sampleResults = new List<SampleStateChangedEventArgs>();
            foreach (var e in results)
            {
                sampleResults.Add(e.SampleStateEvent);
            }

            return sampleResults;
        }

        #endregion

        #region Public Methods and Operators

        public void Add(SampleStateChangedEventArgs sampleStateChangedEvent)
        {
            if (events.Count > maxNumberOfStoredEvents)
            {
                // Index 0 is always the oldest entry, since Add only appends.
                events.RemoveAt(0);
            }

            events.Add(new SampleStateEventItem(DateTime.Now, sampleStateChangedEvent));
        }

        #endregion
    }

    /// <summary>
    /// Pairs an event with the time Add recorded it.
    /// </summary>
    internal class SampleStateEventItem
    {
        #region Constructors and Destructors

        public SampleStateEventItem(DateTime occurence, SampleStateChangedEventArgs sampleStateEvent)
        {
            Occurence = occurence;
            SampleStateEvent = sampleStateEvent;
        }

        #endregion

        #region Public Properties

        public SampleStateChangedEventArgs SampleStateEvent { get; private set; }

        public DateTime Occurence { get; private set; }

        #endregion
    }
}
