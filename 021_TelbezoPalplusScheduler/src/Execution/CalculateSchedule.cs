/*
 * Schedules each sample by adding the job stored on it to the shared job list through
 * AddOverlapped; this step always reports success.
 */
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal class CalculateSchedule
        : SampleProcessor
    {
        private readonly JobList jobs;

        public CalculateSchedule(JobList jobList)
        {
            this.jobs = jobList;
        }

        protected override bool DoProcess(ISample sample)
        {
            jobs.AddOverlapped(sample.TimingInformation);
            return true;
        }
    }
}
