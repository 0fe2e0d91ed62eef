using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Xunit;

namespace Telbezo.Palplus.SampleLibrary.Tests
{
    public class SampleLibraryTests
    {
        // A job as a method's timing gives it: the robot brings the vial to the incubator,
        // the vial incubates, the robot takes it away.
        private static Job IncubationJob(string id, Resource robot, Resource incubator)
        {
            var job = new Job { Id = id, ActionBlocks = new List<ActionBlock>() };
            job.ActionBlocks.Add(new RobotActionBlock { Id = 1, StartTime = 0, Duration = 10, AssignedResource = robot, AssociatedJob = job });
            job.ActionBlocks.Add(new NonRobotActionBlock { Id = 2, StartTime = 10, Duration = 30, AssignedResource = incubator, AssociatedJob = job });
            job.ActionBlocks.Add(new RobotActionBlock { Id = 3, StartTime = 40, Duration = 10, AssignedResource = robot, AssociatedJob = job });
            return job;
        }

        private static IEnumerable<(int Start, int End, int Position)> Slots(IEnumerable<Job> jobs, Resource resource)
        {
            return jobs.SelectMany(j => j.ActionBlocks.Where(ab => ab.AssignedResource == resource)
                .Select(ab => (j.StartTime + ab.StartTime, j.StartTime + ab.StartTime + ab.Duration, ab.AssignedResourceIndex)));
        }

        [Fact]
        public void OverlappedJobsShareRobotAndIncubatorWithoutClashing()
        {
            var robot = new Resource(Resource.DefaultRobotArmName, ResourceType.Robot);
            var incubator = new Resource(Resource.DefaultIncubatorName, ResourceType.Incubator, 1);
            var schedule = new JobList();
            var jobs = new[] { IncubationJob("S1", robot, incubator), IncubationJob("S2", robot, incubator), IncubationJob("S3", robot, incubator) };

            foreach (var job in jobs)
            {
                schedule.AddOverlapped(job);
            }

            Assert.Equal(0, jobs[0].StartTime);
            // The second sample is taken before the first one is finished, but no resource
            // position is ever used twice at one time.
            Assert.True(jobs[1].StartTime < jobs[0].StartTime + 50);
            foreach (var resource in new[] { robot, incubator })
            {
                var slots = Slots(jobs, resource).ToList();
                foreach (var a in slots)
                {
                    Assert.DoesNotContain(slots, b => !b.Equals(a) && a.Position == b.Position && a.Start < b.End && b.Start < a.End);
                }
            }
        }
    }
}
