/*
 * Checks SchedulerStatusViewModel, which connects its data source on a worker thread and reports
 * progress in StatusMessage. ConnectTo starts a connection to an offline configuration file. It
 * polls until the status leaves null and "Connecting", for at most 200 × 50 ms = 10 s. The tests
 * cover connecting and disconnecting, disconnecting during the connect, and an unreadable file.
 * They also check the overlapping chart's feed from a simulated scheduler running two overlapped
 * samples, whose events are collected under a lock that Locked shares.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Session;
using Telbezo.Palplus.Integration.Controls;
using Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.ViewModel;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Scheduler.Local;
using Xunit;

namespace PalPlusControls.Tests
{
    /// <summary>
    /// The scheduler status view model connecting, on its worker thread, to an offline machine configuration, and
    /// the overlapping chart's feed from 021's Local scheduler on the simulated machine.
    /// </summary>
    public class SchedulerStatusViewModelTests
    {
        /// <summary>
        /// The view model gets the current thread's dispatcher; the caller reads its state only
        /// after the polling ends.
        /// </summary>
        static SchedulerStatusViewModel ConnectTo(string configurationPath)
        {
            var viewModel = new SchedulerStatusViewModel(Dispatcher.CurrentDispatcher);
            viewModel.DataSource = new OfflineConfigurationDataSource(new FilePalPlusDataProvider(configurationPath));
            viewModel.Connect();
            // The status starts null and reads "Connecting" while the worker runs; any other
            // value, success or failure, ends the wait.
            for (int i = 0; i < 200 && (viewModel.StatusMessage == null || viewModel.StatusMessage == "Connecting"); i++)
            {
                Thread.Sleep(50);
            }
            return viewModel;
        }

        [Fact]
        public void ConnectsToAnOfflineConfigurationAndDisconnects()
        {
            var viewModel = ConnectTo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineConfiguration.xml"));

            Assert.Equal("Connected", viewModel.StatusMessage);
            Assert.True(viewModel.IsConnected);
            Assert.True(viewModel.DataSource.IsConnected);
            var arm = viewModel.DataSource.GetServices().GetService<IMachineDataService>().GetMachineObjectByName("LeftArm").Single();
            Assert.Equal("LeftArm", arm.Name);
            // An offline machine has no scheduler, so the chart stays unconnected.
            Assert.False(viewModel.OverlappingStatus.IsAvailable);

            // Disconnect returns with the view model already disconnected.
            viewModel.Disconnect();
            Assert.False(viewModel.IsConnected);
        }

        [Fact]
        public void DisconnectWhileConnectingLeavesItDisconnected()
        {
            // The host closes the control while the connection is still being made on the worker thread.
            var viewModel = new SchedulerStatusViewModel(Dispatcher.CurrentDispatcher);
            viewModel.DataSource = new OfflineConfigurationDataSource(new FilePalPlusDataProvider(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineConfiguration.xml")));
            viewModel.Connect();
            // Disconnect is called while the worker is still connecting.
            viewModel.Disconnect();
            // The loop ends once the worker has reported "Connected" while the view model stays
            // disconnected, or after 10 s.
            for (int i = 0; i < 200 && (viewModel.StatusMessage != "Connected" || viewModel.IsConnected); i++)
            {
                Thread.Sleep(50);
            }

            Assert.Equal("Connected", viewModel.StatusMessage);
            // The worker's result must not reconnect a view model that was disconnected meanwhile.
            Assert.False(viewModel.IsConnected);
        }

        [Fact]
        public void ReportsAConfigurationThatDoesNotLoad()
        {
            var broken = Path.GetTempFileName();
            // Not well-formed XML, so reading the configuration fails.
            File.WriteAllText(broken, "<not xml");

            var viewModel = ConnectTo(broken);

            // A load failure is reported as an endpoint error and leaves both the view model and
            // the source unconnected.
            Assert.Equal("Unable to connect to endpoint.", viewModel.StatusMessage);
            Assert.False(viewModel.IsConnected);
            Assert.False(viewModel.DataSource.IsConnected);
        }
    
        // Holds an incubator position while it incubates, then keeps the injector busy; the Wait before it is
        // the robot's work, planned at 1 s.
        const string Overlapped = @"<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='Overlap' version='1.0.0' entryPoint='Overlap'>
  <SampleParameters><DoubleParameterDescription name='incubationTime' defaultValue='1' minValue='0' maxValue='50' unitFamily='Time' displayUnit='s' /></SampleParameters>
  <Metadata><Item name='Overlappable' value='true' /></Metadata>
  <Script>procedure Overlap(incubationTime : Time)
var position: Integer
begin
   Wait(time = 1 s)
   position = Allocate(resource = pal.Incubator1)
   WaitOverlap(time = incubationTime)
   SetBusy(time = 1 s, resource = pal.Injector1)
   Release(resource = pal.Incubator1, position = position)
end</Script>
</Cycle>";

        /// <summary>
        /// Locks the same list the event handler locks, so a check never runs while the scheduler
        /// thread is adding.
        /// </summary>
        static bool Locked(object list, Func<bool> condition)
        {
            lock (list)
            {
                return condition();
            }
        }

        [Fact]
        public void TheChartsFeedFromTheLocalSchedulerHasItsTimingsAndJitterEvents()
        {
            // A host starts the scheduler on the simulated machine (as tests/Telbezo.Palplus.Scheduler.Tests do),
            // whose robot takes 3 s for every activity: the second sample's Wait overruns its block (the first
            // sample's first block runs within the engine's first tick, which no tick watches).
            var factory = new SimulationSchedulerServiceFactory();
            var machine = factory.GetService<IMachineOfflineService>();
            using (var provider = new FilePalPlusDataProvider(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SchedulerMachine.xml")))
            {
                machine.ReadConfiguration(provider);
            }
            // The delay is set through reflection on the runtime type of the offline service. At 3
            // s per activity, the robot's work overruns the 1 s Wait planned in the method.
            machine.GetType().GetProperty("ActivityExecutionSimulationDelayTime").SetValue(machine, (TimeSpan?)TimeSpan.FromSeconds(3));
            var application = (IApplicationService)factory.GetService(typeof(IApplicationService));
            // Started here and stopped in finally, so a failing assertion still shuts the
            // scheduler down.
            application.Start();
            try
            {
                var client = Guid.NewGuid();
                // A client session and a scheduler lock for that client are needed before samples
                // can be executed under its id.
                factory.GetService<IMachineLocalService>().OpenClientSession(client, ClientLocation.Remote, "GC1", "CDS");
                Assert.True(factory.GetService<ISchedulerAdministrationService>().Lock(client.ToString(), "CDS"));
                var execution = factory.GetService<ISampleExecutionService>();

                var viewModel = new SchedulerStatusViewModel(Dispatcher.CurrentDispatcher) { DataSource = new ServiceFactoryDataSource(factory) };
                viewModel.Connect();
                // Polls for up to 10 s; a factory with a scheduler makes the chart available.
                for (int i = 0; i < 200 && !viewModel.IsConnected; i++)
                {
                    Thread.Sleep(50);
                }
                Assert.True(viewModel.OverlappingStatus.IsAvailable);

                // What the chart reads: the schedule and the execution events.
                var events = new List<ScheduleRuntimeEvent>();
                // Events arrive on the scheduler's thread, so each add takes the list's lock.
                execution.ScheduleExecutionEvent += (sender, e) => { lock (events) events.Add(e.Event); };
                // Two samples from the same overlapped method, with ids and names C1 and C2.
                ISample[] samples = new[] { "C1", "C2" }.Select(id => factory.GetService<ISampleCreationService>().CreateSample(SampleBuilder.From(Overlapped, false).JobBuilder, id, id)).ToArray();
                execution.ExecuteSamples(client.ToString(), samples, true);
                // Waits up to 20 s for the first sample to run, so the schedule read next has been
                // planned.
                for (int i = 0; i < 400 && samples[0].State != SampleState.Running; i++)
                {
                    Thread.Sleep(50);
                }
                ITimingInformation schedule = execution.ReadEntireSchedule();
                // The plan ends a tick after its last block.
                for (int i = 0; i < 600 && !Locked(events, () => events.Contains(ScheduleRuntimeEvent.PlanExecutionEnded)); i++)
                {
                    // Part of a wait of at most 30 s for PlanExecutionEnded.
                    Thread.Sleep(50);
                }

                Assert.All(samples, s => Assert.Equal(SampleState.Done, s.State));
                // C2's plan holds its incubator put, the overlapped wait, the injection, the busy
                // block and the put back to the tray, in that order.
                Assert.Equal(new[] { ActionBlockType.PutIncubator, ActionBlockType.WaitOverlapped, ActionBlockType.InjectSample, ActionBlockType.SetBusy, ActionBlockType.PutTray },
                    schedule.SampleTimings.Single(t => t.SampleId == "C2").ActionBlocks.Select(b => b.Type).ToArray());
                // The incubator resource in the schedule has 6 positions.
                Assert.Equal(6, schedule.AllocatedResources.Single(r => r.ResourceType == ResourceType.Incubator).PositionCount);
                lock (events)
                {
                    Assert.Equal(ScheduleRuntimeEvent.PlanExecutionStarted, events.First());
                    // The overrun Wait is expected to show up as at least one jitter event.
                    Assert.Contains(ScheduleRuntimeEvent.ActionBlockJitter, events);
                    Assert.Contains(ScheduleRuntimeEvent.PlanExecutionEnded, events);
                }
                viewModel.Disconnect();
            }
            finally
            {
                application.Stop();
            }
        }
    }
}
