/*
 * Records named timestamps against one stopwatch that starts when the class is first used, and
 * reports them either as elapsed times or as gaps between consecutive points. LogPerformancePoint
 * appends to a shared static list while Enabled is true. Once LogFile and a positive
 * WriteToFileRate are set, it also flushes to the file whenever the list length reaches a multiple
 * of that rate. When Enabled is true, WriteToFile, WriteToString and WriteToDebug each empty the
 * list, so every point is reported once; GetStatistics reads the list without clearing it.
 * LogDelta switches every report between the two formats.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Globalization;

namespace Telbezo.Palplus.Base
{
    public static class PerformanceAnalyzer
    {
        private static readonly Stopwatch stopwatch = Stopwatch.StartNew();

		private static readonly List<PerformancePoint> performancePoints = new List<PerformancePoint>();

		private struct PerformancePoint
		{
			public string Name { get; set; }

			public TimeSpan RelativeTime { get; set; }

			public override string ToString()
			{
				return string.Format(
				    CultureInfo.InvariantCulture, 
				    "{0}\t{1}\t{2}",
					ToTimeSpanString(RelativeTime), RelativeTime.TotalMilliseconds, Name);
			}

            /// <summary>
            /// Gives the time since relativeTo; in delta reports relativeTo is the previous point,
            /// so the first point always prints zero.
            /// </summary>
            public string ToString(PerformancePoint relativeTo)
            {
                TimeSpan delta = this.RelativeTime - relativeTo.RelativeTime;
                return string.Format(CultureInfo.InvariantCulture, "{0}\t{1}", ToTimeSpanString(delta), this.Name);
            }

            /// <summary>
            /// Hours come from TotalHours, so spans longer than a day keep counting; then minutes,
            /// seconds and the sub-second remainder in 100 ns ticks, e.g. 1.5 s gives
            /// "00:00:01:5000000".
            /// </summary>
            private static string ToTimeSpanString(TimeSpan delta)
            {
                return string.Format(
					CultureInfo.InvariantCulture, 
					"{0:00}:{1:00}:{2:00}:{3:0000000}", 
					(long)delta.TotalHours, 
					delta.Minutes,
					delta.Seconds, 
					delta.Ticks % TimeSpan.TicksPerSecond);
            }
        }

        /// <summary>
        /// Passes each point's elapsed time since the stopwatch started, not the gaps between
        /// points, and leaves the list untouched.
        /// </summary>
        public static PerformanceStatistics GetStatistics()
        {
            List<TimeSpan> values = new List<TimeSpan>();
            foreach (PerformancePoint point in performancePoints)
            {
                values.Add(point.RelativeTime);
            }

            return new PerformanceStatistics(values);
        }

        #region LogFile
        static string logFile;

        /// <summary>
        /// Sets and gets PerformanceReport where to log to, if null not log to file.
        /// </summary>    
        public static string LogFile
        {
            get { return logFile; }
            set
            {
                // Path.IsPathRooted returns false for null and for relative paths, so both are
                // rejected here; once set, LogFile cannot go back to null.
                if (!Path.IsPathRooted(value))
                    throw new ArgumentException("passed value is not a valid file name");
                if (String.IsNullOrEmpty(Path.GetFileName(value)))
                    throw new ArgumentException("passed value is a path without file name");

                logFile = value;

                // Setting the property starts a fresh file: an existing file is deleted, then a
                // single line stamped with the current stopwatch time is written.
                if (File.Exists(logFile))
                    File.Delete(logFile);

                TextWriter tw = File.CreateText(logFile);
                tw.WriteLine("{0}: {1}", stopwatch.Elapsed, "Performance analysis file created");
                tw.Close();
            }
        }
        #endregion

        #region LogDelta
        static bool logDelta;

        /// <summary>
        /// Sets and gets if log absolut performance points of repports or performance points
        /// containing time difference to last point
        /// </summary>      
        public static bool LogDelta
        {
            get { return logDelta; }
            set { logDelta = value; }
        }
        #endregion

        #region Enabled
        private static bool enabled = false;

        /// <summary>
        /// True if the PerformanceAnlysis logging is switched on, False else.
        /// </summary>
        public static bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        #endregion

        #region WriteToFileRate
        /// <summary>
        /// define number of log entries for defined to be written to file.
        /// Log entries are located in performancePoints.
        /// </summary>
        public static int WriteToFileRate { get; set; }
        #endregion

        /// <summary>
        /// LogPerformancePoint
        /// </summary>
        /// <param name="performancePointName"></param>
        public static void LogPerformancePoint(string performancePointName)
        {
            // While disabled, points are dropped before the name check, so an empty name only
            // throws when Enabled is true.
            if (!Enabled)
                return;

            if (String.IsNullOrEmpty(performancePointName))
                throw new ArgumentException("is null or empty", "performancePointName");

            performancePoints.Add(new PerformancePoint { Name = performancePointName, RelativeTime = stopwatch.Elapsed });
            // WriteToFile clears the list, so the count restarts after each flush; with a rate of
            // 50 the file gets one block per 50 points.
            if (LogFile != null && WriteToFileRate > 0 && performancePoints.Count % WriteToFileRate == 0)
                WriteToFile();
        }

        /// <summary>
        /// WriteToFile
        /// </summary>
        public static void WriteToFile()
        {
            if (!Enabled)
                return;

            if (LogFile == null)
                throw new InvalidOperationException("LogFile not set");

            TextWriter tw = File.AppendText(LogFile.ToString());
            if (tw == null)
                throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Path {0} invalid", LogFile.ToString()));

            tw.WriteLine("Write Performance Points to file");
			// FirstOrDefault on an empty list yields a default point with zero time, so the loop
			// writes nothing and the total prints as zero.
			PerformancePoint start = performancePoints.FirstOrDefault();
			
			foreach(PerformancePoint performancePoint in performancePoints)
            {
                if (LogDelta)
                {
					tw.WriteLine(performancePoint.ToString(start));
                    start = performancePoint;
                }
                else
					tw.WriteLine(performancePoint.ToString());
            }

			// The total covers only this block, from the first to the last point kept since the
			// previous flush.
			tw.WriteLine("Total: {0}", performancePoints.LastOrDefault().RelativeTime - performancePoints.FirstOrDefault().RelativeTime);

			tw.Close();
            performancePoints.Clear();
        }

        /// <summary>
        /// WriteToDebug
        /// </summary>
        public static void WriteToDebug()
        {
            if (!Enabled)
                return;

            // Discards the collected points without writing them anywhere.
            performancePoints.Clear();
        }

        /// <summary>
        /// WriteToString
        /// </summary>
        public static string WriteToString()
        {
            if (!Enabled)
                return String.Empty;

			PerformancePoint start = performancePoints.FirstOrDefault();
            StringBuilder sb = new StringBuilder();
			foreach(PerformancePoint performancePoint in performancePoints)
			{
                if (LogDelta)
                {
                    sb.AppendLine(performancePoint.ToString(start));
                    start = performancePoint;
                }
                else
                    sb.AppendLine(performancePoint.ToString());
			}

            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "Total: {0}", performancePoints.LastOrDefault().RelativeTime - performancePoints.FirstOrDefault().RelativeTime));
			
			performancePoints.Clear();
            return sb.ToString();
        }
    }
}
