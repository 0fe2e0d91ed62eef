/*
 * Drives the scheduler end to end on a simulated machine, together with a few of its parts used
 * directly. SchedulerHost reads the machine configuration, starts the application service and
 * connects and locks one client; its Dispose unlocks that client and stops the service. Each test
 * builds samples from the two cycle definitions below and queues or validates them. The tests then
 * poll, with WaitFor, until the samples reach the expected states. Other tests work on timing XML,
 * the action block queue's lock and script storage in a temporary working directory. Parallel runs
 * are turned off because the tests share the current directory, static state and the factory's
 * services.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Session;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Scheduler.Local;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telbezo.Palplus.Scheduler.Tests
{
    /// <summary>
    /// The scheduler on the simulated machine the way a host starts it: the simulation service
    /// factory joins SchedulerController and LocalSchedulerService over 016's offline machine,
    /// the host reads the machine configuration, starts the application service and opens a
    /// client session for each data system (CDS).
    /// </summary>
    public sealed class SchedulerHost : IDisposable
    {
        public readonly SimulationSchedulerServiceFactory Factory = new SimulationSchedulerServiceFactory();
        public readonly string Client = Guid.NewGuid().ToString();
        public readonly ISampleCreationService Creation;
        public readonly ISampleExecutionService Execution;
        public readonly ISchedulerAdministrationService Administration;

        public SchedulerHost()
        {
            // The provider is only needed while the configuration is read, so it is disposed
            // before the application service starts.
            using (var provider = new FilePalPlusDataProvider(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineConfiguration.xml")))
            {
                Factory.GetService<IMachineOfflineService>().ReadConfiguration(provider);
            }
            ((IApplicationService)Factory.GetService(typeof(IApplicationService))).Start();
            Creation = Factory.GetService<ISampleCreationService>();
            Execution = Factory.GetService<ISampleExecutionService>();
            Administration = Factory.GetService<ISchedulerAdministrationService>();
            // The host's own client opens its session as role GC1 and then locks under the data
            // system name "CDS one"; Dispose releases that lock.
            Connect(Client, "GC1");
            Assert.True(Administration.Lock(Client, "CDS one"));
        }

        public void Connect(string client, string role)
        {
            // The client string must parse as a Guid; the callers here always pass a
            // Guid.NewGuid().ToString() value.
            Factory.GetService<IMachineLocalService>().OpenClientSession(new Guid(client), ClientLocation.Remote, role, "CDS");
        }

        public ISample Sample(string definition, string id)
        {
            // The id is used both as the sample id and as its second identifier argument.
            return Creation.CreateSample(SampleBuilder.From(definition, false).JobBuilder, id, id);
        }

        /// <summary>The creation services that share 021's script checker: local, offline and remote offline.</summary>
        public ISampleCreationService[] CreationServices()
        {
            // All three services are built over the same machine data service, so validation
            // results can be compared across them in one loop.
            var data = Factory.GetService<IMachineDataService>();
            return new[] { Creation, new Offline.OfflineSampleCreationService(data), new Remote.OfflineSchedulerService(data) };
        }

        /// <summary>Waits until every sample is in a final state.</summary>
        public void WaitFor(params ISample[] samples)
        {
            WaitFor(s => s.State.IsFinalState(), samples);
        }

        public void WaitFor(Func<ISample, bool> condition, params ISample[] samples)
        {
            // The deadline is 40 seconds from the first call, polled every 20 ms; once it passes,
            // the loop exits without throwing.
            var end = DateTime.Now.AddSeconds(40);
            while (!samples.All(condition) && DateTime.Now < end)
            {
                Thread.Sleep(20);
            }
            // On timeout, Assert.All names each sample that still fails the condition, with its id
            // and current state.
            Assert.All(samples, s => Assert.True(condition(s), s.SampleId + " is " + s.State));
        }

        public void Dispose()
        {
            Administration.Unlock(Client);
            ((IApplicationService)Factory.GetService(typeof(IApplicationService))).Stop();
        }
    }

    public class SchedulerJobs
    {
        public const string Incubation = @"<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='Incubate' version='1.0.0' entryPoint='Incubate'>
  <ReturnValue><DoubleParameterDescription name='result' typeName='Float' defaultValue='0' minValue='0' maxValue='1000' /></ReturnValue>
  <MethodParameters>
    <DoubleParameterDescription name='incubationTime' defaultValue='2' minValue='0' maxValue='5000' unitFamily='Time' displayUnit='s' />
  </MethodParameters>
  <SampleParameters>
    <IntParameterDescription name='count' defaultValue='2' minValue='1' maxValue='10' />
  </SampleParameters>
  <Script>procedure Incubate(incubationTime : Time, count : Integer) : Float
var i: Integer
    total: Float
begin
   total = 0.0
   MoveToHome()
   for i = 1 to count do
      Wait(time = incubationTime)
      total = total + 1.5
   end
   return total
end</Script>
</Cycle>";

        // Holds an incubator position while it incubates, then keeps the injector busy.
        public const string Overlapped = @"<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='Overlap' version='1.0.0' entryPoint='Overlap'>
  <MethodParameters>
    <DoubleParameterDescription name='analysisTime' defaultValue='2' minValue='0' maxValue='5000' unitFamily='Time' displayUnit='s' />
  </MethodParameters>
  <SampleParameters>
    <DoubleParameterDescription name='incubationTime' defaultValue='3' minValue='0' maxValue='5000' unitFamily='Time' displayUnit='s' />
  </SampleParameters>
  <Metadata><Item name='Overlappable' value='true' /></Metadata>
  <Script>procedure Overlap(incubationTime : Time, analysisTime : Time)
var position: Integer
begin
   position = Allocate(resource = pal.Incubator1)
   WaitOverlap(time = incubationTime)
   SetBusy(time = analysisTime, resource = pal.Injector1)
   Release(resource = pal.Incubator1, position = position)
end</Script>
</Cycle>";

        /// <summary>
        /// For each of the three creation services, this checks that a procedure, a method built on
        /// it and a sample validate, and that a faulty script fails.
        /// </summary>
        [Fact]
        public void CreatesAndValidatesMethodsProceduresAndSamplesLocallyAndOffline()
        {
            using (var host = new SchedulerHost())
            {
                foreach (var service in host.CreationServices())
                {
                    ErrorLogger log;
                    var procedure = service.CreateProcedure("Soak", "procedure Soak(soakTime : Time = 5 s)\nbegin\n   Wait(time = soakTime)\nend");
                    Assert.True(service.ValidateProcedure(host.Client, procedure, out log));
                    // The default value "= 5 s" in the signature does not change the parameter
                    // list, which holds just soakTime.
                    Assert.Equal(new[] { "soakTime" }, service.GetProcedureParameterDescriptions(procedure).Select(d => d.Name));

                    // A method calls the procedure with its parameter values; it checks as one.
                    var method = service.CreateMethod("Soak3", null, new Dictionary<string, object> { { "soakTime", 3.0 } }, ScriptReturnValueType.None, procedure);
                    Assert.True(service.ValidateMethod(host.Client, method, out log));
                    Assert.True(service.ValidateSample(host.Client, host.Sample(Incubation, "S1"), out log));

                    // A script with errors is refused with its messages and their positions.
                    var wrong = service.CreateMethod("Wrong", "procedure Wrong()\nvar n: Integer\nbegin\n   n = \"three\"\n   Wait(time = true)\nend");
                    Assert.False(service.ValidateMethod(host.Client, wrong, out log));
                    Assert.Equal(new[] { 5, 6 }, log.ToArray().Select(e => e.SelectionStartScriptLine));
                    Assert.False(wrong.IsValid);
                    // An invalid method has no readable parameter list, so asking for one throws.
                    Assert.Throws<PalOperationFailedException>(() => service.GetProcedureParameterDescriptions(wrong));
                }
            }
        }

        [Fact]
        public void RefusesASampleWithAMistakeWithItsReason()
        {
            using (var host = new SchedulerHost())
            {
                foreach (var service in host.CreationServices())
                {
                    // A sample checked before it is queued: a syntax error, then a call on an object the machine lacks.
                    foreach (var mistake in new[] { Incubation.Replace("to count do", "to count"), Incubation.Replace("MoveToHome()", "SetBusy(time = 1 s, resource = pal.MiddleArm)") })
                    {
                        ErrorLogger log;
                        var sample = host.Sample(mistake, "M1");
                        Assert.False(service.ValidateSample(host.Client, sample, out log));
                        Assert.NotEmpty(log.ToArray());
                        Assert.False(sample.IsValid);
                        // Refusing the sample also sets its state to Refused and copies the last
                        // logged reason into InvalidReason.
                        Assert.Contains(log.LastErrorReason, sample.InvalidReason);
                        Assert.Equal(SampleState.Refused, sample.State);
                    }
                }
            }
        }

        [Fact]
        public void SchedulesABatchAndComputesItsTiming()
        {
            using (var host = new SchedulerHost())
            {
                // Three overlappable samples share the robot and the GC and take turns in the
                // incubator's positions.
                var ids = new[] { "O1", "O2", "O3" };
                host.Execution.CalculateSchedule(host.Client, ids.Select(id => host.Sample(Overlapped, id)).ToList());
                // ReadSchedule is asked only for the three ids, so only their timings come back.
                var schedule = host.Execution.ReadSchedule(ids, true).SampleTimings.ToList();
                // Each sample reports a duration of 7, and they start at 0, 3 and 8.
                Assert.Equal(new[] { 0, 3, 8 }, schedule.Select(t => t.StartTime));
                Assert.All(schedule, t => Assert.Equal(7, t.Duration));
                // The index of the WaitOverlapped block's incubator position runs 0, 1, 0: the
                // first two samples hold different positions, and the third takes position 0
                // again.
                Assert.Equal(new[] { 0, 1, 0 }, schedule.Select(t => t.ActionBlocks.Single(b => b.Type == ActionBlockType.WaitOverlapped).AssignedResourceIndex));
                host.Execution.DeleteSchedule();
                // After DeleteSchedule the same query returns no timings.
                Assert.Empty(host.Execution.ReadSchedule(ids, true).SampleTimings);

                // The overlapping scheduler runs them by that schedule; the standard one refuses
                // them, one after the other.
                var overlapped = ids.Select(id => host.Sample(Overlapped, "X" + id)).ToArray();
                // The true flag selects the overlapping scheduler, which accepts the Overlappable
                // metadata.
                host.Execution.ExecuteSamples(host.Client, overlapped, true);
                host.WaitFor(s => s.State == SampleState.Running, overlapped[0]);
                // While the first sample runs, the schedule covers all three queued samples.
                Assert.Equal(3, host.Execution.ReadEntireSchedule().SampleTimings.Count());
                Assert.Equal("XO1", host.Execution.GetSequenceStatus(host.Client).CurrentSample.SampleId);
                host.WaitFor(overlapped);
                Assert.All(overlapped, s => Assert.Equal(SampleState.Done, s.State));

                var standard = host.Sample(Overlapped, "Y1");
                // With false the standard scheduler runs the sample and refuses it, so WaitFor
                // ends on the Refused state.
                host.Execution.ExecuteSamples(host.Client, new[] { standard }, false);
                host.WaitFor(standard);
                Assert.Equal(SampleState.Refused, standard.State);
                Assert.Equal("Cannot execute overlappable scripts", standard.InvalidReason);
            }
        }

        [Fact]
        public void ReadsBackATimingItWrote()
        {
            // A single robot block is written and read back as the schedule's action block list.
            var block = new ActionBlockTimingInformation(7, ActionBlockType.PutIncubator, ResourceType.Robot, "Robot", 0, 10, 20);
            var written = new TimingInformation(new[] { new ResourceDescription("Robot", ResourceType.Robot, 1) },
                new[] { new SampleTimingInformation("S1", 0, new IActionBlockTimingInformation[0]), new SampleTimingInformation("S2", 3, new IActionBlockTimingInformation[0]) },
                new[] { block });
            // The timing's XML goes inside a wrapping Schedule element, because WriteXml writes
            // only the content.
            var text = new StringWriter();
            using (var writer = System.Xml.XmlWriter.Create(text))
            {
                writer.WriteStartElement("Schedule");
                written.WriteXml(writer);
                writer.WriteEndElement();
            }
            // The reader starts from an empty resource list; only the samples and blocks are
            // checked after reading.
            var read = new TimingInformation(new IResourceDescription[0]);
            var reader = System.Xml.XmlReader.Create(new StringReader(text.ToString()));
            // MoveToContent places the reader on the Schedule element that ReadXml expects.
            reader.MoveToContent();
            read.ReadXml(reader);
            Assert.Equal(new[] { "S1", "S2" }, read.SampleTimings.Select(t => t.SampleId));
            // Neither sample has any action blocks, so both durations read back as 0.
            Assert.All(read.SampleTimings, t => Assert.Equal(0, t.Duration));
            Assert.Equal(20, read.ActionBlockTimings.Single().Duration);
        }

        [Fact]
        public void TwoThreadsTakeALastActionBlockOnce()
        {
            // Only one block is queued, so at most one of the two threads can take it.
            var queue = new ActionBlockQueue();
            var block = new EmptyActionBlock();
            queue.AddActionBlock(block);
            var taken = new object[2];
            var threads = new[] { 0, 1 }.Select(i => new Thread(() =>
            {
                // An exception is stored in place of a result, so a failing thread shows up in the
                // taken array instead of being lost.
                try { taken[i] = queue.GetNextActionBlock(); }
                catch (Exception e) { taken[i] = e; }
            })).ToArray();

            // Both threads find the block counted, then wait for the queue's lock.
            var syncObject = typeof(ActionBlockQueue).GetField("syncObject", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            // Holding the queue's private static lock keeps both threads out of
            // GetNextActionBlock's locked section until both are blocked.
            lock (syncObject)
            {
                foreach (var thread in threads)
                    thread.Start();
                // A thread blocked on the monitor reports the WaitSleepJoin flag; the loop waits
                // until both do before releasing the lock.
                while (threads.Any(t => (t.ThreadState & ThreadState.WaitSleepJoin) == 0))
                    Thread.Sleep(10);
            }
            foreach (var thread in threads)
                thread.Join();
            // Exactly one thread gets the block and the other gets null, with no exception.
            Assert.Contains(block, taken);
            Assert.Contains(null, taken);
        }

        [Fact]
        public void ExecutesSamplesAndReportsTheirStatesAndLogs()
        {
            using (var host = new SchedulerHost())
            {
                var states = new List<string>();
                // The handler runs on scheduler threads, so the list is locked both here and in
                // the wait condition.
                host.Execution.SampleStateChanged += (sender, e) => { lock (states) states.Add(e.SampleId + ":" + e.NewState); };
                var samples = new[] { host.Sample(Incubation, "E1"), host.Sample(Incubation, "E2") };
                host.Execution.ExecuteSamples(host.Client, samples, false);
                // A sample's log is closed before its final state is told.
                host.WaitFor(s => { lock (states) return states.Contains(s.SampleId + ":Done"); }, samples);

                // Events other than Running and Done are filtered out; E1 must finish before E2
                // starts.
                Assert.Equal(new[] { "E1:Running", "E1:Done", "E2:Running", "E2:Done" }, states.Where(e => e.EndsWith("Running") || e.EndsWith("Done")));
                var log = host.Execution.GetExecutionLogAsDto(host.Client, "E2");
                Assert.Equal(SampleState.Done, log.FinalState);
                // The script starts total at 0.0 and adds 1.5 once per pass; with the default
                // count of 2 it returns 3.0.
                Assert.Equal(3.0, log.ReturnValue);
                // The log records the call with the defaults: incubationTime 2 s and count 2.
                Assert.Contains("Function called: 'Incubate(incubationTime = 2 s, count = 2)'", log.ExecutionLog);
                // Asking for the log of a sample that was never run throws.
                Assert.Throws<PalOperationFailedException>(() => host.Execution.GetExecutionLogAsDto(host.Client, "E3"));
            }
        }

        [Fact]
        public void PlaysSamplesOfflineWithNoOneListening()
        {
            using (var host = new SchedulerHost())
            {
                // This service is built directly over the machine data service, and no event
                // handlers are attached to it.
                var offline = new Remote.OfflineSchedulerService(host.Factory.GetService<IMachineDataService>());
                var sample = host.Sample(Incubation, "P1");
                offline.ExecuteSamples(host.Client, new[] { sample }, false);
                host.WaitFor(sample);
                Assert.Equal(SampleState.Done, sample.State);
            }
        }

        [Fact]
        public void StopsAndAbortsRunningSamples()
        {
            using (var host = new SchedulerHost())
            {
                // The handler counts SequenceAborted events; exactly one is expected for the
                // single abort.
                int aborted = 0;
                host.Execution.SequenceAborted += (sender, e) => aborted++;
                var samples = new[] { "A1", "A2", "A3" }.Select(id => host.Sample(Overlapped, id)).ToArray();
                host.Execution.ExecuteSamples(host.Client, samples, true);
                host.WaitFor(s => s.State == SampleState.Running, samples[0]);
                var status = host.Execution.GetSampleExecutionStatus(host.Client);
                Assert.True(status.IsRunning);
                // With the overlapping scheduler, only the first sample is Running while the other
                // two stay Parsed.
                Assert.Equal(new[] { "A1:Running", "A2:Parsed", "A3:Parsed" }, status.SampleStates.Select(s => s.SampleId + ":" + s.State));

                // Stopping lets the running samples finish and drops those that have not begun;
                // aborting ends the rest at once.
                host.Execution.StopMySamples(host.Client);
                // The states are read right after StopMySamples returns, and the waiting samples
                // are already Deleted.
                Assert.Equal(new[] { SampleState.Running, SampleState.Deleted, SampleState.Deleted }, samples.Select(s => s.State).ToArray());
                host.Execution.AbortAllSamples();
                host.WaitFor(samples);
                Assert.Equal(SampleState.Aborted, samples[0].State);
                Assert.Equal(1, aborted);
            }
        }

        [Fact]
        public void StepsThroughASample()
        {
            using (var host = new SchedulerHost())
            {
                var stops = new List<string>();
                var stopped = new AutoResetEvent(false);
                // The AutoResetEvent is reset by each WaitOne, so every wait below needs one new
                // stop.
                host.Creation.StoppedAtNextActivity += (sender, e) => { stops.Add(e.SampleId + ":" + e.NextActivity.ActivityName); stopped.Set(); };
                var sample = host.Sample(Incubation, "T1");
                host.Creation.ExecuteSampleForTesting(host.Client, sample, true, false);
                // The first stop is before MoveToHome; StepToNextActivity then moves to the Wait
                // stop.
                Assert.True(stopped.WaitOne(10000));
                Assert.Equal(SampleState.Running, sample.State);
                host.Creation.StepToNextActivity();
                Assert.True(stopped.WaitOne(10000));
                // After stepping is turned off, the sample runs to Done without further stops, so
                // only two stops are recorded.
                host.Creation.DisableStepwiseExecution();
                host.WaitFor(sample);
                Assert.Equal(SampleState.Done, sample.State);
                Assert.Equal(new[] { "T1:MoveToHome", "T1:Wait" }, stops);
            }
        }

        [Fact]
        public void AdministersSettingsAccessAndLocksPerClient()
        {
            using (var host = new SchedulerHost())
            {
                var admin = host.Administration;
                Assert.Contains("robotName=\"TestMachine\"", admin.GetSystemConfigurationInformation());
                var settings = admin.ReadSchedulerSettings();
                settings.BufferTime = 10;
                // WriteSchedulerSettings returns the stored settings, and a later read shows the
                // same value.
                Assert.Equal(10, admin.WriteSchedulerSettings(host.Client, settings).BufferTime);
                Assert.Equal(10, admin.ReadSchedulerSettings().BufferTime);
                settings.BufferTime = 4000;
                // A BufferTime of 4000 is refused with an exception.
                Assert.Throws<PalOperationFailedException>(() => admin.WriteSchedulerSettings(host.Client, settings));
                settings.BufferTime = 0;
                // BufferTime is written back as 0 before the access checks.
                admin.WriteSchedulerSettings(host.Client, settings);

                // A second data system may lock beside the first, one of another role only; in
                // exclusive mode the first one's lock keeps it out.
                var second = Guid.NewGuid().ToString();
                var sameRole = Guid.NewGuid().ToString();
                host.Connect(second, "GC2");
                host.Connect(sameRole, "GC1");
                // sameRole shares the role GC1 with the host's locked client, so it cannot lock.
                Assert.False(admin.CanLock(sameRole));
                admin.SetAccessMode(host.Client, SchedulerAccessMode.ExclusiveOwnership);
                Assert.Equal(SchedulerAccessMode.ExclusiveOwnership, admin.GetAccessMode());
                // In exclusive mode the host client's lock keeps a client of another role out as
                // well, and that client's ready-state query is denied.
                Assert.False(admin.Lock(second, "CDS two"));
                Assert.Throws<PalAccessDeniedException>(() => host.Execution.IsCdsReady(second));
                admin.SetAccessMode(host.Client, SchedulerAccessMode.Normal);
                Assert.True(admin.Lock(second, "CDS two"));
                // Connected data systems are listed by the names given to Lock, in locking order.
                Assert.Equal(new[] { "CDS one", "CDS two" }, admin.GetConnectedCds());

                host.Execution.SetCdsReady(second, false);
                Assert.False(host.Execution.IsCdsReady(second));
                // The ready flag is kept per client; clearing it for the second client leaves the
                // host's client ready.
                Assert.True(host.Execution.IsCdsReady(host.Client));
                host.Execution.SetCdsReady(second, true);
                Assert.True(host.Execution.IsCdsReady(second));
                // Unlocking removes the second client's data system name from the connected list.
                admin.Unlock(second);
                Assert.Equal(new[] { "CDS one" }, admin.GetConnectedCds());
            }
        }


        // A script file as the scheduler stores it: the cycle with its metadata and parameters.
        private const string SoakScript = @"<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='Soak' scriptVersion='1.0' entryPoint='Soak'>
  <ReturnValue />
  <Metadata><Parameter name='Overlappable' value='false' /><Parameter name='WaitForCdsBeforeStart' value='false' /><Parameter name='WaitForChromatographBeforeStart' value='false' /></Metadata>
  <Description>Soaks a vial</Description>
  <SampleParameters><IntParameterDescription name='count' hasDefault='true' defaultValue='2' /></SampleParameters>
  <MethodParameters><DoubleParameterDescription name='soakTime' hasDefault='true' defaultValue='5' displayUnit='s' /></MethodParameters>
  <Script>procedure Soak(soakTime : Time, count : Integer)
begin
   Wait(time = soakTime)
end</Script>
</Cycle>";

        [Fact]
        public void StoresScriptsMethodsAndJobsAndImportsFromAUsbFolder()
        {
            // The USB disk is the folder USBDisk\Scripts below the current directory. Mono takes that name
            // literally when it lists or moves folders, while under MONO_IOMAP (as CI runs) it opens files in
            // USBDisk/Scripts: the scripts go into both.
            var usb = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var workingDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = usb;
            // An eight-character random suffix keeps the script, method and job names apart from
            // any left in storage.
            var id = Guid.NewGuid().ToString("N").Substring(0, 8);
            string script = "Soak" + id, method = "Method" + id, job = "Job" + id;
            foreach (var scripts in new[] { "stage", "USBDisk/Scripts" })
            {
                Directory.CreateDirectory(scripts);
                File.WriteAllText(Path.Combine(scripts, script + ".xml"), SoakScript);
                File.WriteAllText(Path.Combine(scripts, "Broken" + id + ".xml"), "<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='Broken' />");
            }
            // The staged copy is moved to the literal backslash name; the finally block moves it
            // back before the directory is deleted.
            Directory.Move("stage", "USBDisk\\Scripts");
            try
            {
                var storage = new LocalScriptStorageService();
                Assert.Contains(script, storage.GetScriptFilesOnUsbDisk());
                storage.ImportScriptFile(script);
                Assert.Contains(script, storage.GetAllStoredScriptNames());
                Assert.Equal("Soaks a vial", storage.GetScript(script).Description);
                // The Broken file has a Cycle element but no script, so importing it throws and
                // stores nothing.
                Assert.Throws<PalInvalidOperationException>(() => storage.ImportScriptFile("Broken" + id));
                Assert.DoesNotContain("Broken" + id, storage.GetAllStoredScriptNames());

                // A method takes the script's method parameters, a job the sample parameters.
                storage.CreateMethod(script, method);
                Assert.Throws<PalOperationFailedException>(() => storage.CreateMethod(script, method));
                Assert.True(storage.HasMethod(Guid.Empty, method));
                // Methods are addressed as "method.script" and jobs as "job.method".
                storage.CreateJob(method + "." + script, job);
                storage.CopyJob(job + "." + method, job + "Copy");
                Assert.Equal(new[] { job + "." + method, job + "Copy." + method }, storage.GetJobQueue().Where(j => j.EndsWith(method)));
                // Moving the copy to index 0 puts it at the head of the job queue.
                storage.MoveJob(job + "Copy." + method, 0);
                Assert.Equal(job + "Copy." + method, storage.GetJobQueue().First());
                // The job takes the sample parameter default of 2 from SoakScript.
                Assert.Equal(2, storage.GetJob(job + "." + method).SampleParameters.Single(p => p.Name == "count").Value);

                // What is in use can't be deleted.
                Assert.False(storage.CanDeleteScript(Guid.Empty.ToString(), script));
                Assert.False(storage.CanDeleteMethod(Guid.Empty.ToString(), method));
                Assert.False(storage.CanDeleteJob(Guid.Empty.ToString(), job + "." + method));
                storage.DeleteJob(job + "." + method);
                storage.DeleteJob(job + "Copy." + method);
                Assert.True(storage.CanDeleteMethod(Guid.Empty.ToString(), method));
                storage.DeleteMethod(method);
                Assert.True(storage.CanDeleteScript(Guid.Empty.ToString(), script));
                storage.DeleteScript(script);
                Assert.DoesNotContain(script, storage.GetAllStoredScriptNames());
            }
            finally
            {
                Directory.Move("USBDisk\\Scripts", "stage");
                Environment.CurrentDirectory = workingDirectory;
                Directory.Delete(usb, true);
            }
        }
    }
}
