using System;
using System.Text;

namespace Telbezo.Palplus.Base.Performance
{
    /// <summary>
    /// Describes a performance value of a performance counter.
    /// </summary>
    public struct PerformanceReading
    {
        private readonly PerformanceCounter counter;
        private readonly DateTime timestamp;
        private readonly object value;
        private readonly object total;

        /// <summary>
        /// Initializes a new instance of the <see cref="PerformanceReading"/> class.
        /// </summary>
        /// <param name="counter">Reading of <see cref="counter"/></param>
        /// <param name="timestamp">Timestamp of reading.</param>
        /// <param name="value">Value of reading.</param>
        /// <param name="total">Total of reading.</param>
        internal PerformanceReading(PerformanceCounter counter, DateTime timestamp, object value, object total)
        {
            this.counter = counter;
            this.timestamp = timestamp;
            this.value = value;
            this.total = total;
        }

        /// <summary>
        /// <see cref="Performance.PerformanceCounter"/> of reading.
        /// </summary>
        public PerformanceCounter PerformanceCounter
        {
            get { return counter; }
        }

        /// <summary>
        /// Timestamp of reading.
        /// </summary>
        public DateTime Timestamp
        {
            get { return timestamp; }
        }

        /// <summary>
        /// Value of reading.
        /// </summary>
        public object Value
        {
            get { return value; }
        }

        /// <summary>
        /// Total of reading.
        /// </summary>
        public object Total
        {
            get { return total; }
        }

        /// <summary>
        /// True if reading has a total, else false.
        /// </summary>
        public bool HasTotal
        {
            // The double and long overloads without a total pass null, which makes this false.
            get { return !ReferenceEquals(null, total); }
        }

        /// <summary>
        /// String representation of reading value.
        /// </summary>
        public string ValueAsString
        {
            // The culture is passed as a format argument, not as a provider, so the number is
            // formatted with the current thread culture.
            get { return string.Format(counter.FormatString, Convert.ToDouble(value), AppEnvironment.CurrentUICulture); }
        }

        /// <summary>
        /// String representation of reading total.
        /// </summary>
        public string TotalAsString
        {
            get { return total != null ? string.Format(counter.FormatString, Convert.ToDouble(total), AppEnvironment.CurrentUICulture) : null; }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.Append(counter.Name);
            result.Append(": ");
            result.Append(ValueAsString);
            if (total != null)
            {
                result.Append(" / ");
                result.Append(TotalAsString);
            }
            return result.ToString();
        }
    }
}
