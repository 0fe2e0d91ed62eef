/*
 * For double-pro scripts, inserts a deep copy of the sample's GetReference action block directly
 * after it in the timing job, with an Id one higher. Other samples pass through unchanged.
 */
using System.Linq;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Class for adding SettleAfterRun-ActionBlocks to completed samples.
    /// </summary>
    internal class SettleAfterRun : SamplePostProcessor
    {
        protected override bool DoProcess(ISample sample)
        {
            var job = sample.TimingInformation;
            // Find the GetReference ActionBlock
            if (sample.Script.IsDoublePro)
            {
                var getReferenceAction = job.ActionBlocks.FirstOrDefault(actionblock => actionblock.Type == ActionBlockType.GetReference);
                if (getReferenceAction == null)
                {
                    // Without a GetReference block, returns false and leaves the job unchanged.
                    return false;
                }
                var settleAfterReferenceRun = getReferenceAction.GetDeepCopy();
                // For example, a GetReference block with Id 4 gives a copy with Id 5. Existing Ids
                // are not renumbered here.
                settleAfterReferenceRun.Id = getReferenceAction.Id + 1;
                var indexOfGetReference = job.ActionBlocks.IndexOf(getReferenceAction);
                // A GetReference block at index 2 puts the copy at index 3.
                job.ActionBlocks.Insert(indexOfGetReference + 1, settleAfterReferenceRun);
            }

            return true;
        }
    }
}
