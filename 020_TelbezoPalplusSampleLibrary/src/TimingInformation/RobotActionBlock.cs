/*
 * Runs a robot action block by handing control to the job's sample, which calls
 * OnActionBlockFinished back when it is done.
 */
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    public class RobotActionBlock : ActionBlock
    {
        #region Overrides of ActionBlock
        public override void Execute(int tick)
        {
            base.Execute(tick);
            ISample sample = AssociatedJob.AssociatedSample;
            // A refused or aborted sample is not executed, and the block finishes at once with no
            // async result.
            if (sample.State != SampleState.Refused && sample.State != SampleState.Aborted)
            {
                sample.BeginExecute(OnActionBlockFinished);
            }
            else
            {
                OnActionBlockFinished(null);
            }
        }
        #endregion
    }
}
