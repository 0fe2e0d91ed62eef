/*
 * Builds samples from two cycle definitions held as constants, prepares them as the scheduler
 * would, and checks parsing, validation, timing, overlapped scheduling, execution, logging,
 * parameter factories, encrypted sources and method and script caching. For each test the
 * constructor reads MachineConfiguration.xml into a new offline factory, keeps its data, execution
 * and status services, wraps them in a MachineLayerAccess and loads the script grammar. Prepare
 * then ties a sample's context, logger and parser environment to those services. Every sample here
 * goes through Prepare before it is validated, timed or parsed, and is run only in the order
 * Enqueue, Parse, Execute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Remote;
using Xunit;

namespace Telbezo.Palplus.SampleLibrary.Tests
{
    /// <summary>
    /// Samples made from script definitions, checked, timed, overlapped and run on 016's offline
    /// simulated machine (MachineConfiguration.xml), prepared the way the scheduler prepares them.
    /// </summary>
    public class SampleTests
    {
        // Incubates a vial count times and returns a figure computed on the way.
        private const string Incubation = @"<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='Incubate' version='1.0.0' entryPoint='Incubate'>
  <ReturnValue><DoubleParameterDescription name='result' typeName='Float' defaultValue='0' minValue='0' maxValue='1000' /></ReturnValue>
  <MethodParameters>
    <DoubleParameterDescription name='incubationTime' defaultValue='30' minValue='0' maxValue='5000' unitFamily='Time' displayUnit='s' />
  </MethodParameters>
  <SampleParameters>
    <IntParameterDescription name='count' defaultValue='2' minValue='1' maxValue='10' />
  </SampleParameters>
  <Metadata><Item name='WaitForCdsBeforeStart' value='false' /></Metadata>
  <Description>Incubation</Description>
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
   do
      raise PalOperationFailedException with ""no vial""
   on PalOperationFailedException do
      total = total * 10.0
   end
   return total
end</Script>
  <Resources><ResourceSet culture=''><Text key='Title'>Incubation</Text></ResourceSet></Resources>
</Cycle>";

        // Takes an incubator position, incubates there while other samples go on, then keeps
        // the injector busy for the analysis.
        private const string Overlapped = @"<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='Overlap' version='1.0.0' entryPoint='Overlap'>
  <MethodParameters>
    <DoubleParameterDescription name='analysisTime' defaultValue='20' minValue='0' maxValue='5000' unitFamily='Time' displayUnit='s' />
  </MethodParameters>
  <SampleParameters>
    <DoubleParameterDescription name='incubationTime' defaultValue='30' minValue='0' maxValue='5000' unitFamily='Time' displayUnit='s' />
  </SampleParameters>
  <Metadata><Item name='Overlappable' value='true' /></Metadata>
  <Script>procedure Overlap(incubationTime : Time, analysisTime : Time)
var position: Integer
begin
   position = Allocate(resource = pal.Incubator1)
   MoveToHome()
   WaitOverlap(time = incubationTime)
   MoveToHome()
   SetBusy(time = analysisTime, resource = pal.Injector1)
   Release(resource = pal.Incubator1, position = position)
end</Script>
</Cycle>";

        // The logger keeps only the newest few files of its folder, so it gets a folder of its own.
        private static readonly string ExecutionLogs = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "SampleLibrary.Tests.ExecutionLogs")).FullName;

        /// <summary>
        /// Given to scripts that are checked outside a sample, in Checked.
        /// </summary>
        private readonly IMachineDataService data;
        private readonly IMachineExecutionService execution;
        private readonly IMachineStatusService status;
        /// <summary>
        /// One access object shared by every sample a test prepares; the scheduling test also takes
        /// the available resources from it.
        /// </summary>
        private readonly MachineLayerAccess access;

        public SampleTests()
        {
            var factory = PalPlusMachineServiceFactory.CreateOffline(TimeSpan.FromMilliseconds(1));
            using (var provider = new FilePalPlusDataProvider(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineConfiguration.xml")))
            {
                // Reading the configuration fills the offline machine that the services below
                // share.
                factory.GetService<IMachineOfflineService>().ReadConfiguration(provider);
            }
            data = factory.GetService<IMachineDataService>();
            execution = factory.GetService<IMachineExecutionService>();
            status = factory.GetService<IMachineStatusService>();
            access = new MachineLayerAccess(data, execution, status);
            // The grammar is loaded before any script is created or parsed.
            ScriptFactory.LoadGrammar();
        }

        /// <summary>What the scheduler's PrepareSample gives a sample before it parses it.</summary>
        private ISample Prepare(ISample sample, ErrorReaction reaction = ErrorReaction.OnErrorAbortAllSamples)
        {
            sample.Context.ClientId = "client";
            sample.Context.MachineLayerAccess = access;
            sample.Context.SchedulerSettings = new DefaultOfflineSchedulerSettings { ErrorReactionMode = reaction, AutomaticResetOnError = false };
            // The logger keeps up to 500 lines in memory (the capacity test below uses 2) and
            // writes its file into the shared ExecutionLogs folder.
            sample.Context.ExecutionLogger = new SampleExecutionMemoryLogger(500, "client", sample.SampleId, sample.Script.MethodName, ExecutionLogs, 5, true, true);
            // The environment is built from the sample itself, its error logger, the machine
            // object cache and the three machine services.
            sample.Context.ParserEnvironment = new ParserEnvironment(sample, sample.Context.ErrorLogger, access.MachineObjectCache, status, data, execution);
            sample.AssignedClientId = "client";
            sample.AssignedExecutionLogger = sample.Context.ExecutionLogger;
            ((ParserValidator)sample).ParserEnvironment = sample.Context.ParserEnvironment;
            sample.ParserEnvironment.SchedulerSettings = sample.Context.SchedulerSettings;
            return sample;
        }

        private ISample Prepare(string definition, string sampleId)
        {
            // The definition is built without the import flag, and the sample id is also used as
            // the second argument of Create.
            return Prepare(((ISampleBuilder)SampleBuilder.From(definition, false).JobBuilder).Create(sampleId, sampleId));
        }

        private ParserValidator Checked(ParserValidator script, ErrorLogger log)
        {
            // A script made outside a sample has no data service in its environment until it is
            // set here.
            script.ParserEnvironment.MachineDataService = data;
            // Parse must succeed; Validate then adds its findings to the log, and the caller reads
            // IsValid afterwards.
            Assert.True(script.Parse(log));
            script.Validate(log);
            return script;
        }

        [Fact]
        public void ChecksAMethodAProcedureAndASampleAndReportsTypeErrorsWithTheirPosition()
        {
            var log = new ErrorLogger();
            // A program that returns 2 * 3 is checked and parses to a Program node.
            var method = Checked((ParserValidator)ScriptFactory.CreateMethodFromScript("Home", "program Home() : Integer\nbegin\n   MoveToHome()\n   return 2 * 3\nend"), log);
            Assert.True(method.IsValid);
            Assert.IsType<Program>(method.ParsedScript);

            var procedure = ScriptFactory.CreateProcedureFromScript("Soak", "procedure Soak(soakTime : Time = 5 s)\nbegin\n   Wait(time = soakTime)\nend");
            // The procedure is wrapped into a module, whose entry procedure lists the soakTime
            // parameter.
            var module = (ParserValidator)ScriptFactory.CreateModuleFromProcedure(procedure);
            Checked(module, log);
            Assert.True(module.IsValid);
            Assert.Equal("soakTime", module.ParserEnvironment.ModuleEntryProcedure.Single().Name);

            var sample = Prepare(Incubation, "S1");
            Assert.True(sample.Validate(sample.Context.ErrorLogger));
            Assert.True(((ParserValidator)sample).IsValid);

            // The log is shared with the checks above, which passed, so its errors come only from
            // this script: assigning a string to an Integer, and passing true where Wait expects a
            // time.
            var wrong = Checked((ParserValidator)ScriptFactory.CreateMethodFromScript("Wrong", "program Wrong()\nvar n: Integer\nbegin\n   n = \"three\"\n   Wait(time = true)\nend"), log);
            Assert.False(wrong.IsValid);
            var errors = log.ToArray().Where(e => e.EntryType == IssueType.Error).ToList();
            Assert.Equal(new[] { 4, 5 }, errors.Select(e => e.SelectionStartScriptLine));
            Assert.Equal(new[] { 8, 9 }, errors.Select(e => e.SelectionStartScriptColumn));
        }

        [Fact]
        public void CalculatesTheTimingOfASampleFromItsActivities()
        {
            // MoveToHome takes 4 s, each Wait its time: 4 + 2 x 30 s. A sample that can't
            // overlap holds the robot, every incubator position and the GC for all of it.
            var sample = Prepare(Incubation, "S1");
            var timing = sample.CalculateTimingInformation(sample.Context.ErrorLogger);
            Assert.Equal(64, timing.Duration);
            Assert.Equal(new[] { ActionBlockType.PrepareSample }.Concat(Enumerable.Repeat(ActionBlockType.WaitOverlapped, 6)).Concat(new[] { ActionBlockType.SetBusy }),
                timing.ActionBlocks.Select(b => b.Type));
            // Each block lasts the full 64 s rather than only its own part of the run.
            Assert.All(timing.ActionBlocks, b => Assert.Equal(64, b.Duration));

            // An overlappable sample books the robot only while it moves; its incubation lasts as
            // long as the sample parameter it names says.
            var overlapped = Prepare(Overlapped, "S2");
            timing = overlapped.CalculateTimingInformation(overlapped.Context.ErrorLogger);
            Assert.Equal(new[] { ActionBlockType.PutIncubator, ActionBlockType.WaitOverlapped, ActionBlockType.InjectSample, ActionBlockType.SetBusy, ActionBlockType.PutTray },
                timing.ActionBlocks.Select(b => b.Type).ToArray());
            var incubation = (ActionBlockTimingInfoEntity)timing.ActionBlocks[1];
            // The incubation block starts at 0 and lasts 8 s before extension; with
            // incubationTime's default of 30 s added, it makes the 38 s used in the scheduling
            // test.
            Assert.Equal(new[] { 0, 8 }, new[] { incubation.StartTime, incubation.Duration });
            // At run time the block is lengthened by the value of this sample parameter.
            Assert.Equal("incubationTime", incubation.DurationExtensionVariableName);
        }

        [Fact]
        public void OverlapsTheJobsOfParsedSamplesWithoutClashingOnAResource()
        {
            var schedule = new JobList();
            var jobs = new List<Job>();
            foreach (var id in new[] { "S1", "S2", "S3" })
            {
                var sample = Prepare(Overlapped, id);
                var timing = sample.CalculateTimingInformation(sample.Context.ErrorLogger);
                // A job is built from the timing, the sample's list parameters and the resources
                // the machine offers.
                var job = TimingInformationFactory.CreateJobFromEntity(timing, sample, sample.Script.SampleListParameters, access.GetAvailableResources());
                // AddOverlapped places each job at the earliest start where its blocks fit beside
                // the jobs already added.
                schedule.AddOverlapped(job);
                jobs.Add(job);
            }

            // Each sample incubates 38 s; the next one starts as soon as the GC is free again, so
            // it goes into the incubator while the one before is still in it.
            Assert.Equal(new[] { 0, 24, 48 }, jobs.Select(j => j.StartTime));
            // S1 holds incubator position 0 from 0 to 38 s. S2 starts at 24 while it is taken, so
            // it gets position 1. S3 starts at 48, after 38, and can reuse position 0.
            Assert.Equal(new[] { 0, 1, 0 }, jobs.Select(j => j.ActionBlocks.OfType<WaitOverlapActionBlock>().Single().AssignedResourceIndex));
            // The blocks are turned into absolute intervals: the job start plus the block's start,
            // up to that plus its duration.
            var slots = jobs.SelectMany(j => j.ActionBlocks.Select(b => new { b.AssignedResource, Position = b.AssignedResourceIndex, Start = j.StartTime + b.StartTime, End = j.StartTime + b.StartTime + b.Duration })).ToList();
            // Two blocks clash if they use the same resource and position and their intervals
            // overlap; blocks that only touch end to start do not count.
            Assert.DoesNotContain(slots, a => slots.Any(b => !ReferenceEquals(a, b) && a.AssignedResource == b.AssignedResource && a.Position == b.Position && a.Start < b.End && b.Start < a.End));
        }

        [Fact]
        public void ReportsAnOptionNameGivenToAParameterWhoseOptionsAreUnnamed()
        {
            var log = new ErrorLogger();
            var levels = Checked((ParserValidator)ScriptFactory.CreateMethodFromScript("Levels", "program Levels()\nprocedure Level(x : Integer { 1, 2 })\nbegin\nend\nbegin\n   Level(x = 'high')\nend"), log);
            Assert.False(levels.IsValid);
            Assert.All(log.ToArray().Where(e => e.EntryType == IssueType.Error), e => Assert.Equal(6, e.SelectionStartScriptLine));
        }

        [Fact]
        public void ExecutesASampleOnTheSimulatedMachine()
        {
            var sample = Prepare(Incubation, "S1");
            var states = new List<SampleState>();
            // The handler records only the new state of each change.
            sample.SampleStateChanged += (changed, oldState, newState, time) => states.Add(newState);
            sample.Status.Enqueue();
            Assert.True(sample.Parse(sample.Context.ErrorLogger));
            // Execute runs the parsed script on the simulated machine and returns once the sample
            // has finished.
            sample.Execute();

            // Enqueue gives Queued, Parse gives Parsed, and Execute goes through Running and Done
            // to Terminated.
            Assert.Equal(new[] { SampleState.Queued, SampleState.Parsed, SampleState.Running, SampleState.Done, SampleState.Terminated }, states.ToArray());
            // Two incubations add 1.5 each; the handler of the raised exception multiplies by ten.
            Assert.Equal(30.0, sample.ParserEnvironment.ScriptReturnValue);
            // The execution logger has written its file by now, and the checks below read it.
            string log = File.ReadAllText(sample.ExecutionLog.FullName);
            Assert.Contains("finalstate=\"Done\" returnValue=\"30.0\"", log);
            // Splitting on the call text and subtracting one counts its occurrences: two Waits,
            // one for each of the default count of 2, each with the 30 s default.
            Assert.Equal(2, log.Split(new[] { "Activity called: 'Wait(time = 30 s)'" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("Exception handler entered", log);
        }

        [Fact]
        public void AnExecutionLogAtItsCapacityStillGivesTheReaderItsNewLines()
        {
            // A capacity of 2 lines is reached by the second write.
            using (var log = new SampleExecutionMemoryLogger(2, "client", "S1", "Incubate", ExecutionLogs, 5, true, true))
            {
                log.Info("first");
                log.Info("second");
                // GetDeltaLog gives the lines the reader has not yet had.
                Assert.Contains("second", log.GetDeltaLog());
                // The oldest line makes room for the third, which the next read gets.
                log.Info("third");
                Assert.Contains("third", log.GetDeltaLog());
            }
        }

        [Fact]
        public void AParameterFactorysQuantityFamilyReachesTheDescription()
        {
            // The unit is the SI second and the family is Time; the family must reach the
            // description whether the name is passed to Create or set on the factory.
            var factory = new ScriptParameterFactory<double> { Unit = UnitPool.GetSIUnit("s"), QuantityFamily = "Time" };
            Assert.Equal("Time", factory.Create("soakTime").UnitFamily);
            factory.Name = "soakTime";
            Assert.Equal("Time", factory.Create().UnitFamily);
        }

        [Fact]
        public void AnEncryptedScriptSourceReadsBackAsItWasWritten()
        {
            // The key id 7 and the sixth byte array are the values checked after reading back.
            var source = new EncryptedScriptSource(7, 1, 2, 3, new byte[] { 1 }, new byte[] { 2 }, new byte[] { 3 }, new byte[] { 4 }, new byte[] { 5 }, new byte[] { 6 }, "Incubate");
            var xml = new StringBuilder();
            // XmlWriter writes into the StringBuilder, and disposing it flushes the output before
            // the text is read.
            using (var writer = XmlWriter.Create(xml))
            {
                source.WriteXml(writer);
            }
            using (var reader = XmlReader.Create(new StringReader(xml.ToString())))
            {
                // MoveToContent skips the XML declaration, so FromXml starts on the source's
                // element.
                reader.MoveToContent();
                var read = (EncryptedScriptSource)ScriptSource.FromXml(reader);
                Assert.Equal("Incubate", read.EntryPoint);
                Assert.Equal(7u, read.Data.EncryptionInfo.KeyId);
                Assert.Equal(new byte[] { 6 }, read.Data.SessionKeySignature);
            }
        }

        [Theory]
        [InlineData(ErrorReaction.OnErrorAbortAllSamples, true)]
        [InlineData(ErrorReaction.OnErrorContinue, false)]
        public void AFailingActivityEndsTheSampleTheWayItsErrorReactionSays(ErrorReaction reaction, bool sequenceAborted)
        {
            // 4000 s is more than the machine's Wait takes (3600 s at most).
            var builder = (ISampleBuilder)SampleBuilder.From(Incubation, false).JobBuilder;
            ((IParameterContainer)builder.MethodDefinition).SetQuantity("incubationTime", new Quantity(4000, "s"));
            // 4000 s lies inside the script's own 0 to 5000 range, so the sample parses and only
            // the machine's Wait refuses the value while running.
            var sample = Prepare(builder.Create("S1", "S1"), reaction);
            sample.Status.Enqueue();
            Assert.True(sample.Parse(sample.Context.ErrorLogger));
            sample.Execute();

            Assert.Equal(SampleState.Error, sample.State);
            Assert.Contains("out of range: 4000", sample.GetOccurredException().Message);
            // Aborting all samples marks the sequence aborted, while continuing does not.
            Assert.Equal(sequenceAborted, sample.Context.SequenceAborted);
            // The log writes the flag as a lowercase boolean.
            Assert.Contains(string.Format("sequenceAborted=\"{0}\"", sequenceAborted.ToString().ToLowerInvariant()), File.ReadAllText(sample.ExecutionLog.FullName));
        }

        [Fact]
        public void ImportsAScriptDefinitionAndRunsItsMethodFromTheCaches()
        {
            var import = SampleBuilder.From(Incubation, true);
            var builder = (ISampleBuilder)import.JobBuilder;
            // The entry point named by the cycle becomes the method name.
            Assert.Equal("Incubate", builder.MethodDefinition.MethodName);
            Assert.Equal(new[] { "incubationTime", "count" }, builder.ScriptDefinition.ParameterDescriptions.Select(d => d.Name));
            Assert.Equal("Float", builder.ScriptDefinition.ReturnValue.BaseType);
            Assert.Equal("Incubation", import.Resources["Title"]);
            // A cycle with no name and no script cannot be built.
            Assert.Throws<InvalidOperationException>(() => SampleBuilder.From("<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' version='1.0.0' />", false));

            // Samples of one method share its hash, unless a method parameter differs.
            var first = Prepare(builder.Create("S1", "S1"));
            var second = Prepare(builder.Create("S2", "S2"));
            // Samples created from the same definition with the same method parameters get the
            // same hash.
            Assert.Equal(first.Script.MethodHash, second.Script.MethodHash);
            ((IParameterContainer)builder.MethodDefinition).SetQuantity("incubationTime", new Quantity(1, "min"));
            // The hash is taken when a sample is created, so only S3, made after incubationTime
            // became 1 min, differs.
            Assert.NotEqual(first.Script.MethodHash, builder.Create("S3", "S3").Script.MethodHash);

            // A sample sent with the hash only takes its method from the cache.
            var methods = new MethodCache();
            // The cache is keyed by method hash and holds S1's method.
            methods.Add(first.Script.MethodHash, first.GetMethod());
            second.RemoveMethodScript();
            Assert.True(second.ContainsOnlyMethodHash);
            second.AssignedMethodCache = methods;
            // With only its hash left, S2 takes the script from the assigned cache when it parses.
            Assert.True(second.Parse(second.Context.ErrorLogger));
            Assert.Contains("procedure Incubate", second.Script.PlainTextScript);

            var missed = Prepare(builder.Create("S4", "S4"));
            missed.Status.Enqueue();
            missed.RemoveMethodScript();
            missed.AssignedMethodCache = new MethodCache();
            missed.Parse(missed.Context.ErrorLogger);
            // The hash is not found in an empty cache, so parsing refuses the sample instead of
            // failing its script.
            Assert.Equal(SampleState.Refused, missed.State);

            // The parsed script is kept under its hash for the samples that follow.
            second.Context.ScriptCache = new ScriptCache();
            // A new script cache holds nothing for this hash yet.
            Assert.False(((SampleScript)second.Script).IsCached(second.Context));
            // The entry stores the already parsed tree as a syntax tree root marked as parsed, and
            // that makes IsCached true for the hash.
            second.Context.ScriptCache.AddOrUpdate(second.Script.MethodHash, new ParseData { SyntaxTree = new SyntaxTree { Root = ((ParserValidator)second).ParsedScript }, IsParsed = true });
            Assert.True(((SampleScript)second.Script).IsCached(second.Context));
        }
    }
}
