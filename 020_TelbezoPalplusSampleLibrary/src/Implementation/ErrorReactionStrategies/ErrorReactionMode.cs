using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.SampleStatus;
using NLog;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies
{
    /// <summary>
    /// Carries out the configured <see cref="ErrorReaction"/> when an activity or a sample ends in
    /// an error, or a sample is refused.
    /// </summary>
    public class ErrorReactionMode
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public ErrorReactionMode(ErrorReaction reaction)
        {
            Reaction = reaction;
        }

        public ErrorReaction Reaction { get; private set; }

        /// <summary>
        /// True where the reaction stops the whole sequence on an error.
        /// </summary>
        private bool AbortsAllSamples
        {
            get { return Reaction == ErrorReaction.OnErrorAbortAllSamples; }
        }

        /// <summary>
        /// A sample that ended in error aborts every sample with <see cref="ErrorReaction.OnErrorAbortAllSamples"/>.
        /// </summary>
        public bool HaveToAbortAllSamples(ISample sample)
        {
            return AbortsAllSamples && sample.State == SampleState.Error;
        }

        /// <summary>
        /// A sample that ended in error stops its client's other samples with
        /// <see cref="ErrorReaction.ShowMessageYesNo"/>, until the client answers.
        /// </summary>
        public bool HaveToStopMySamples(ISample sample)
        {
            return Reaction == ErrorReaction.ShowMessageYesNo && sample.State == SampleState.Error;
        }

        /// <summary>
        /// An activity error ends the sample: the exception goes on to the sample's handler.
        /// </summary>
        public IActivityResultData HandlePalExceptionAtEndOfActivity(IActivityData activityData, PalException e, ISampleContext context)
        {
            throw e;
        }

        /// <summary>
        /// The sample ends in error; with <see cref="ErrorReaction.OnErrorAbortAllSamples"/> the
        /// sequence is aborted too.
        /// </summary>
        public SampleState HandlePalExceptionAtEndOfSample(ISample sample, PalException e)
        {
            logger.Info("Sample ended with error, reaction {0}: {1}", Reaction, e.Message);
            if (AbortsAllSamples)
            {
                sample.Context.SequenceAborted = true;
            }
            return SampleState.Error;
        }

        /// <summary>
        /// A refused sample aborts the sequence with <see cref="ErrorReaction.OnErrorAbortAllSamples"/>;
        /// otherwise the sequence goes on with the next sample. A sample checked before it was queued
        /// has no status step to refusal, so it is refused here.
        /// </summary>
        public void HandleRefusedSample(ISample sample)
        {
            if (AbortsAllSamples)
            {
                sample.Context.SequenceAborted = true;
            }
            if (sample.State == SampleState.Created)
            {
                sample.State = SampleState.Refused;
                ((Sample)sample).ChangeState(new SampleRefused(sample));
            }
        }
    }
}
