using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    /// <summary>
    /// A status implementation for sample state deleted.
    /// </summary>
    internal class SampleDeleted : SampleStatusBase
    {
        /// <summary>
        /// Creates a new sample in state deleted.
        /// </summary>
        /// <param name="sample">The sample to create.</param>
        public SampleDeleted(ISample sample)
                : base(sample, SampleState.Deleted)
        {
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Enqueue()
        {
            // Deleted is a terminal state, so every transition here throws and the sample keeps
            // its current state object.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot enqueue sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Abort()
        {
            // A deleted sample cannot be aborted again; only queued or parsed samples reach this
            // state through Abort.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot abort sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Validated()
        {
            // Validation only applies to queued samples, so a deleted sample refuses it.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot validate sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void ValidationTimeError()
        {
            // Validation errors are only meaningful before execution, and a deleted sample never
            // runs.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Illegal validation time error transition in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Execute()
        {
            // Execution requires the parsed state; a deleted sample can never run.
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
            // Execution time errors only move a running sample to error; here they throw.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Illegal execution time error in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }
    }
}
