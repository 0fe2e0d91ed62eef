using System.Collections.Generic;

namespace Telbezo.Palplus.Base.Performance
{
    /// <summary>
    /// Implement this interface to provide performance data to include in the stream captured by the PerformanceManager.
    /// </summary>
    public interface IPerformanceDataProvider
    {
        /// <summary>
        /// Gets the name, used to find as an Id in the PerformanceData collection
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the list of readings of the counter, with a Time and Value.
        /// </summary>
        /// <value>The performance counters.</value>
        IEnumerable<PerformanceCounter> PerformanceCounters { get; }

        /// <summary>
        /// Collect the readings for the PerformanceManager to stream
        /// </summary>
        /// <param name="readings">The PerformanceData collection to sstore the readings in</param>
        /// <param name="category">Category to collect the readings for.</param>
        void CollectPerformanceData(PerformanceData readings, PerformanceCounterCategory category);

        /// <summary>
        /// Resets the provider to start monitoring from zero. Optional.
        /// </summary>
        void Reset();
    }
}
