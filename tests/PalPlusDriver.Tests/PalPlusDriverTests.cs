/*
 * Exercises the PalPlus driver through simulation drivers built from a gzipped copy of
 * MachineConfiguration.xml. The tests cover one activity in a direct execution session, script
 * extension providers found in compiled assemblies, the apps launcher starting compiled programs
 * from a search path, and utility activities checked through the simulated machine's log.
 * Throwaway programs are compiled with CSharpCodeProvider into fresh temp folders, which the tests
 * delete at their end. The logging test replaces the global NLog configuration and sets it back to
 * null in finally.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using Microsoft.CSharp;
using NLog;
using NLog.Targets;
using Telbezo.Palplus.Base.Extensions;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Activities;
using Telbezo.Palplus.Integration.Driver.Apps;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Modules;
using Xunit;

namespace PalPlusDriver.Tests
{
    /// <summary>
    /// The driver's direct job, apps launcher and utility calls on 016's offline simulated machine, loaded
    /// (gzipped, as the driver reads offline configurations) from MachineConfiguration.xml (robot firmware 1.0.3).
    /// </summary>
    public class PalPlusDriverTests
    {
        /// <summary>Compiles a small C# program or library into <paramref name="path"/>.</summary>
        internal static void Compile(string path, string source, params string[] references)
        {
            // References are assembly paths. A path ending in ".exe" gives an executable; any
            // other path gives a library.
            var options = new CompilerParameters(references) { OutputAssembly = path, GenerateExecutable = path.EndsWith(".exe") };
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            // Every compiler error is joined into the failure message, one per line.
            Assert.False(results.Errors.HasErrors, string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>()));
        }

        internal static string NewFolder()
        {
            // The folder name carries a 32-digit GUID, so each call gets a folder of its own under
            // the temp path.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "palplus-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        static Stream GZippedConfiguration()
        {
            var result = new MemoryStream();
            // leaveOpen is true, so disposing the GZipStream writes the compressed trailer but
            // keeps the MemoryStream usable.
            using (var gzip = new GZipStream(result, CompressionMode.Compress, true))
            using (var file = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineConfiguration.xml")))
            {
                file.CopyTo(gzip);
            }
            // Rewound so the driver reads the compressed data from the start.
            result.Position = 0;
            return result;
        }

        [Fact]
        public void RunsAnActivityInADirectExecutionSession()
        {
            using (IPalPlusDriver driver = DirectFactory.CreateSimpleSimulationDriver(GZippedConfiguration(), TimeSpan.FromMilliseconds(10)))
            {
                IPalPlusDirectService direct = driver.Services.GetDirectExecutionService();
                using (IDirectExecutionSession session = direct.CreateExecutionSession("Test", PalPlusResourceType.LeftHead, true))
                {
                    IActivity activity = session.CreateActivity("MoveToHomePosition");
                    // The activity's target is set as a URI before Execute runs.
                    activity["machineObject"] = new Uri("pal://localhost/machineObject/type/RobotArmDescription?name=LeftArm#00000000-0000-0000-0000-000000000001");

                    IActivityResult result = session.Execute(activity);

                    Assert.False(result.HasRuntimeError);
                    Assert.Equal("MoveToHomePosition", result.ActivityName);
                    // Execute hands back the same result object that it stores on the activity.
                    Assert.Same(result, activity.Result);
                    // The activity keeps the values it was run with.
                    Assert.NotNull(activity["machineObject"]);
                }
            }
        }

        [Fact]
        public void FindsScriptExtensionProvidersInAssemblies()
        {
            string empty = NewFolder(), folder = NewFolder();
            string plugin = Path.Combine(folder, "SampleScripts.dll");
            // The library declares one provider through the assembly-level ExtensionProvider
            // attribute, and that provider yields one script named "Wash". It is compiled against
            // the driver and the base extensions assemblies.
            Compile(plugin, @"
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Driver;
[assembly: Telbezo.Palplus.Base.Extensions.ExtensionProvider(""SampleScripts"", typeof(SampleScripts))]
public class SampleScripts : IScriptExtensionProvider
{
    public IEnumerable<ScriptResource> GetScripts() { yield return new ScriptResource(""Wash"", ""module Wash end"", ""SampleScripts""); }
    public System.Resources.ResourceSet GetResources() { return null; }
}", typeof(IPalPlusDriver).Assembly.Location, typeof(ExtensionProviderAttribute).Assembly.Location);

            // A folder with no assemblies gives no providers.
            Assert.Empty(ScriptingFactory.SearchScriptExtensionInAssemblies(empty));
            Assert.Equal("Wash", ScriptingFactory.SearchScriptExtensionInAssemblies(folder).Single().GetScripts().Single().Name);

            // Found by its name once loaded, else from its file only where loading is asked for.
            Assert.Equal("SampleScripts", ScriptResource.GetScriptProvidersFromAssembly("SampleScripts", null, false).Single().GetType().Name);
            Assert.Empty(ScriptResource.GetScriptProvidersFromAssembly("Other", plugin, false));
            Assert.Single(ScriptResource.GetScriptProvidersFromAssembly("Other", plugin, true));
            // ToList reads the sequence, so the missing file is reached inside the assertion.
            Assert.Throws<FileNotFoundException>(() => ScriptResource.GetScriptProvidersFromAssembly("Other", plugin + ".missing", true).ToList());
            // A non-recursive delete succeeds only while the folder is still empty.
            Directory.Delete(empty);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void StartsAnAppFromASearchPathWithTheRobotAddress()
        {
            // An apps installation: a driver of the robot's major.minor version beside the apps.
            string folder = NewFolder();
            File.Copy(typeof(IPalPlusDriver).Assembly.Location, Path.Combine(folder, "PalPlusDriver.dll"));
            // Echo writes its arguments to args.txt beside itself, joined by "|", so the test can
            // see the command line the launcher passed.
            Compile(Path.Combine(folder, "Echo.exe"), "class Echo { static void Main(string[] a) { System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + \"args.txt\", string.Join(\"|\", a)); } }");
            // Sleeper stays alive for a minute, long enough to be listed as started and then
            // closed.
            Compile(Path.Combine(folder, "Sleeper.exe"), "class Sleeper { static void Main() { System.Threading.Thread.Sleep(60000); } }");
            using (IPalPlusDriver driver = DirectFactory.CreateSimpleSimulationDriver(GZippedConfiguration(), null))
            {
                driver.Startup(new IPEndPoint(IPAddress.Loopback, 8000));
                IPalPlusAppsLauncherService apps = driver.Services.GetAppsService();
                Assert.False(apps.IsAppAvailable("Echo"));
                // A folder that does not exist is refused before the real folder is added.
                Assert.Throws<DirectoryNotFoundException>(() => apps.AddLookupSearchPath(Path.Combine(folder, "missing")));
                apps.AddLookupSearchPath(folder);
                Assert.Equal(folder, apps.AppsLocationFolder);
                Assert.True(apps.IsAppAvailable("Echo"));
                Assert.False(apps.IsAppAvailable("Missing"));

                // Same major.minor: compatible, with a note that the robot's firmware is newer.
                string info;
                Assert.True(apps.CheckCompatibility(out info));
                Assert.Contains("1.0.3.0", info);

                // WaitForFinish blocks until Echo exits, so args.txt has been written before it is
                // read.
                apps.Start("Echo").WaitForFinish();
                Assert.Equal("nettcp://127.0.0.1:8000/", File.ReadAllText(Path.Combine(folder, "args.txt")));
                Assert.Throws<FileNotFoundException>(() => apps.Start("Missing"));

                IPalApp sleeper = apps.Start("Sleeper");
                // App names match regardless of case: "sleeper" and "SLEEPER" both find the app
                // started as "Sleeper".
                Assert.True(apps.IsStarted("sleeper"));
                Assert.Same(sleeper, apps.GetAppWithName("SLEEPER"));
                // After closing, no started app names remain.
                apps.CloseAllStartedApps();
                Assert.Empty(apps.GetStartedAppNames());
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void RunsUtilityActivitiesOnTheSimulatedRobot()
        {
            // The simulated machine logs each activity it executes with its values.
            var executed = new MemoryTarget { Layout = "${message}" };
            // The fresh configuration sends Debug and higher from loggers whose names end in
            // OfflinePalPlusMachineService to the memory target. The rule is added after the first
            // assignment, so assigning the property to itself makes NLog apply it.
            LogManager.Configuration = new NLog.Config.LoggingConfiguration();
            LogManager.Configuration.AddRule(LogLevel.Debug, LogLevel.Fatal, executed, "*OfflinePalPlusMachineService");
            LogManager.Configuration = LogManager.Configuration;
            try
            {
                using (IPalPlusDriver driver = DirectFactory.CreateSimpleSimulationDriver(GZippedConfiguration(), TimeSpan.FromMilliseconds(10)))
                {
                    var utility = new UtilityActivitiesHelper(driver);
                    IPalPlusConfigurationService configuration = driver.Services.GetConfigurationService();
                    utility.Reset();
                    utility.Beep(Quantity.Parse("440 Hz"), Quantity.Parse("0.2 s"));
                    // Each module is found by name among the configured modules, and Single
                    // requires exactly one module with that name.
                    utility.ChangeTool(configuration.QueryModules().Single(m => m.Name == "Tool1"), PalPlusResourceType.LeftHead);
                    utility.SetTemperature(configuration.QueryModules().Single(m => m.Name == "Heater1"), Quantity.Parse("40 °C"), null, true, null);
                    // Each matching line begins with the 11-character "Executing: " prefix, so the
                    // activity name runs from index 11 to the first '('. For example, "Executing:
                    // Beep(…)" gives "Beep".
                    Assert.Equal(new[] { "Reset", "Beep", "ChangeTool", "SetTemperature" },
                        executed.Logs.Where(l => l.StartsWith("Executing: ")).Select(l => l.Substring(11, l.IndexOf('(') - 11)));
                    Assert.Contains("440 Hz", executed.Logs.Single(l => l.StartsWith("Executing: Beep")));

                    // A beep whose frequency is given in seconds is refused, and a heater is not
                    // accepted as a tool.
                    Assert.Throws<DriverResourceException>(() => utility.Beep(Quantity.Parse("440 s"), null));
                    Assert.Throws<DriverResourceException>(() => utility.ChangeTool(configuration.QueryModules().Single(m => m.Name == "Heater1"), PalPlusResourceType.LeftHead));

                    // A value the configuration does not hold reads as the enumeration's "none" (a drive's state: StartUp).
                    Assert.Equal(ToolGeneric.NeedleGuideTypeOptions.NotSpecified, ((ToolGeneric)configuration.QueryModules().Single(m => m.Name == "Tool2")).NeedleGuideType_Enum);
                    Assert.Equal(DriveW.DeviceErrorOptions.None, ((DriveW)configuration.QueryModules().Single(m => m.Name == "DriveW1")).DeviceError_Enum);
                    Assert.Equal(DriveW.DeviceStateOptions.StartUp, ((DriveW)configuration.QueryModules().Single(m => m.Name == "DriveW1")).DeviceState_Enum);
                }
            }
            finally
            {
                // Setting the configuration to null after the test stops later tests from logging
                // to this memory target.
                LogManager.Configuration = null;
            }
        }
    }
}
