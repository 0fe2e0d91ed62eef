using System;
using System.Diagnostics;
using System.Globalization;
using Telbezo.Palplus.Base.Performance;
using NLog;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Provides the ability to log performance data to a log file.
    /// </summary>
    public class PerformanceLogger
    {
        private static readonly Logger performanceLogger = LogManager.GetLogger("Telbezo.Palplus.Base.PerformanceLogger");

        /// <summary>
        /// Static and never reset, so the header is logged once per process, not once per log file.
        /// </summary>
        private static bool headerWritten = false;

        private PerformanceLogger() {}

        /// <summary>
        /// Writes a log entry with the chosen key and comment that contains the current system time.
        /// </summary>
        /// <param name="key">Identifies the performance reading.</param>
        /// <param name="comment">The comment that is added to the reading.</param>
        public static void LogAbsoluteTime(string key, string comment)
        {
            WriteHeader();

            DateTime now = DateTime.Now;
            // Columns match the header: the absolute time goes in column two and column three
            // stays empty.
            performanceLogger.Debug(String.Format(CultureInfo.InvariantCulture, "\t{0}\t{1}\t\t{2}\t{3}", key, now.ToLongTimeString(), Environment.TickCount, comment));
        }

        /// <summary>
        /// Writes a log entry with the chosen key, timespan and comment.
        /// </summary>
        /// <param name="key">Identifies the <see cref="TimeSpan"/>.</param>
        /// <param name="comment">The comment that is added to the reading.</param>
        /// <param name="timespan">A time interval whose duration is measured by the <see cref="Stopwatch"/>.</param>
        public static void LogTimeSpan(string key, string comment, TimeSpan timespan)
        {
            WriteHeader();

            // The relative time in milliseconds goes in column three; column two stays empty.
            performanceLogger.Debug(String.Format(CultureInfo.InvariantCulture, "\t{0}\t\t{1}\t{2}\t{3}", key, timespan.TotalMilliseconds, Environment.TickCount, comment));
        }

        /// <summary>
        /// Writes a log entry with the chosen <see cref="PerformanceReading"/> and comment.
        /// </summary>
        /// <param name="reading"><see cref="PerformanceReading"/> to log.</param>
        /// <param name="comment">The comment that is added to the reading.</param>
        public static void LogPerformanceCounter(PerformanceReading reading, string comment)
        {
            WriteHeader(); 

            performanceLogger.Debug(String.Format(CultureInfo.InvariantCulture, "\t{0}\t{1}\t\t{2}\t{3}", reading.PerformanceCounter.Name, reading.Value, Environment.TickCount, comment));
        }

        private static void WriteHeader()
        {
            if (!headerWritten)
            {
                performanceLogger.Debug("\tKey\tAbsolute Time\tRelative Time [ms]\tTicks [ms]\tComment");
                headerWritten = true;
            }
        }
    }
}
