using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    /// <summary>
    /// A status implementation for sample state running.
    /// </summary>
    internal class SampleRunning : SampleStatusBase
    {
        /// <summary>
        /// Creates a new status for sample state running.
        /// </summary>
        /// <param name="sample">The sample to create.</param>
        public SampleRunning(ISample sample)
                : base(sample, SampleState.Running)
        {
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Enqueue()
        {
            // A running sample cannot return to the queue.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot enqueue sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <override/>
        public override void Abort()
        {
            // Only a running sample becomes aborted; earlier aborts become deleted instead.
            Sample.State = SampleState.Aborted;
            ((Implementation.Sample)Sample).ChangeState(new SampleAborted(Sample));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Validated()
        {
            // Validation belongs to the queued state and is refused once running.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot validate sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void ValidationTimeError()
        {
            // Validation errors are only accepted before execution starts.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Illegal validation time error transition in sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Execute()
        {
            // The sample is already running, so a second Execute is refused.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot execute sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <override/>
        public override void EndExecution()
        {
            // Normal completion moves a running sample to the terminal done state.
            Sample.State = SampleState.Done;
            ((Implementation.Sample)Sample).ChangeState(new SampleDone(Sample));
        }

        /// <override/>
        public override void ExecutionTimeError()
        {
            // A failure during the run moves the sample to the terminal error state.
            Sample.State = SampleState.Error;
            ((Implementation.Sample)Sample).ChangeState(new SampleError(Sample));
        }
    }
}
