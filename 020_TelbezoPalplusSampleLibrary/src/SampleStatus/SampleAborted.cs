/*
 * Aborted is a terminal sample status. Every trigger it receives, including a second abort, is
 * rejected through the base helper with PalIllegalStateException. The message names the sample's
 * current state and id, so a caller that fires a transition after an abort gets an exception
 * rather than a silent no-op.
 */
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.SampleLibrary.Implementation;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    public class SampleAborted : SampleStatusBase
    {
        public SampleAborted(ISample sample)
            : base(sample, SampleState.Aborted)
        {
        }

        // Trigger

        public override void Enqueue()
        {
            // Placeholder {1} is the sample id and {0} the state, so this reads for example
            // "Cannot enqueue sample 'S1' in state 'Aborted'.".
            this.ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot enqueue sample '{1}' in state '{0}'.", this.Sample.State, this.Sample.SampleId));
        }

        /// <summary>
        /// A repeated abort is an error here, unlike in SampleCreated, where Abort moves the sample
        /// to Deleted.
        /// </summary>
        public override void Abort()
        {
            this.ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot abort sample '{1}'  in state '{0}'.", this.Sample.State, this.Sample.SampleId)); ;
        }

        public override void Validated()
        {
            this.ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot validate sample '{1}'  in state '{0}'.", this.Sample.State, this.Sample.SampleId));
        }

        public override void ValidationTimeError()
        {
            this.ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Illegal validation time error transition in sample '{1}'  in state '{0}'.", this.Sample.State, this.Sample.SampleId));
        }

        public override void Execute()
        {
            this.ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot execute sample '{1}'  in state '{0}'.", this.Sample.State, this.Sample.SampleId));
        }

        /// <summary>
        /// Ending execution after an abort is rejected, so the sample cannot report normal
        /// completion once aborted.
        /// </summary>
        public override void EndExecution()
        {
            this.ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Cannot end execution in sample '{1}'  in state '{0}'.", this.Sample.State, this.Sample.SampleId));
        }

        public override void ExecutionTimeError()
        {
            this.ThrowIllegalStateException(string.Format(CultureInfo.InvariantCulture, "Illegal execution time error in sample '{1}' in state '{0}'.", this.Sample.State, this.Sample.SampleId));
        }
    }
}
