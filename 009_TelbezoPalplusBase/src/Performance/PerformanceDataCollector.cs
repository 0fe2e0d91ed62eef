using System.Collections.Generic;

namespace Telbezo.Palplus.Base.Performance
{
    /// <summary>
    /// Singleton class that provides ability to read all registered performance readings.
    /// </summary>
    public class PerformanceDataCollector
    {
        private static readonly PerformanceDataCollector instance = new PerformanceDataCollector();

        /// <summary>
        /// Singleton instance
        /// </summary>
        public static PerformanceDataCollector Instance
        {
            get { return instance; }
        }

        private readonly List<IPerformanceDataProvider> providers = new List<IPerformanceDataProvider>();

        private PerformanceDataCollector() {}

        /// <summary>
        /// Regiters a <see cref="IPerformanceDataProvider"/>.
        /// </summary>
        /// <param name="provider"><see cref="IPerformanceDataProvider"/> to register.</param>
        public void AddPerformanceProvider(IPerformanceDataProvider provider)
        {
            // Duplicates are ignored, so each provider is queried once per read.
            if (!providers.Contains(provider))
                providers.Add(provider);
        }

        /// <summary>
        /// Removes a <see cref="IPerformanceDataProvider"/>.
        /// </summary>
        /// <param name="provider"><see cref="IPerformanceDataProvider"/> to the unregister.</param>
        public void RemovePerformanceProvider(IPerformanceDataProvider provider)
        {
            providers.Remove(provider);
        }

        /// <summary>
        /// Gets all available <see cref="PerformanceCounter"/>s.
        /// </summary>
        public IEnumerable<PerformanceCounter> PerformanceCounters
        {
            get
            {
                // Lazy: the providers are enumerated when the caller iterates, so registering or
                // removing a provider during that iteration makes the list enumeration throw.
                foreach (IPerformanceDataProvider provider in providers)
                {
                    foreach (PerformanceCounter counter in provider.PerformanceCounters)
                    {
                        yield return counter;
                    }
                }
            }
        }

        /// <summary>
        /// Reads performance data collected from all registered <see cref="IPerformanceDataProvider"/>.
        /// </summary>
        /// <param name="category">The performance category to read.</param>
        public PerformanceData ReadPerformanceData(PerformanceCounterCategory category)
        {
            PerformanceData performanceData = new PerformanceData();
            foreach (IPerformanceDataProvider provider in providers)
            {
                // Each provider adds its readings to the shared object in registration order.
                provider.CollectPerformanceData(performanceData, category);
            }
            return performanceData;
        }

        /// <summary>
        /// Resets all performance data providers.
        /// </summary>
        public void Reset()
        {
            foreach (IPerformanceDataProvider provider in providers)
            {
                provider.Reset();
            }
        }
    }
}
