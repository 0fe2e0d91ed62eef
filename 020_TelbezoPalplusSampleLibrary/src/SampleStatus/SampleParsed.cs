using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    /// <summary>
    /// A status implementation for sample state parsed.
    /// </summary>
    internal class SampleParsed : SampleStatusBase
    {
        /// <summary>
        /// Creates a new status for sample state parsed.
        /// </summary>
        /// <param name="sample">The sample to create.</param>
        public SampleParsed(ISample sample)
                : base(sample, SampleState.Parsed)
        {
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Enqueue()
        {
            // A parsed sample is already past the queue and cannot be enqueued again.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot enqueue sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <override/>
        public override void Abort()
        {
            // The state value is set before the state object is swapped, so both agree once
            // ChangeState returns. Aborting before execution deletes the sample rather than
            // marking it aborted.
            Sample.State = SampleState.Deleted;
            ((Implementation.Sample)Sample).ChangeState(new SampleDeleted(Sample));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Validated()
        {
            // Parsed already means validated, so validating again is refused.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot validate sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <override/>
        public override void ValidationTimeError()
        {
            // A late validation failure still refuses the sample before it runs.
            Sample.State = SampleState.Refused;
            ((Implementation.Sample)Sample).ChangeState(new SampleRefused(Sample));
        }

        /// <override/>
        public override void Execute()
        {
            // Parsed is the only state from which execution can start.
            Sample.State = SampleState.Running;
            ((Implementation.Sample)Sample).ChangeState(new SampleRunning(Sample));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void EndExecution()
        {
            // Execution has not started yet, so it cannot end.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot end execution in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void ExecutionTimeError()
        {
            // No execution is running, so an execution time error is illegal here.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Illegal execution time error in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }
    }
}
