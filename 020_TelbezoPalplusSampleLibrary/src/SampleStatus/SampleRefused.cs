using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    /// <summary>
    /// A status implementation for sample state refused.
    /// </summary>
    internal class SampleRefused : SampleStatusBase
    {
        /// <summary>
        /// Creates a new status for sample state refused.
        /// </summary>
        /// <param name="sample">The sample to create.</param>
        public SampleRefused(ISample sample)
                : base(sample, SampleState.Refused)
        {
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Enqueue()
        {
            // Refused is a terminal state reached from queued or parsed, so every transition here
            // throws.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot enqueue sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Abort()
        {
            // A refused sample never runs, so there is nothing to abort.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot abort sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Validated()
        {
            // A refused sample cannot be validated again.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot validate sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void ValidationTimeError()
        {
            // The sample has already been refused, so a further validation error is illegal.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Illegal validation time error transition in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Execute()
        {
            // A refused sample can never be executed.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot execute sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void EndExecution()
        {
            // No execution was started, so it cannot end.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot end execution in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void ExecutionTimeError()
        {
            // A refused sample never runs, so an execution time error is illegal.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Illegal execution time error in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }
    }
}
