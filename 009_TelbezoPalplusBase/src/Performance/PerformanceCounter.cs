using System;

namespace Telbezo.Palplus.Base.Performance
{
    /// <summary>
    /// Describes a performance counter.
    /// </summary>
    public class PerformanceCounter
    {
        /// <summary>
        /// Format for values given in kilobytes, for example 1234.5 becomes "1,234.5K".
        /// </summary>
        public const string KBFormat = "{0:#,##0.###}K";

        private readonly string name;
        private readonly string formatString;
        private readonly string description;
        private readonly PerformanceCounterCategory category;

        public PerformanceCounter(string name, PerformanceCounterCategory category, string description)
            : this(name, category, description, null)
        {
        }

        public PerformanceCounter(string name, PerformanceCounterCategory category, string description, string formatString)
        {
           if (name == null)
               throw new ArgumentNullException("name");
           this.name = name;
           this.category = category;
           this.description = description ?? string.Empty;
           // The default format shows thousands separators and up to three decimals.
           this.formatString = formatString ?? "{0:#,##0.###}";
	    }

        /// <summary>
        /// Name of performance counter.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Category of performance counter.
        /// </summary>
        public PerformanceCounterCategory Category
        {
            get { return category; }
        }

        /// <summary>
        /// FormatString
        /// </summary>
        public string FormatString
        {
            get { return formatString; }
        }

        /// <summary>
        /// Description of performance counter.
        /// </summary>
        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// Createsa a new performance reading with value 'value' and total 'total'.
        /// </summary>
        /// <param name="value">Reading value.</param>
        /// <param name="total">Reading total.</param>
        /// <returns></returns>
        public PerformanceReading CreateReading(Double value, Double total)
        {
            return new PerformanceReading(this, AppEnvironment.CurrentTime, value, total);
        }

        /// <summary>
        /// Createsa a new performance reading with value 'value' and total 'total'.
        /// </summary>
        /// <param name="value">Reading value.</param>
        /// <param name="total">Reading total.</param>
        /// <returns></returns>
        public PerformanceReading CreateReading(long value, long total)
        {
            return new PerformanceReading(this, AppEnvironment.CurrentTime, value, total);
        }

        /// <summary>
        /// Createsa a new performance reading with value 'value' and no total.
        /// </summary>
        /// <param name="value">Reading value.</param>
        /// <returns></returns>
        public PerformanceReading CreateReading(double value)
        {
            return new PerformanceReading(this, AppEnvironment.CurrentTime, value, null);
        }

        /// <summary>
        /// Createsa a new performance reading with value 'value' and no total.
        /// </summary>
        /// <param name="value">Reading value.</param>
        /// <returns></returns>
        public PerformanceReading CreateReading(long value)
        {
            return new PerformanceReading(this, AppEnvironment.CurrentTime, value, null);
        }
    }
}
