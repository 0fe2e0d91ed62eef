using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base.Performance
{
    /// <summary>
    /// Contains all performance readings.
    /// </summary>
    public class PerformanceData
    {
        private readonly List<PerformanceReading> readings = new List<PerformanceReading>();

        /// <summary>
        /// Gets the first reading of a specified counter.
        /// </summary>
        /// <param name="counterName">Name of counter.</param>
        /// <returns></returns>
        public PerformanceReading this[string counterName]
        {
            // When no reading matches, the default struct is returned, with a null
            // PerformanceCounter and Value.
            get { return readings.FirstOrDefault(candidate => candidate.PerformanceCounter.Name == counterName); }
        }

        /// <summary>
        /// Gets all readings.
        /// </summary>
        public IEnumerable<PerformanceReading> Readings
        {
            get { return readings; }
        }

        /// <summary>
        /// Adds a reading.
        /// </summary>
        /// <param name="reading">Performance reading to add.</param>
        public void AddReading(PerformanceReading reading)
        {
            // Default or counterless readings are dropped, so every stored reading has a counter
            // and the indexer's lookup is safe.
            if (reading.PerformanceCounter != null)
            {                
                readings.Add(reading);
            }
        }
    }
}
