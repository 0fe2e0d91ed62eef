using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Calculate Statistics for PerformancePoints
    /// </summary>
    public class PerformanceStatistics
    {
        private readonly List<TimeSpan> values = new List<TimeSpan>();

        /// <summary>
        /// Initializes </summary>
        /// <param name="values">Values to calculate.</param>
        /// <exception cref="ArgumentNullException"><paramref name="values"/> is <see langword="null"/>.</exception>
        public PerformanceStatistics(IEnumerable<TimeSpan> values)
        {
            if (values == null)
                throw new ArgumentNullException("values");

            this.values.AddRange(values);
        }

        /// <summary>
        /// Returns median.
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetMedian()
        {
            // An empty list reaches sorted[0] or sorted[-1] below and throws ArgumentOutOfRangeException.
            if (values.Count == 1)
            {
                return values[0];
            }

            List<TimeSpan> sorted = new List<TimeSpan>(values);
            sorted.Sort();

            if (values.Count % 2 == 0)
            {
                TimeSpan lowerMiddle = sorted[(sorted.Count / 2) - 1];
                TimeSpan upperMiddle = sorted[sorted.Count / 2];
                // For an even count, the middle two are averaged, for example 2 and 4 ticks give
                // 3.
                return new TimeSpan((lowerMiddle.Ticks + upperMiddle.Ticks) / 2);
            }
            return sorted[sorted.Count / 2];
        }

        /// <summary>
        /// Returns average.
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetAverage()
        {
            if (values.Count == 1)
            {
                return values[0];
            }

            double averageUsingTicks = GetAverageTicks();
            return new TimeSpan((long)Math.Round(averageUsingTicks));
        }

        /// <summary>
        /// Returns average in ticks.
        /// </summary>
        public double GetAverageTicks()
        {
            if (values.Count == 1)
            {
                return values[0].Ticks;
            }

            TimeSpan sum = TimeSpan.Zero;

            foreach (TimeSpan i in values)
            {
                sum += i;
            }
            // With no values this divides zero by zero and returns NaN.
            double average = (double)sum.Ticks / values.Count;
            return average;
        }

        /// <summary>
        /// Returns standard deviation.
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetStandardDeviation()
        {
            return new TimeSpan((long)Math.Round(GetStandardDeviationTicks()));
        }

        /// <summary>
        /// Standard Deviation in ticks
        /// </summary>
        public double GetStandardDeviationTicks()
        {
            if (values.Count == 1)
            {
                return 0;
            }
            double avg = GetAverageTicks();

            double sum = 0;
            double deviation;

            foreach (TimeSpan i in values)
            {
                deviation = i.Ticks - avg;
                deviation = deviation * deviation;
                sum += deviation;
            }

            // Sample deviation divides by n-1, for example ticks 2 and 4 give sqrt(2/1) ≈ 1.41. A
            // single value returns 0 above to avoid dividing by zero.
            return Math.Sqrt(sum / (values.Count - 1));
        }

        /// <summary>
        /// Returns Maximum.
        /// </summary>
        /// <returns></returns> 
        /// <exception cref="InvalidOperationException">The source sequence contains no elements.</exception>
        public TimeSpan GetMaximum()
        {
            return values.Max();
        }

        /// <summary>
        /// Returns Minimum.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException">The source sequence contains no elements.</exception>
        public TimeSpan GetMinimum()
        {
            return values.Min();
        }
    }
}
