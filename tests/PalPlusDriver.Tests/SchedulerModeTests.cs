/*
 * Runs the scheduler service of a simulation driver the way a host does. xUnit builds the class
 * once per test, so each test gets its own driver: it is built from a temporary gzipped
 * configuration, started with a host endpoint on loopback port 8000, and has the Soak method
 * registered. Dispose releases the driver and deletes the file. Tests lock the scheduler for
 * operation before queuing jobs by their sample parameters, start a run and wait on it for at most
 * 20 s. They then check job states, logs and events, validation errors, signal waits, the exchange
 * packages for a client driver, and the tray-status collector's rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.ClientServer;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Xunit;
using DriverImplementation = Telbezo.Palplus.Integration.Driver.Implementation;

namespace PalPlusDriver.Tests
{
    /// <summary>
    /// Scheduler mode as a host runs it: the simulation driver of ScriptingFactory on the example's machine, whose
    /// offline scheduler service plays the samples' run (1.5 s each); client/server exchange; the tray-status collector.
    /// </summary>
    public class SchedulerModeTests : IDisposable
    {
        /// <summary>
        /// Declares one method parameter, soakTime (default 2 s, allowed 0 to 10 s), and one sample
        /// parameter, count (default 2, allowed 1 to 10). The script waits soakTime once for each
        /// count. RefusesInvalidMethodsAndUnlockedRuns relies on the 10 s maximum.
        /// </summary>
        internal const string Soak = @"<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='Soak' version='1.0.0' entryPoint='Soak'>
  <MethodParameters><DoubleParameterDescription name='soakTime' defaultValue='2' minValue='0' maxValue='10' unitFamily='Time' displayUnit='s' /></MethodParameters>
  <SampleParameters><IntParameterDescription name='count' defaultValue='2' minValue='1' maxValue='10' /></SampleParameters>
  <Script>procedure Soak(soakTime : Time, count : Integer)
var i: Integer
begin
   for i = 1 to count do
      Wait(time = soakTime)
   end
end</Script>
</Cycle>";

        /// <summary>
        /// Path of a gzipped configuration file made for this instance only; Dispose deletes it
        /// after the driver is disposed.
        /// </summary>
        readonly string configurationFile = DirectModeTests.GZippedConfigurationFile();
        readonly IPalPlusDriver driver;
        readonly IPalPlusSchedulerService scheduler;

        public SchedulerModeTests()
        {
            driver = ScriptingFactory.CreateSimpleSimulationDriver(configurationFile);
            // The endpoint given here travels in the client configuration package:
            // HandsAClientDriverTheServersConfigurationAndMethods expects port 8000 from the
            // client driver's host address.
            driver.Startup(new IPEndPoint(IPAddress.Loopback, 8000));
            scheduler = driver.Services.GetService<IPalPlusSchedulerService>();
            // AddMethodScript returns the name from the Cycle's name attribute; asserting it means
            // every test starts with Soak registered.
            Assert.Equal("Soak", scheduler.AddMethodScript(Soak));
        }

        public void Dispose()
        {
            driver.Dispose();
            File.Delete(configurationFile);
        }

        /// <summary>Queues a Soak job for a vial of the example's rack.</summary>
        string Queue(int vial)
        {
            var job = new ParameterCollection();
            // The tray at container path Tray1:Slot1 plus the vial index gives the job's sample
            // location, e.g. vial 5 becomes "Tray1:Slot1:5". The returned job id is the key for
            // GetJobInfo.
            job.SetValue("sampleRack", driver.Services.GetConfigurationService().GetTrayByContainerPath("Tray1:Slot1").Address);
            job.SetValue("sampleIndex", vial);
            return scheduler.QueueForRun("Soak", job);
        }

        [Fact]
        public void RunsAMethodScriptAsJobs()
        {
            ParameterCollection parameters = scheduler.GetMethodParameters("Soak");
            Assert.Equal(2.0, ((Quantity)parameters["soakTime"]).Value);
            // 3 s differs from the default 2 s, so reading 3 after the reload at 183 shows that
            // SaveMethod stored the parameters along with the script.
            parameters.SetValue("soakTime", Quantity.Parse("3 s"));
            scheduler.SetMethodParameters("Soak", parameters);
            Assert.Empty(scheduler.ValidateMethod("Soak"));

            // A saved method loads again with its script and parameters.
            var saved = new MemoryStream();
            scheduler.SaveMethod("Soak", saved);
            scheduler.RemoveMethodScript("Soak");
            Assert.False(scheduler.HasMethod("Soak"));
            // Loading reads from a new stream over the saved bytes, which starts at position 0;
            // the written stream is left at its end.
            Assert.Equal("Soak", scheduler.LoadMethod(new MemoryStream(saved.ToArray())));
            Assert.Equal(3.0, ((Quantity)scheduler.GetMethodParameters("Soak")["soakTime"]).Value);

            var states = new List<string>();
            // The handler runs while the run is in progress, so the list is locked. Each entry
            // reads "id:State", and states.Distinct at 196 allows the same state to be reported
            // more than once.
            scheduler.JobUpdated += (sender, e) => { lock (states) states.Add(e.JobInfo.JobId + ":" + e.JobInfo.JobState); };
            // Queuing needs this lock: without it QueueForRun throws DriverAccessDeniedException,
            // as RefusesInvalidMethodsAndUnlockedRuns shows.
            Assert.True(scheduler.Lock(PalPlusLockType.Operation));
            string job = Queue(5);
            IPalPlusJobObserver observer = scheduler.StartRunWithObserver();
            // observer.Wait blocks until the run ends. Running it on a task bounded to 20 s makes
            // a hung run fail the test instead of blocking it.
            Assert.True(Task.Run(() => observer.Wait()).Wait(20000));

            IPalPlusJobInfo info = scheduler.GetJobInfo(job);
            Assert.Equal(PalPlusSampleState.Done, info.JobState);
            Assert.Equal("Tray1:Slot1:5", info.SampleLocation.Location);
            Assert.Equal("Executed " + job, info.GetExecutionLog());
            Assert.Equal(new[] { "Queued", "Running", "Done" }.Select(s => job + ":" + s), states.Distinct());
        }

        [Fact]
        public void StopsAndAbortsARun()
        {
            Assert.True(scheduler.Lock(PalPlusLockType.Operation));
            string first = Queue(1), second = Queue(2);
            scheduler.StartRun();
            // StopRun has to arrive while the first job is running, so the test polls every 20 ms
            // until it is.
            while (scheduler.GetJobInfo(first).JobState != PalPlusSampleState.Running)
            {
                System.Threading.Thread.Sleep(20);
            }

            // The running job ends; the next one is passed over.
            scheduler.StopRun();
            // The passed-over second job reaches Aborted asynchronously, so the test polls for it
            // before checking that the first job finished as Done.
            while (scheduler.GetJobInfo(second).JobState != PalPlusSampleState.Aborted)
            {
                System.Threading.Thread.Sleep(20);
            }
            Assert.Equal(PalPlusSampleState.Done, scheduler.GetJobInfo(first).JobState);

            // Aborting can also drop what was queued and not started.
            Queue(3);
            // With true, AbortRun also drops job 3, which was queued but not started; StartRun
            // then returns an empty collection because nothing is left to run.
            scheduler.AbortRun(true);
            Assert.Empty(scheduler.StartRun());
        }

        [Fact]
        public void RunsAJobWhoseModuleParameterIsAModuleId()
        {
            // The sample parameter arm is a reference to a RobotArm module and is handed to
            // MoveToHomePosition as its machineObject.
            Assert.Equal("Home", scheduler.AddMethodScript(@"<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='Home' version='1.0.0' entryPoint='Home'>
  <MethodParameters /><SampleParameters><ReferenceParameterDescription name='arm' typeName='RobotArm' /></SampleParameters>
  <Script>procedure Home(arm : RobotArm)
begin
   MoveToHomePosition(machineObject = arm)
end</Script>
</Cycle>"));
            Assert.True(scheduler.Lock(PalPlusLockType.Operation));
            var job = new ParameterCollection();
#pragma warning disable 618
            job.SetValue("arm", DriverImplementation.ModuleReference.FromAddress(new Uri(DirectModeTests.LeftArm)).ObjectId);
#pragma warning restore 618
            string id = scheduler.QueueForRun("Home", job);
            Assert.True(Task.Run(() => scheduler.StartRunWithObserver().Wait()).Wait(20000));
            Assert.Equal(PalPlusSampleState.Done, scheduler.GetJobInfo(id).JobState);
        }

        [Fact]
        public void RefusesInvalidMethodsAndUnlockedRuns()
        {
            ParameterCollection parameters = scheduler.GetMethodParameters("Soak");
            parameters.SetValue("soakTime", Quantity.Parse("50 s"));
            scheduler.SetMethodParameters("Soak", parameters);
            // 50 s is above soakTime's maximum of 10, so validation reports one issue on that
            // topic; Single throws if there are none or several.
            Assert.Equal("soakTime", scheduler.ValidateMethod("Soak").Single().Topic);

            // Malformed XML is refused with DriverException. The unlocked Queue must come before
            // the Lock below, and a queue for an unknown method fails even once locked.
            Assert.Throws<DriverException>(() => scheduler.AddMethodScript("<Cycle"));
            Assert.Throws<DriverAccessDeniedException>(() => Queue(1));
            Assert.True(scheduler.Lock(PalPlusLockType.Operation));
            Assert.Throws<DriverException>(() => scheduler.QueueForRun("Missing", new ParameterCollection()));
        }

        [Fact]
        public void WaitsForASignal()
        {
            var input = DriverImplementation.ModuleReference.FromAddress(new Uri("pal://localhost/machineObject/type/InputSignalDescription?name=Start#00000000-0000-0000-0000-0000000000a1"));
            var arm = DriverImplementation.ModuleReference.FromAddress(new Uri(DirectModeTests.LeftArm));
            // A robot-arm reference is not a signal, so both signal calls reject it with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => scheduler.SetSignal(arm, true));
            Assert.Throws<ArgumentException>(() => scheduler.WaitForSignal(arm));

            // A wait with a timeout ends when no update comes in that time.
            Assert.True(Task.Run(() => scheduler.WaitForSignal(input, TimeSpan.FromMilliseconds(50))).Wait(5000));

            // The simulated machine streams no signals: the driver's own test pulse stands for one.
            Task wait = Task.Run(() => scheduler.WaitForSignal(input));
            // After 300 ms the untimed wait must still be pending, showing that no signal ends it
            // on its own.
            Assert.False(wait.Wait(300));
            ((DriverImplementation.PalPlusDriver)driver).SignalProcessor.TestPulseSignal(input.ObjectId);
            // The test pulse on the input's ObjectId releases the wait, which must then finish
            // within 5 s.
            Assert.True(wait.Wait(5000));
        }

        [Fact]
        public void HandsAClientDriverTheServersConfigurationAndMethods()
        {
            // Both packages travel as bytes between the server's and the client's host.
            byte[] configuration = driver.Services.GetConfigurationService().GetClientConfiguration().ToByteArray();
            // Both packages go through ToByteArray and FromByteArray, as they would between two
            // hosts.
            byte[] methods = scheduler.ExportMethods().ToByteArray();
            using (IPalPlusDriver client = ScriptingFactory.CreateClientDriver(ExchangeDataPackage.FromByteArray(configuration)))
            {
                // Assert.Equal on sequences also compares order, so the client lists the server's
                // modules in the same order.
                Assert.Equal(driver.Services.GetConfigurationService().QueryModules().Select(m => m.Name), client.Services.GetConfigurationService().QueryModules().Select(m => m.Name));
                Assert.Equal(8000, client.GetHostAddress().Port);

                IPalPlusSchedulerService clientScheduler = client.Services.GetService<IPalPlusSchedulerService>();
                // A new client scheduler has no methods; after the import it has exactly Soak,
                // which validates with its exported parameters.
                Assert.Empty(clientScheduler.GetMethodNames());
                clientScheduler.ImportMethods(ExchangeDataPackage.FromByteArray(methods));
                Assert.Equal(new[] { "Soak" }, clientScheduler.GetMethodNames());
                Assert.Empty(clientScheduler.ValidateMethod("Soak"));
            }
            // A methods package is not accepted as a configuration package: CreateClientDriver
            // throws ArgumentNullException for it.
            Assert.Throws<ArgumentNullException>(() => ScriptingFactory.CreateClientDriver(ExchangeDataPackage.FromByteArray(methods)));
        }

        [Fact]
        public void TheTrayStatusCollectorFollowsJobUpdates()
        {
            // The collector is taken before the run so that it records the run's job updates.
            TrayStatusControlCollector collector = scheduler.GetUserControlTrayStatusCollector();
            Assert.True(scheduler.Lock(PalPlusLockType.Operation));
            Queue(7);
            Assert.True(Task.Run(() => scheduler.StartRunWithObserver().Wait()).Wait(20000));

            Assert.All(collector.CollectedData, row => Assert.Equal("Tray1:Slot1:7", row.Key));
            // Distinct keeps first-seen order, so the rows must move from Queued to Running to
            // Successful, the collector's states for a job that ends Done.
            Assert.Equal(new[] { VialStates.Queued, VialStates.Running, VialStates.Successful },
                collector.CollectedData.Select(row => ((SamplePositionHistory)row.Data).State).Distinct().ToArray());

            collector.Deactivate();
            collector.Clear();
            Queue(8);
            Assert.True(Task.Run(() => scheduler.StartRunWithObserver().Wait()).Wait(20000));
            // After Deactivate and Clear, the second run (vial 8) adds no rows.
            Assert.Equal(0, collector.Count);
        }
    }
}
