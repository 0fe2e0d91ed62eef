using System.Globalization;
 
namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    /// <summary>
    /// A status implementation for sample state queued.
    /// </summary>
    internal class SampleQueued : SampleStatusBase
    {
        /// <summary>
        /// Creates a new sample in state queued.
        /// </summary>
        /// <param name="sample">The sample to create.</param>
        public SampleQueued(ISample sample)
                : base(sample, SampleState.Queued)
        {
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Enqueue()
        {
            // A queued sample cannot be queued twice.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot enqueue sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
        }

        /// <override/>
        public override void Abort()
        {
            // Aborting before execution deletes the sample rather than marking it aborted; the
            // enum is set before the state object is swapped.
            Sample.State = SampleState.Deleted;
            ((Implementation.Sample)Sample).ChangeState(new SampleDeleted(Sample));
        }

        /// <override/>
        public override void Validated()
        {
            // A successful validation moves the sample from queued to parsed, which is the only
            // path to running.
            Sample.State = SampleState.Parsed;
            ((Implementation.Sample)Sample).ChangeState(new SampleParsed(Sample));
        }

        /// <override/>
        public override void ValidationTimeError()
        {
            // A failed validation refuses the sample, which is terminal.
            Sample.State = SampleState.Refused;
            ((Implementation.Sample)Sample).ChangeState(new SampleRefused(Sample));
        }

        /// <summary>
        /// Transition not supported/allowed, byPass.
        /// </summary>
        public override void Execute()
        {
            // A sample must be validated into parsed before it can execute.
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot execute sample '{1}' in state '{0}'.", Sample.State, Sample.SampleId));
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
            ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Illegal execution time error in sample '{1}' state '{0}'.", Sample.State, Sample.SampleId));
        }
    }
}
