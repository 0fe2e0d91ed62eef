/*
 * Validates a parsed sample script against its context and times the call. On success it logs to
 * the sample's execution log and to the performance log; on failure it returns false without
 * logging. CheckPreconditions requires ParsedScript to be set and throws otherwise.
 */
using System.Diagnostics;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal class ValidateSample : SampleProcessor
    {
        protected override void CheckPreconditions(ISample sample)
        {
            if (sample.Script.ParsedScript == null)
            {
                throw new System.InvalidOperationException("Sample.Script.ParsedScript not set.");
            }
        }

        protected override bool DoProcess(ISample sample)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            var validated = sample.Script.Validate(sample.Context);
            // The stopwatch stops before the result is checked, so the elapsed time covers only
            // Validate.
            stopwatch.Stop();

            if (validated)
            {
                sample.Context.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "Sample validated successfully in {0}ms", stopwatch.ElapsedMilliseconds));
                PerformanceLogger.LogTimeSpan("Sample.Validate", "Sample.Id=" + sample.SampleId, stopwatch.Elapsed);
            }
            return validated;
        }
    }
}
