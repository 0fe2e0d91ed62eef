/*
 * Base of the sample status state machine. Each subclass fixes one SampleState when it is built
 * and implements the seven triggers. A trigger either moves the sample to another status or
 * rejects the call through ThrowIllegalStateException.
 */
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.SampleLibrary.SampleStatus
{
    public abstract class SampleStatusBase
    {
        private readonly ISample sample;

        public abstract void Enqueue();

        public abstract void Abort();

        public abstract void Validated();

        public abstract void ValidationTimeError();

        public abstract void Execute();

        public abstract void EndExecution();

        public abstract void ExecutionTimeError();

        protected SampleStatusBase(ISample sample, SampleState sampleState)
        {
            this.sample = sample;
            this.State = sampleState;
        }

        protected ISample Sample
        {
            get
            {
                return this.sample;
            }
        }

        /// <summary>
        /// Set from the constructor argument; only subclasses can change it afterwards.
        /// </summary>
        public SampleState State { get; protected set; }

        /// <summary>
        /// Always throws, giving subclasses one place to reject a trigger with
        /// PalIllegalStateException.
        /// </summary>
        protected void ThrowIllegalStateException(string message)
        {
            throw new PalIllegalStateException(message);
        }
    }
}
