/*
 * Extension methods that end jobs and action blocks. Abort deletes jobs whose sample is still
 * Starting or InQueue and calls Abort on jobs whose sample is InExecution, leaving jobs in other
 * states alone. Stop deletes every job whatever its state, and Finish calls Finish on each block.
 */
using System.Linq;
using System.Collections.Generic;

using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    public static class SampleProcessingMethods
    {
        public static void Abort(this IEnumerable<Job> jobs)
        {
            AbortPendingJobs(jobs);
            AbortRunningJobs(jobs);
        }

        public static void Stop(this IEnumerable<Job> jobs)
        {
            DeleteJobs(jobs);
        }

        public static void Finish(this IEnumerable<ActionBlock> actionBlocks)
        {
            foreach (ActionBlock actionBlock in actionBlocks)
            {
                actionBlock.Finish();
            }
        }

        private static void AbortPendingJobs(IEnumerable<Job> jobs)
        {
            // The query is deferred, so sample states are read while DeleteJobs enumerates it;
            // pending jobs are deleted before running ones are aborted.
            var jobsToAbort = from job in jobs
                              where job.AssociatedSample.State == SampleState.Starting || job.AssociatedSample.State == SampleState.InQueue
                              select job;

            DeleteJobs(jobsToAbort);
        }

        private static void AbortRunningJobs(IEnumerable<Job> jobs)
        {
            var jobsToAbort = from job in jobs
                              where job.AssociatedSample.State == SampleState.InExecution
                              select job;

            AbortJobs(jobsToAbort);
        }

        private static void DeleteJobs(IEnumerable<Job> jobs)
        {
            foreach (Job job in jobs)
            {
                job.Delete();
            }
        }

        private static void AbortJobs(IEnumerable<Job> jobs)
        {
            foreach (Job job in jobs)
            {
                job.Abort();
            }
        }

        private static void StopJobs(IEnumerable<Job> jobs)
        {
            DeleteJobs(jobs);
        }
    }
}
