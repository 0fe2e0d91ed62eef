/*
 * Prepares each sample's job, taken from the sample's parser environment, by removing blocks from
 * both the job and the shared job list so that the two stay in step. A job with exactly one
 * SetReadyStateQualifierExecution block loses every block whose assigned resource is not a
 * LogicalResourceGroup. A job with two identical WaitOverlap blocks loses the second one, and its
 * script is marked as double-pro.
 */
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal class PrepareForRun
        : SampleProcessor
    {
        private readonly JobList jobs;

        public PrepareForRun(JobList jobList)
        {
            jobs = jobList;
        }

        protected override bool DoProcess(ISample sample)
        {
            PrepareJob(sample.ParserEnvironment.TimingInformation);
            return true;
        }

        private void PrepareJob(Job job)
        {
            var isOnlyOneAppendShelveItem = job.ActionBlocks.Count(ab => ab.Type == ActionBlockType.SetReadyStateQualifierExecution) == 1;
            if (isOnlyOneAppendShelveItem)
            {
                var readyStateActionblocks = job.ActionBlocks.FindAll(ab => ab.AssignedResource.ResourceType != ResourceType.LogicalResourceGroup);
                foreach (var setReadyStateAB in readyStateActionblocks)
                {
                    // Resources are released before removal, while the blocks are still in the
                    // job's list.
                    setReadyStateAB.DeallocateResource();
                }

                job.ActionBlocks.RemoveAll(ab => ab.AssignedResource.ResourceType != ResourceType.LogicalResourceGroup);
                // The shared list is matched by job Id, so only this job's blocks are removed from
                // the schedule.
                jobs.ActionBlocks.RemoveAll(ab => ab.AssociatedJob.Id == job.Id && ab.AssignedResource.ResourceType != ResourceType.LogicalResourceGroup);
            }

            job.AssociatedSample.Script.IsDoublePro = TryHandleDoublePro(job);
        }

        private bool TryHandleDoublePro(Job job)
        {
            var pro2Blocks = job.ActionBlocks.OfType<WaitOverlapActionBlock>().ToArray();
            if (pro2Blocks.Any())
            {
                var firstBlock = pro2Blocks.First();
                var startTime = firstBlock.StartTime;
                var duration = firstBlock.Duration;

                // The match needs exactly two blocks with equal start and duration; one block,
                // three blocks or differing blocks return false and change nothing.
                if (pro2Blocks.Count() == 2 && pro2Blocks.All(actionblock => actionblock.StartTime == startTime && actionblock.Duration == duration))
                {
                    var deleteblock = pro2Blocks.ElementAt(1);
                    job.ActionBlocks.Remove(deleteblock);
                    // The same block instance is removed from the shared list so that it is no
                    // longer scheduled.
                    jobs.ActionBlocks.Remove(deleteblock);
                    return true;
                }
            }

            return false;
        }
    }
}
