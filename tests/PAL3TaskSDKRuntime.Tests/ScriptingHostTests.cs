using System;
using System.CodeDom.Compiler;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using CScripting;
using JaldaVo.Chronos.Plugin;
using Microsoft.CSharp;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.PalSharp;
using Xunit;

namespace PAL3TaskSDKRuntime.Tests
{
    /// <summary>
    /// The scheduling host's part: PAL3 services over the driver's offline simulated machine (the driver
    /// test's MachineConfiguration.xml), a host object made by ScriptingHostFactory, and a script compiled
    /// with its lines numbered from 10000 that calls the host's ScriptDirectAccess members. (The script line of a
    /// validation error needs file/line stack frames, which Mono gives only when started with --debug.)
    /// </summary>
    public class ScriptingHostTests
    {
        class SimulatedPal3Services : IPAL3Services, IDisposable
        {
            readonly IPalPlusDriver driver;

            public SimulatedPal3Services()
            {
                var configuration = new MemoryStream();
                using (var gzip = new GZipStream(configuration, CompressionMode.Compress, true))
                using (var file = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineConfiguration.xml")))
                    file.CopyTo(gzip);
                configuration.Position = 0;
                driver = DirectFactory.CreateSimpleSimulationDriver(configuration, TimeSpan.FromMilliseconds(10));
                ConfigService = driver.Services.GetConfigurationService();
                Session = driver.Services.GetDirectExecutionService().CreateExecutionSession("Script", PalPlusResourceType.LeftHead, true);
            }

            public bool Simulating { get { return true; } }
            public IPalPlusConfigurationService ConfigService { get; private set; }
            public IDirectExecutionSession Session { get; private set; }

            // "Name" or "Name#n": the n-th (from 1) module of that name.
            public IModuleReference GetModuleReference(string moduleExpressionPath, out int usedChars)
            {
                usedChars = moduleExpressionPath.Length;
                var parts = moduleExpressionPath.Split('#');
                var number = parts.Length > 1 ? int.Parse(parts[1]) : 1;
                return ConfigService.QueryModules().Where(m => m.Name == parts[0]).Skip(number - 1).FirstOrDefault();
            }

            public IModuleReference AllocateVial(string traySlotPath, int index)
            {
                var tray = ConfigService.GetTrayByContainerPath(traySlotPath);
                return tray == null ? null : Session.AllocateVial(tray, index);
            }

            public void Dispose()
            {
                Session.Dispose();
                driver.Dispose();
            }
        }

        static object RunScript(IPALSharpScriptingHost host, string script)
        {
            var source = "#line 1000\nusing System;\nusing Telbezo.PalSharp;\n#line 50000\npublic static class Script { public static object Run(IPALSharpScriptingHost host) {\n"
                + "#line 10000\n" + script + "\n#line 50002\n}}";
            var options = new CompilerParameters { GenerateInMemory = true };
            foreach (var type in new[] { typeof(IPALSharpScriptingHost), typeof(IModuleReference), typeof(IPalPlusDriver), typeof(Uri) })
                options.ReferencedAssemblies.Add(type.Assembly.Location);
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            Assert.Empty(results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning));
            try
            {
                return results.CompiledAssembly.GetType("Script").GetMethod("Run").Invoke(null, new object[] { host });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        [Fact]
        public void ScriptRunsAnActivityThroughTheHost()
        {
            using (var services = new SimulatedPal3Services())
            {
                var host = ScriptingHostFactory.CreateHostObject(services);

                var result = RunScript(host,
                    "var volume = host.q(\"23.5 uL\");\n" +
                    "var arm = host.pal(\"LeftArm\");\n" +
                    "var home = host.CreateActivity(\"MoveToHomePosition\");\n" +
                    "home[\"machineObject\"] = arm.Address;\n" +
                    "host.ExecuteActivity(home);\n" +
                    "return volume + \" \" + arm.Name + \" \" + home.Result.ActivityName;");

                Assert.IsType<PALSharpScriptingHost>(host);
                Assert.Equal("23.5 uL LeftArm MoveToHomePosition", result);
            }
        }

        [Fact]
        public void ActivityThatFailsValidationEndsTheScriptWithAnActivityError()
        {
            using (var services = new SimulatedPal3Services())
            {
                var host = ScriptingHostFactory.CreateHostObject(services);

                var ex = Assert.Throws<ScriptException>(() => RunScript(host,
                    "var home = host.CreateActivity(\"MoveToHomePosition\");\n" +
                    "home[\"machineObject\"] = new Uri(\"pal://localhost/machineObject/type/RobotArmDescription?name=Nowhere\");\n" +
                    "return host.ExecuteActivity(home);"));

                Assert.Equal("MoveToHomePosition validation Error.", ex.Message);
                var error = ex.ErrorTrace.First();
                Assert.Equal(ScripErrorCategory.Activity, error.Category);
                Assert.Contains("machineObject", error.Message);
            }
        }
    }
}
