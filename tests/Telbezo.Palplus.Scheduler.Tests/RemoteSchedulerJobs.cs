/*
 * Runs the remote scheduler against a controller started through ControllerHost on the loopback
 * address. Each test starts a controller on a free port with a machine configuration file,
 * connects one or more data-system factories over HTTP, takes the scheduler lock, and then
 * validates, schedules, executes and reads back samples. Execution runs on after ExecuteSamples
 * returns, so tests poll the status until it stops running and then poll again for each sample's
 * log. The lock decides which client may schedule, and the last test shows a second client being
 * refused until the first one disconnects.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using PalPlusController;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition;
using Telbezo.Palplus.Scheduler.Remote;
using Xunit;

namespace Telbezo.Palplus.Scheduler.Tests
{
    /// <summary>
    /// RemoteSchedulerService, created through RemoteSchedulerServiceFactory over the remote machine client,
    /// against the stand-in controller, whose scheduler web service is the Local scheduler on its simulated machine.
    /// </summary>
    public class RemoteSchedulerJobs
    {
        private static ControllerHost StartController(string file = "MachineConfiguration.xml")
        {
            // Each call takes a free port, so a test's controller has its own port.
            return new ControllerHost(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), IPAddress.Loopback, ControllerHost.FreePort());
        }

        /// <summary>A data system's scheduler services, connected to the controller over HTTP.</summary>
        private static IServiceFactory Connect(ControllerHost controller, string role)
        {
            // Each connection gets a fresh Guid; two connections with the same role are still told
            // apart by the lock.
            var factory = new RemoteSchedulerServiceFactory(PalPlusMachineServiceFactory.CreateRemote(TransportProtocol.Http, Guid.NewGuid()));
            factory.GetService<IMachineRemoteService>().Connect("127.0.0.1", controller.Port, role, "CDS");
            return factory;
        }

        private static ISample Sample(string definition, string id)
        {
            // The sample is sent as built, without the context preparation that the sample library
            // tests give their samples.
            return SampleBuilder.From(definition, false).JobBuilder.Create(id, id);
        }

        /// <summary>
        /// The rack's machine object address, used both as the definition's only rack option and as
        /// the value VialSample sets.
        /// </summary>
        private const string Rack1 = "pal://localhost/machineObject/type/RackDescription?name=Rack1#00000000-0000-0000-0000-000000000011";

        // Brings its sample's vial home: the rack's volatile vial at the job's position (sampleRack, sampleIndex).
        private const string SampleVial = @"<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='SampleVial' version='1.0.0' entryPoint='SampleVial'>
  <MethodParameters><DoubleParameterDescription name='pause' defaultValue='1' minValue='0' maxValue='60' unitFamily='Time' displayUnit='s' /></MethodParameters>
  <SampleParameters>
    <ReferenceParameterDescription name='sampleRack' typeName='Rack'><Enumeration><Option name='Rack1'><Reference>" + Rack1 + @"</Reference></Option></Enumeration></ReferenceParameterDescription>
    <IntParameterDescription name='sampleIndex' defaultValue='1' minValue='1' maxValue='384' />
  </SampleParameters>
  <Script>procedure SampleVial(pause : Time, sampleRack : Rack, sampleIndex : Integer)
begin
   MoveToHomePosition(machineObject = pal.LeftArm)
   TransportVialHome(vial = sampleRack[sampleIndex], leaveObject = false, leaveDrawerOpen = false)
   Wait(time = pause)
end</Script>
</Cycle>";

        /// <summary>
        /// A sample's log is written as the sample reaches its final state, which can come just after its batch
        /// stopped running: until it is there, the controller answers that it does not exist.
        /// </summary>
        private static IExecutionLogData ReadLog(ISampleExecutionService execution, string sampleId)
        {
            // Only PalOperationFailedException is retried, and only for ten seconds; after that
            // the filter is false and the exception propagates and fails the test.
            var end = DateTime.Now.AddSeconds(10);
            while (true)
            {
                try
                {
                    return execution.GetExecutionLogAsDto(sampleId);
                }
                catch (PalOperationFailedException) when (DateTime.Now < end)
                {
                    Thread.Sleep(100);
                }
            }
        }

        private static ISample VialSample(int index)
        {
            // A new builder on each call means the values set below apply to this sample only.
            var builder = (ISampleBuilder)SampleBuilder.From(SampleVial, false).JobBuilder;
            builder.SampleDefinition.SetValue("sampleRack", MachineObjectReference.FromAddress(new Uri(Rack1)));
            // An index above the definition's maximum of 384 makes this helper throw
            // PalInvalidResourceException, as the next test checks with 385.
            builder.SampleDefinition.SetValue("sampleIndex", index);
            return builder.Create("V" + index, "V" + index);
        }

        [Fact]
        public void CreatesSchedulesExecutesAndReadsStatusRemotely()
        {
            using (var controller = StartController())
            {
                var scheduler = Connect(controller, "GC1");
                var execution = scheduler.GetService<ISampleExecutionService>();
                var client = scheduler.GetService<IMachineControlService>().ClientId.ToString();
                // The lock has to be held before scheduling or executing; the last test shows that
                // a client without it is refused.
                Assert.True(scheduler.GetService<ISchedulerAdministrationService>().Lock("CDS one"));
                ErrorLogger log;
                Assert.True(scheduler.GetService<ISampleCreationService>().ValidateSample(Sample(SchedulerJobs.Incubation, "V1"), out log));

                // The controller's scheduler computes the overlapping schedule.
                var ids = new[] { "O1", "O2", "O3" };
                execution.CalculateSchedule(ids.Select(id => Sample(SchedulerJobs.Overlapped, id)).ToList());
                var schedule = execution.ReadSchedule(ids, true).SampleTimings.ToList();
                // The controller places the three overlapped samples at 0, 3 and 8 s, each lasting
                // 7 s.
                Assert.Equal(new[] { 0, 3, 8 }, schedule.Select(t => t.StartTime));
                Assert.All(schedule, t => Assert.Equal(7, t.Duration));
                execution.DeleteSchedule();

                // Two samples of one method: the second travels without its script and runs on the text the first brought.
                execution.ExecuteSamples(new[] { Sample(SchedulerJobs.Incubation, "E1"), Sample(SchedulerJobs.Incubation, "E2") }, false);
                // Status is read right after ExecuteSamples returns, while the batch is still
                // running.
                var status = execution.GetSampleExecutionStatus(client);
                Assert.True(status.IsRunning);
                Assert.Equal(new[] { "E1", "E2" }, status.SampleStates.Select(s => s.SampleId).OrderBy(id => id));
                // Waits at most 40 s for the batch to stop; the logs are then read with ReadLog's
                // own retry.
                var end = DateTime.Now.AddSeconds(40);
                while (execution.GetSampleExecutionStatus(client).IsRunning && DateTime.Now < end)
                    Thread.Sleep(100);
                Assert.Equal(SampleState.Done, ReadLog(execution, "E1").FinalState);
                var executionLog = ReadLog(execution, "E2");
                Assert.Equal(3.0, executionLog.ReturnValue);
                // E2's call line shows it ran the Incubate text with incubationTime 2 s and count
                // 2, even though it was sent without its script.
                Assert.Contains("Function called: 'Incubate(incubationTime = 2 s, count = 2)'", executionLog.ExecutionLog);
            }
        }

        [Fact]
        public void RunsAMethodOnItsSamplesVial()
        {
            using (var controller = StartController("ExampleMachineConfiguration.xml"))
            {
                var scheduler = Connect(controller, "GC1");
                var execution = scheduler.GetService<ISampleExecutionService>();
                var client = scheduler.GetService<IMachineControlService>().ClientId.ToString();
                Assert.True(scheduler.GetService<ISchedulerAdministrationService>().Lock("CDS one"));
                ErrorLogger log;
                Assert.True(scheduler.GetService<ISampleCreationService>().ValidateSample(VialSample(3), out log));
                Assert.Contains("sampleIndex is out of range: 385", Assert.Throws<PalInvalidResourceException>(() => VialSample(385)).Message);

                execution.CalculateSchedule(new[] { VialSample(3), VialSample(4) });
                var schedule = execution.ReadSchedule(new[] { "V3", "V4" }, true).SampleTimings.ToList();
                Assert.Equal(new[] { "V3", "V4" }, schedule.Select(t => t.SampleId));
                // V4 starts 25 s after V3, so the two runs don't overlap.
                Assert.Equal(new[] { 0, 25 }, schedule.Select(t => t.StartTime));
                execution.DeleteSchedule();

                // Each run makes its position's vial and brings it home.
                execution.ExecuteSamples(new[] { VialSample(3), VialSample(4) }, false);
                var end = DateTime.Now.AddSeconds(40);
                while (execution.GetSampleExecutionStatus(client).IsRunning && DateTime.Now < end)
                    Thread.Sleep(100);
                foreach (var index in new[] { 3, 4 })
                {
                    var executionLog = ReadLog(execution, "V" + index);
                    // The log text is the assert's message, so a failed run shows its whole log.
                    Assert.True(executionLog.FinalState == SampleState.Done, executionLog.ExecutionLog);
                    // The volatile vial is named after the rack and the index and is created on
                    // Rack1 at that index.
                    Assert.Contains("Creating volatile object 'Vial_Rack1_" + index + "' on 'Rack1', index '" + index + "'", executionLog.ExecutionLog);
                }
            }
        }

        [Fact]
        public void RefusesAClientWithoutTheLockUntilTheHolderLeavesTheMachine()
        {
            using (var controller = StartController())
            {
                var first = Connect(controller, "GC1");
                // Two clients with the same role on the same controller.
                var second = Connect(controller, "GC1");
                Assert.True(first.GetService<ISchedulerAdministrationService>().Lock("CDS one"));

                // The controller's refusal reaches the second data system as the scheduler's own exception.
                Assert.False(second.GetService<ISchedulerAdministrationService>().Lock("CDS two"));
                var refused = Assert.Throws<PalAccessDeniedException>(() =>
                    second.GetService<ISampleExecutionService>().CalculateSchedule(new[] { Sample(SchedulerJobs.Overlapped, "O1") }));
                Assert.Contains("has no lock", refused.Message);

                // The scheduler sees the sessions of the machine it shares: leaving the machine gives the lock up.
                first.GetService<IMachineRemoteService>().Disconnect();
                // Once the first client has disconnected the lock is free, and CDS two is then the
                // only connected data system listed.
                Assert.True(second.GetService<ISchedulerAdministrationService>().Lock("CDS two"));
                Assert.Equal(new[] { "CDS two" }, second.GetService<ISchedulerAdministrationService>().GetConnectedCds());
            }
        }
    }
}
