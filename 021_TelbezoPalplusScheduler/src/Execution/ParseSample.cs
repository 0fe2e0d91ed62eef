using System.Diagnostics;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal class ParseSample : SampleProcessor
    {
        /// <summary>
        /// Checks Preconditions: Script plain text script has to be set
        /// <exception cref="InvalidOperationException">PlainTextScript missing</exception>
        /// </summary>
        protected override void CheckPreconditions(ISample sample)
        {
            if (string.IsNullOrEmpty(sample.Script.PlainTextScript))
            {
                throw new System.InvalidOperationException("Sample.Script.PlainTextScript not set.");
            }
        }

        /// <summary>
        /// Parses the sample.
        /// </summary>
        /// <returns>True if sample is parsed correctly.
        /// False if something's wrong.</returns>
        protected override bool DoProcess(ISample sample)
        {
            // Only a successful parse is timed and logged; on failure the stopwatch is simply
            // discarded.
            Stopwatch stopwatch = Stopwatch.StartNew();
            // Parsing is expected to set ParsedScript, which ValidateSample requires.
            if (!sample.Script.Parse(sample.Context))
            {
                return false;
            }
            stopwatch.Stop();
            sample.Context.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "Sample parsed successfully in {0}ms", stopwatch.ElapsedMilliseconds));
            PerformanceLogger.LogTimeSpan("Sample.Parse", "Sample.Id=" + sample.SampleId, stopwatch.Elapsed);
            return true;
        }
    }
}
