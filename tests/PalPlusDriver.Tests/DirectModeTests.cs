/*
 * Exercises a simulated driver's direct-mode services end to end. Each test gets a fresh driver:
 * the constructor gzips the example machine configuration into a temp file, builds a simulation
 * driver from it, starts it and caches its configuration service, and Dispose disposes the driver
 * and deletes the file. Tests open direct execution sessions on the left head through Session,
 * create activities by name, set their parameters by key, then validate and execute them. Other
 * tests check configuration queries, vial allocation, module updates, offline configuration round
 * trips, the apps compatibility notification and the tray status collector.
 * GZippedConfigurationFile and LeftArm are shared with QuantityAndValidationTests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Activities;
using Telbezo.Palplus.Integration.Driver.Apps;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Modules.Updateable;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Xunit;
using DriverImplementation = Telbezo.Palplus.Integration.Driver.Implementation;

// Each driver stores its client id in the registry when it connects; Mono's registry keys can't be opened from
// two threads at once (closing one handle marks the other's key as deleted), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PalPlusDriver.Tests
{
    /// <summary>
    /// The driver's direct-mode jobs as a host calls them, on the machine configuration the example
    /// (examples/PalPlusDriverHost) ships: factories, direct sessions, configuration, trays and vials,
    /// module updates and offline configuration files.
    /// </summary>
    public class DirectModeTests : IDisposable
    {
        /// <summary>
        /// Module URI of the left robot arm in the example configuration. It is used as an
        /// activity's machineObject, for GetModule lookups and, in QuantityAndValidationTests, as a
        /// Tool value that is not a liquid tool.
        /// </summary>
        internal const string LeftArm = "pal://localhost/machineObject/type/RobotArmDescription?name=LeftArm#00000000-0000-0000-0000-000000000001";

        /// <summary>
        /// Writes a gzip-compressed copy of ExampleMachineConfiguration.xml, taken from the test
        /// output folder, to a new uniquely named temp file and returns its path; the caller must
        /// delete the file.
        /// </summary>
        internal static string GZippedConfigurationFile()
        {
            // A fresh GUID name keeps each test instance's file apart, so one test's Dispose never
            // deletes another test's configuration.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".gz");
            // The GZipStream closes the FileStream from File.Create when it is disposed, which
            // also writes out the compressed data; both using blocks end before the path is
            // returned and read.
            using (var gzip = new GZipStream(File.Create(path), CompressionMode.Compress))
            using (var file = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExampleMachineConfiguration.xml")))
            {
                file.CopyTo(gzip);
            }
            return path;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the file already exists when the
        /// constructor opens it.
        /// </summary>
        readonly string configurationFile = GZippedConfigurationFile();
        readonly IPalPlusDriver driver;
        readonly IPalPlusConfigurationService configuration;

        public DirectModeTests()
        {
            // Built from an open stream of the gzipped file with a 10 ms TimeSpan. Startup(null)
            // then starts it without an endpoint, unlike the apps test, which passes a loopback
            // endpoint.
            driver = DirectFactory.CreateSimpleSimulationDriver(File.OpenRead(configurationFile), TimeSpan.FromMilliseconds(10));
            driver.Startup(null);
            // Fetched once after Startup; every test queries modules, trays and vials through this
            // service.
            configuration = driver.Services.GetConfigurationService();
        }

        /// <summary>
        /// xUnit creates a new instance for each test and calls Dispose after it; the driver is
        /// disposed before its configuration file is deleted.
        /// </summary>
        public void Dispose()
        {
            driver.Dispose();
            File.Delete(configurationFile);
        }

        /// <summary>
        /// Opens a new direct execution session named Test on the left head, with false as the
        /// third argument (PalPlusDriverTests passes true); callers dispose each session with
        /// using.
        /// </summary>
        IDirectExecutionSession Session()
        {
            return driver.Services.GetDirectExecutionService().CreateExecutionSession("Test", PalPlusResourceType.LeftHead, false);
        }

        [Fact]
        public void StartsFromAFileAndReportsItsStatus()
        {
            // Uses the factory overload that takes a file path and a null TimeSpan, independent of
            // the shared driver.
            using (IPalPlusDriver fromFile = DirectFactory.CreateSimpleSimulationDriver(configurationFile, null))
            {
                var states = new List<PalPlusDriverState>();
                // Subscribed before Startup so that every status change during startup and
                // shutdown is recorded; only the last one is checked.
                fromFile.DriverStatusChanged += (s, e) => states.Add(e.Status);
                fromFile.Startup(null);
                Assert.True(fromFile.IsRunning);
                Assert.Equal(PalPlusDriverState.Ready, fromFile.DriverStatus);
                Assert.Equal("ExampleMachine", fromFile.Services.GetConfigurationService().GetSystemInformation().SystemName);

                fromFile.Shutdown();
                Assert.False(fromFile.IsRunning);
                // After Shutdown the last reported status must be Disconnected, even though the
                // driver was Ready while running.
                Assert.Equal(PalPlusDriverState.Disconnected, states.Last());
            }
            // A missing file fails at creation with FileNotFoundException, before any Startup.
            Assert.Throws<FileNotFoundException>(() => DirectFactory.CreateSimpleSimulationDriver(configurationFile + ".missing", null));
        }

        [Fact]
        public void ValidatesAndExecutesActivitiesAndBatches()
        {
            using (IDirectExecutionSession session = Session())
            {
                IActivity aspirate = session.CreateActivity("AspirateSyringe");
                // Here machineObject takes the Tool1 module object itself, while
                // MoveToHomePosition below takes a module URI.
                aspirate["machineObject"] = configuration.QueryModules().Single(m => m.Name == "Tool1");
                aspirate["Volume"] = Quantity.Parse("230 uL");
                IEnumerable<IActivityValidationMessage> messages;
                // 230 uL fails with a single out-of-range message, while 23.5 uL on the same
                // activity and tool passes; QuantityAndValidationTests uses the same pair of
                // volumes against a method definition.
                Assert.False(session.Validate(aspirate, out messages));
                Assert.Contains("out of range", messages.Single().Message);

                aspirate["Volume"] = Quantity.Parse("23.5 uL");
                Assert.True(session.Validate(aspirate, out messages));
                Assert.False(session.Execute(aspirate).HasRuntimeError);

                IActivity wait = session.CreateActivity("Wait");
                wait["Time"] = Quantity.Parse("20 ms");
                IActivity home = session.CreateActivity("MoveToHomePosition");
                home["machineObject"] = new Uri(LeftArm);
                // The batch validates as a whole, and Execute returns one result per activity in
                // the order given.
                var batch = new ActivityBatch("Batch", new[] { wait, home });
                Assert.True(session.Validate(batch, out messages));
                Assert.Equal(new[] { "Wait", "MoveToHomePosition" }, session.Execute(batch).Select(r => r.ActivityName));
                // After execution the batch reports IsCompelete.
                Assert.True(batch.IsCompelete);

                // The simulated machine only logs an abort; the session stays usable.
                session.RequestAbort();
                Assert.False(session.Execute(home).HasRuntimeError);
            }
        }

        [Fact]
        public void RefusesAQuantityOfTheWrongUnitAndAnUnknownActivity()
        {
            using (IDirectExecutionSession session = Session())
            {
                IActivity wait = session.CreateActivity("Wait");
                // 5 mm is a length, but Wait's Time expects seconds. The assignment is accepted
                // and the mismatch only shows up as a validation message.
                wait["Time"] = Quantity.Parse("5 mm");
                IEnumerable<IActivityValidationMessage> messages;
                Assert.False(session.Validate(wait, out messages));
                Assert.Contains("Unit [mm] is not compatible with target Unit [s]", messages.Single().Message);
                // Unknown activity names fail at CreateActivity with
                // DriverOperationFailedException.
                Assert.Throws<DriverOperationFailedException>(() => session.CreateActivity("NoSuchActivity"));
                // Reset through UtilityActivitiesHelper throws DriverResourceException here,
                // called while this session on the left head is open; in PalPlusDriverTests, with
                // no session open, Reset succeeds.
                Assert.Throws<DriverResourceException>(() => new UtilityActivitiesHelper(driver).Reset());
            }
        }

        [Fact]
        public void LocksAndAllocatesVials()
        {
            IPalPlusDirectService direct = driver.Services.GetDirectExecutionService();
            // Lock and Unlock return true on success and IsLocked follows them; the service is
            // unlocked again before the session below is created.
            Assert.True(direct.Lock(PalPlusResourceLockType.LeftHead));
            Assert.True(direct.IsLocked);
            Assert.True(direct.Unlock());
            Assert.False(direct.IsLocked);

            using (IDirectExecutionSession session = Session())
            {
                // Within a session AllocateVial hands out one reference per position: asking again
                // for position 5, or calling GetVial with its tray and index 5, returns the same
                // object, while position 6 gets a different one.
                IVialReference vial = session.AllocateVial(configuration.GetVial("Tray1:Slot1:5"));
                Assert.Same(vial, session.AllocateVial(configuration.GetVial("Tray1:Slot1:5")));
                Assert.Same(vial, session.GetVial(vial.Tray, 5));
                Assert.NotSame(vial, session.AllocateVial(configuration.GetVial("Tray1:Slot1:6")));
            }
        }

        [Fact]
        public void RunsActivitiesOnASessionVialUntilItIsBroughtHome()
        {
            using (IDirectExecutionSession session = Session())
            {
                IVialReference vial = session.AllocateVial(configuration.GetVial("Tray1:Slot1:5"));
                IActivity move = session.CreateActivity("MoveToObject");
                // Target takes the vial reference allocated in this session.
                move["Target"] = vial;
                move["Index"] = 2;
                IEnumerable<IActivityValidationMessage> messages;
                Assert.False(session.Validate(move, out messages));
                // A vial reference from AllocateVial is a volatile object, and such a Target may
                // not carry an Index, so setting Index to 2 fails validation with exactly this
                // message.
                Assert.Equal("The Target volatile Object cannot have an Index.", messages.Single().Message);

                // CreateActivity returns the typed TransportVialHome, so its properties can be set
                // directly instead of through the indexer.
                var home = (TransportVialHome)session.CreateActivity("TransportVialHome");
                home.Vial = vial;
                home.LeaveObject = false;
                home.LeaveDrawerOpen = false;
                // If validation fails, the joined messages become the assertion's failure text.
                Assert.True(session.Validate(home, out messages), string.Join("; ", messages.Select(m => m.Message)));
                Assert.False(session.Execute(home).HasRuntimeError);
                // Brought home, the vial leaves the session: its position takes a new vial.
                Assert.False(vial.IsVolatile);
                Assert.NotSame(vial, session.AllocateVial(configuration.GetVial("Tray1:Slot1:5")));
            }
        }

        [Fact]
        public void BrowsesTheConfiguration()
        {
            // The example configuration holds exactly two robot arms, returned in the order
            // LeftArm, RightArm.
            Assert.Equal(new[] { "LeftArm", "RightArm" }, configuration.QueryModules<IRobotArm>().Select(m => m.Name));
            IModule arm = configuration.GetModule(new Uri(LeftArm));
            Assert.Equal("LeftArm", arm.Name);
            // GetChildModules lists only direct children: the left arm has one, ToolControl1.
            Assert.Equal(new[] { "ToolControl1" }, configuration.GetChildModules(arm).Select(m => m.Name));
            Assert.True(arm.Definition.HasCapability("IRobotArm"));
            Assert.NotNull(configuration.GetModuleDefinition("RobotArmDescription"));
            // The definition count is fixed by the example configuration file.
            Assert.Equal(12, configuration.GetModuleDefinitions().Count());
            Assert.Equal("ExampleMachine", configuration.GetSystemInformation().SystemName);
            // ValidateConfiguration returns an empty collection when it finds nothing wrong.
            Assert.Empty(configuration.ValidateConfiguration());
        }

        [Fact]
        public void FindsTraysAndVials()
        {
            // The example has one tray container, Tray1, holding Rack1 in Slot1. Slot2 has no
            // tray, so a lookup by that path returns null rather than throwing.
            Assert.Equal(new[] { "Tray1" }, configuration.GetTrayContainerNames());
            Assert.Equal(new[] { "Rack1" }, configuration.GetTraysForContainerName("Tray1").Select(m => m.Name));
            Assert.Equal("Rack1", configuration.GetTrayByContainerPath("Tray1:Slot1").Name);
            Assert.Null(configuration.GetTrayByContainerPath("Tray1:Slot2"));

            ISamplePosition first;
            // ValidateVial returns null on success and hands out the position through out. On
            // failure it returns a non-null result and leaves the out value null, as Tray1:Slot2:5
            // shows below.
            Assert.Null(configuration.ValidateVial("Tray1:Slot1:5", out first));
            Assert.Equal(5, first.Index);
            // GetNextVial steps the index by one, from 5 to 6, and returns null after the last of
            // the rack's 54 positions.
            Assert.Equal("Tray1:Slot1:6", configuration.GetNextVial(first).Location);
            Assert.Null(configuration.GetNextVial(configuration.GetVial("Tray1:Slot1:54")));
            // GetVialRange includes both ends: from 5 to 8 gives 5, 6, 7 and 8, four positions;
            // with no arguments it lists all 54.
            Assert.Equal(4, configuration.GetVialRange(first, configuration.GetVial("Tray1:Slot1:8")).Count());
            Assert.Equal(54, configuration.GetVialRange().Count());

            ISamplePosition none;
            Assert.NotNull(configuration.ValidateVial("Tray1:Slot2:5", out none));
            Assert.Null(none);
            // Index 55 lies past the rack's 54 positions, so this location also fails validation.
            Assert.NotNull(configuration.ValidateVial("Tray1:Slot1:55", out none));
        }

        [Fact]
        public void SavesAModuleSetting()
        {
            IModule arm = configuration.GetModule(new Uri(LeftArm));
            // CreateModuleForUpdate gives an editable view of the arm typed as RobotArmUpdateable;
            // its changes reach the configuration only on Save.
            var update = configuration.CreateModuleForUpdate<RobotArmUpdateable>(arm);
            // AccelerationFactor reads 80 in percent. The stored value after Save is checked in SI
            // units, where 50 % is 0.5.
            Assert.Equal(80, update.AccelerationFactor.Value, 6);
            update.AccelerationFactor = Quantity.Parse("50 %");
            update.Save();
            Assert.Equal(0.5, ((Quantity)configuration.GetModule(new Uri(LeftArm))["AccelerationFactor"]).ValueSI, 6);

            update.AccelerationFactor = Quantity.Parse("500 %");
            // 500 % is refused at Save with PalInvalidResourceException, not when it is assigned.
            Assert.Throws<PalInvalidResourceException>(() => update.Save());
            // Tool1 is not a robot arm, so asking for a RobotArmUpdateable of it throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => configuration.CreateModuleForUpdate<RobotArmUpdateable>(configuration.QueryModules().Single(m => m.Name == "Tool1")));
        }

        [Fact]
        public void WritesAndReadsAnOfflineConfiguration()
        {
            IPalPlusOfflineConfigurationService offline = driver.Services.GetOfflineConfigurationService();
            // Writing before any configuration has been read throws DriverOfflineException;
            // ReadConfigurationFromActiveConnection then loads the running driver's configuration.
            Assert.Throws<DriverOfflineException>(() => offline.WriteConfiguration(new MemoryStream()));
            offline.ReadConfigurationFromActiveConnection();

            var file = new MemoryStream();
            // The written file is gzip-compressed XML, so decompressing it must show the LeftArm
            // module name.
            offline.WriteConfiguration(file);
            using (var gzip = new GZipStream(new MemoryStream(file.ToArray()), CompressionMode.Decompress))
            {
                Assert.Contains("LeftArm", new StreamReader(gzip).ReadToEnd());
            }
            // Each read gets a new stream over a copy of the bytes, so the data is read back from
            // its start.
            offline.ReadConfiguration(new MemoryStream(file.ToArray()));
            Assert.True(offline.HasConfigurationLoaded);
            // Reading the file back yields the same module names, in the same order, as the live
            // configuration.
            Assert.Equal(configuration.QueryModules().Select(m => m.Name), offline.QueryModules().Select(m => m.Name));
        }
    
        [Fact]
        public void ShowsAMissingAppsInstallationAsARobotIssueWhileConnected()
        {
            // The robot information center's private desktopNotification field, read by
            // reflection, is the NotifyIcon whose Visible flag shows whether a robot issue is
            // raised.
            var center = ((DriverImplementation.PalPlusDriver)driver).RobotInformationCenter;
            var notice = (NotifyIcon)center.GetType().GetField("desktopNotification", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(center);
            Assert.False(notice.Visible);

            // The example's robot reports no firmware version: no apps installation matches it.
            IPalPlusAppsLauncherService apps = driver.Services.GetAppsService();
            string info;
            // The compatibility check fails, its info mentions version 0.0, and the failure makes
            // the notification visible.
            Assert.False(apps.CheckCompatibility(out info));
            Assert.Contains("0.0", info);
            Assert.True(notice.Visible);
            Assert.False(apps.IsAppAvailable("3DViewerDesktop"));
            // Without an apps installation, IsAppAvailable is false and Start throws
            // DriverException.
            Assert.Throws<DriverException>(() => apps.Start("3DViewerDesktop"));

            // Setting the $AppsCheckCompatibility issue to a null message clears it and hides the
            // notification. The check is then run again before Shutdown, which must leave the
            // notification hidden.
            center.SetIssue("$AppsCheckCompatibility", "Apps", (string)null);
            Assert.False(notice.Visible);
            apps.CheckCompatibility(out info);
            driver.Shutdown();
            Assert.False(notice.Visible);
        }

        [Fact]
        public void TurnsJobUpdatesIntoTrayHistoryEntries()
        {
            // The collector turns each JobInfo update into one history row keyed by the job's vial
            // location.
            var collector = new TrayStatusControlCollector();
            ISamplePosition vial = configuration.GetVial("Tray1:Slot1:5");
            // One job object is updated three times, and each state change of S1 adds a new row
            // rather than replacing the last.
            var job = new DriverImplementation.JobInfo("S1", null, vial) { JobState = PalPlusSampleState.Queued };
            collector.Update(job);
            job.JobState = PalPlusSampleState.Running;
            collector.Update(job);
            job.JobState = PalPlusSampleState.Done;
            collector.Update(job);
            // Refused, and Done with a ProcessingError, both map to VialStates.Failed, while a
            // plain Done maps to Successful.
            collector.Update(new DriverImplementation.JobInfo("S2", null, vial) { JobState = PalPlusSampleState.Refused });
            collector.Update(new DriverImplementation.JobInfo("S3", null, vial) { JobState = PalPlusSampleState.Done, ProcessingError = "Vial lost" });
            // A job without a sample position has no place on the tray.
            collector.Update(new DriverImplementation.JobInfo("S4") { JobState = PalPlusSampleState.Done });

            // Only S1 to S3 produce rows, all at Tray1:Slot1:5; S4 adds none.
            Assert.All(collector.CollectedData, row => Assert.Equal("Tray1:Slot1:5", row.Key));
            SamplePositionHistory[] entries = collector.CollectedData.Select(row => (SamplePositionHistory)row.Data).ToArray();
            Assert.Equal(new[] { VialStates.Queued, VialStates.Running, VialStates.Successful, VialStates.Failed, VialStates.Failed }, entries.Select(e => e.State).ToArray());
            Assert.Equal(new[] { "S1", "S1", "S1", "S2", "S3" }, entries.Select(e => e.ID));
            // The row's error text carries the processing error with the prefix Processing:.
            Assert.Contains("Processing:Vial lost", entries[4].Error);
        }
    }
}
