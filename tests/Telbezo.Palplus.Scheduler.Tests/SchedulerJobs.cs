using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Session;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition;
using Telbezo.Palplus.Scheduler;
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
        public readonly ISchedulerTestingService Testing;

        public SchedulerHost()
        {
            using (var provider = new FilePalPlusDataProvider(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineConfiguration.xml")))
            {
                Factory.GetService<IMachineOfflineService>().ReadConfiguration(provider);
            }
            ((IApplicationService)Factory.GetService(typeof(IApplicationService))).Start();
            Creation = Factory.GetService<ISampleCreationService>();
            Execution = Factory.GetService<ISampleExecutionService>();
            Administration = Factory.GetService<ISchedulerAdministrationService>();
            Testing = Factory.GetService<ISchedulerTestingService>();
            Connect(Client, "GC1");
            Assert.True(Administration.Lock(Client, "CDS one"));
        }

        public void Connect(string client, string role)
        {
            Factory.GetService<IMachineLocalService>().OpenClientSession(new Guid(client), ClientLocation.Remote, role, "CDS");
        }

        public ISample Sample(string definition, string id)
        {
            return Creation.CreateSample(SampleBuilder.From(definition, false).JobBuilder, id, id);
        }

        /// <summary>Waits until every sample is in a final state.</summary>
        public void WaitFor(params ISample[] samples)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!samples.All(s => s.State.IsFinalState()) && DateTime.Now < end)
            {
                Thread.Sleep(20);
            }
            Assert.All(samples, s => Assert.True(s.State.IsFinalState(), s.SampleId + " is " + s.State));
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

        [Fact]
        public void SchedulesABatchAndComputesItsTiming()
        {
            using (var host = new SchedulerHost())
            {
                var ids = new[] { "O1", "O2", "O3" };
                host.Execution.CalculateSchedule(host.Client, ids.Select(id => host.Sample(Overlapped, id)).ToList());
                var schedule = host.Execution.ReadSchedule(ids, true);
                foreach (var t in schedule.SampleTimings)
                    Console.WriteLine(t.SampleId + " " + t.StartTime + " " + t.Duration + ": " + string.Join(", ", t.ActionBlocks.Select(b => b.Type + "@" + b.AssignedResourceType + b.AssignedResourceIndex)));
                host.Execution.DeleteSchedule();
                Console.WriteLine(host.Execution.ReadSchedule(ids, true).SampleTimings.Count());

                var samples = ids.Select(id => host.Sample(Overlapped, "X" + id)).ToArray();
                host.Execution.ExecuteSamples(host.Client, samples, true);
                Thread.Sleep(500);
                var entire = host.Execution.ReadEntireSchedule();
                Console.WriteLine("entire " + entire.SampleTimings.Count());
                host.WaitFor(samples);
                Console.WriteLine(string.Join(",", samples.Select(s => s.State)));
            }
        }

        [Fact]
        public void CreatesAndValidatesMethodsProceduresAndSamples()
        {
            using (var host = new SchedulerHost())
            {
                ErrorLogger log;
                var procedure = host.Creation.CreateProcedure("Soak", "procedure Soak(soakTime : Time = 5 s)\nbegin\n   Wait(time = soakTime)\nend");
                Assert.True(host.Creation.ValidateProcedure(host.Client, procedure, out log));
                Assert.Equal(new[] { "soakTime" }, host.Creation.GetProcedureParameterDescriptions(procedure).Select(d => d.Name));

                var method = host.Creation.CreateMethod("Soak3", null, new Dictionary<string, object> { { "soakTime", 3.0 } }, ScriptReturnValueType.None, procedure);
                Assert.True(host.Creation.ValidateMethod(host.Client, method, out log));

                var sample = host.Sample(Incubation, "S1");
                Assert.True(host.Creation.ValidateSample(host.Client, sample, out log));

                var wrong = host.Creation.CreateProcedure("Wrong", "procedure Wrong()\nvar n: Integer\nbegin\n   n = \"three\"\nend");
                Assert.False(host.Creation.ValidateProcedure(host.Client, wrong, out log));
                Assert.NotEqual(0, log.ErrorCount);
            }
        }

        [Fact]
        public void ExecutesSamples()
        {
            using (var host = new SchedulerHost())
            {
                var states = new List<string>();
                host.Execution.SampleStateChanged += (s, e) => { lock (states) states.Add(e.SampleId + ":" + e.NewState); };
                var samples = new[] { host.Sample(Incubation, "E1"), host.Sample(Incubation, "E2") };
                host.Execution.ExecuteSamples(host.Client, samples, false);
                host.WaitFor(samples);
                Assert.All(samples, s => Assert.Equal(SampleState.Done, s.State));
                Console.WriteLine(string.Join(", ", states));
            }
        }
    }
}
