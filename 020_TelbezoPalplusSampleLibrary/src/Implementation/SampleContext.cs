/*
 * Holds what one sample needs while it runs. The sample is fixed at construction and every other
 * member is a settable reference or flag that other code fills in. It derives the error reaction
 * from the scheduler settings and owns the error logger, which Dispose releases.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// What one sample runs with: its client, settings, caches, machine access, loggers and parser
    /// environment.
    /// </summary>
    internal class SampleContext : ISampleContext
    {
        public SampleContext(ISample sample)
        {
            Sample = sample;
        }

        public ISample Sample { get; private set; }

        public string ClientId { get; set; }

        public string ClientRoleName { get; set; }

        public bool ExceptionRaisedFromScript { get; set; }

        public ISampleBatch Batch { get; set; }

        public ISchedulerSettings SchedulerSettings { get; set; }

        public IScriptCache ScriptCache { get; set; }

        public IMachineLayerAccess MachineLayerAccess { get; set; }

        public IActivitySession ActivitySession { get; set; }

        public ErrorLogger ErrorLogger { get; set; }

        public ILogger ExecutionLogger { get; set; }

        public ParserEnvironment ParserEnvironment { get; set; }

        public bool SkippedSample { get; set; }

        public bool SequenceAborted { get; set; }

        /// <summary>
        /// The strategy for the error reaction the scheduler settings name.
        /// </summary>
        public ErrorReactionMode GetErrorReactionStrategy()
        {
            // Without scheduler settings the reaction falls back to OnErrorAbortAllSamples; each
            // call builds a new ErrorReactionMode, so callers never share one instance.
            return new ErrorReactionMode(SchedulerSettings != null ? SchedulerSettings.ErrorReactionMode : ErrorReaction.OnErrorAbortAllSamples);
        }

        public void Dispose()
        {
            // Only the error logger is disposed here, and a null logger is skipped.
            if (ErrorLogger != null)
            {
                ErrorLogger.Dispose();
            }
        }
    }
}
