using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    /// <summary>
    /// A status implementation for sample state error.
    /// </summary>
    internal class SampleError : SampleStatusBase
    {
        /// <summary>
        /// Creates a new status for sample state error.
        /// </summary>
        /// <param name="sample">The sample to create.</param>
        public SampleError(ISample sample)
                : base(sample, SampleState.Error)
        {
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Enqueue()
        {
            // Error is a terminal state reached only from running, so every transition here
            // throws.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot enqueue sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Abort()
        {
            // A failed sample cannot be aborted; abort is only legal before or during execution.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot abort sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Validated()
        {
            // Validation only applies to queued samples.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot validate sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void ValidationTimeError()
        {
            // Validation errors are only accepted while queued or parsed.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Illegal validation time error transition in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Execute()
        {
            // A failed sample cannot be re-executed from this state.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot execute sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void EndExecution()
        {
            // Only a running sample can end execution.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot end execution in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void ExecutionTimeError()
        {
            // A second execution time error is refused once the sample is already in error.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Illegal execution time error in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }
    }
}
