/*
 * Initial status of a sample. Only Enqueue, which moves it to Queued, and Abort, which moves it to
 * Deleted, are allowed; the other five triggers throw PalIllegalStateException with the sample's
 * state and id.
 */
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.SampleLibrary.Implementation;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    public class SampleCreated : SampleStatusBase
    {
        public SampleCreated(ISample sample)
            : base(sample, SampleState.Created)
        {
        }

        // Trigger

        public override void Enqueue()
        {
            // The sample's State is set first, and then its status object is replaced; the cast
            // needs the concrete Sample class and fails for any other ISample.
            this.Sample.State = SampleState.Queued;
            ((Sample)this.Sample).ChangeState(new SampleQueued(this.Sample));
        }

        public override void Abort()
        {
            // Aborting before the sample is queued deletes it instead of marking it Aborted.
            this.Sample.State = SampleState.Deleted;
            ((Sample)this.Sample).ChangeState(new SampleDeleted(this.Sample));
        }

        public override void Validated()
        {
            this.ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot validate sample '{1}' in state '{0}'.", this.Sample.State, this.Sample.SampleId));
        }
        
        public override void ValidationTimeError()
        {
            this.ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Illegal validation time error transition in sample '{1}' in state '{0}'.", this.Sample.State, this.Sample.SampleId));
        }

        public override void Execute()
        {
            this.ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot execute sample '{1}' in state '{0}'.", this.Sample.State, this.Sample.SampleId));
        }

        public override void EndExecution()
        {
            this.ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot end execution in sample '{1}' in state '{0}'.", this.Sample.State, this.Sample.SampleId));
        }

        public override void ExecutionTimeError()
        {
            this.ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Illegal execution time error in sample '{1}' in state '{0}'.", this.Sample.State, this.Sample.SampleId));
        }
    }
}
