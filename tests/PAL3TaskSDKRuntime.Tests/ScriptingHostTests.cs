/*
 * Runs small C# scripts against PALSharpScriptingHost the way a scheduling host does. xUnit builds
 * a new instance for each test, so every test gets its own services read from
 * MachineConfiguration.xml, its own host, and an empty debug list. That list records each OnDebug
 * call as "scriptLine info: name=value, ...". Run compiles the script body into a static Run
 * method that receives the host, invokes it and rethrows the script's own exception. The tests
 * cover activities, Range, Sleep and cancellation, quantities, module, tray and vial expressions,
 * status and debug output, validation errors, parameter conversion and the assertion dialog.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CScripting;
using JaldaVo.Chronos.Plugin;
using Microsoft.CSharp;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.PalSharp;
using Telbezo.PalSharp.Methods;
using Xunit;

namespace PAL3TaskSDKRuntime.Tests
{
    /// <summary>
    /// The scheduling host's part, as examples/PalSharpTask does it: the stand-in's PAL3 services on the simulated
    /// robot (the example's MachineConfiguration.xml), a host object made by ScriptingHostFactory, and scripts compiled
    /// with their lines numbered from 10000 (with debug information: the script line comes from stack frames).
    /// </summary>
    public class ScriptingHostTests : IDisposable
    {
        /// <summary>
        /// Created per test and released in Dispose, after the host that uses it.
        /// </summary>
        readonly Pal3Services services = new Pal3Services(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineConfiguration.xml"));
        readonly PALSharpScriptingHost host;
        readonly List<string> debug = new List<string>();

        public ScriptingHostTests()
        {
            host = (PALSharpScriptingHost)ScriptingHostFactory.CreateHostObject(services);
            // A null parameter list gives an empty tail; a parameter with an empty name shows as
            // "=value", as in "1 SetStatus: =Homing LeftArm".
            host.OnDebug += (h, info, parameters) => debug.Add(h.ScriptLine + " " + info + ": "
                + (parameters == null ? "" : string.Join(", ", parameters.Select(p => p.Name + "=" + p.Value))));
        }

        public void Dispose()
        {
            services.Dispose();
        }

        object Run(string script)
        {
            // Same line layout as ScriptRuntimeTests: the using block from 1000, the class code
            // from 50000 and the script from 10000, so script line N reaches the host as 9999 + N.
            var source = "#line 1000\nusing System;\nusing System.Linq;\nusing Telbezo.PalSharp;\nusing Telbezo.Palplus.Integration.Driver;\n"
                + "using Telbezo.Palplus.Integration.Driver.Direct;\nusing Telbezo.Palplus.Integration.Driver.Entities;\nusing Telbezo.Palplus.Integration.Driver.Modules;\n"
                + "#line 50000\npublic static class Script { public static object Run(IPALSharpScriptingHost host) {\n"
                + "#line 10000\n" + script + "\n#line 50002\n}}";
            // Without debug information the stack frames carry no line numbers, and every
            // ScriptLine the assertions compare would be lost.
            var options = new CompilerParameters { IncludeDebugInformation = true };
            // Each assembly is referenced through a type it contains; Uri brings in System.dll and
            // Enumerable brings in System.Core.
            foreach (var type in new[] { typeof(IPALSharpScriptingHost), typeof(PALSharpScriptingHost), typeof(IModuleReference), typeof(IPalPlusDriver), typeof(Uri), typeof(Enumerable) })
                options.ReferencedAssemblies.Add(type.Assembly.Location);
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            // A script that does not compile fails the test here instead of raising a
            // ScriptException.
            Assert.DoesNotContain(results.Errors.Cast<CompilerError>(), e => !e.IsWarning);
            try
            {
                return results.CompiledAssembly.GetType("Script").GetMethod("Run").Invoke(null, new object[] { host });
            }
            catch (TargetInvocationException e)
            {
                // Unwrapping lets Assert.Throws see the exception the host raised rather than the
                // reflection wrapper.
                throw e.InnerException;
            }
        }

        [Fact]
        public void FactoryCreatesTheRuntimesHostAndAScriptRunsAnActivity()
        {
            Assert.IsType<PALSharpScriptingHost>(ScriptingHostFactory.CreateHostObject(services));

            var result = Run(
                "var home = host.CreateActivity(\"MoveToHomePosition\");\n" +
                "home[\"machineObject\"] = host.pal(\"LeftArm\").Address;\n" +
                "host.ExecuteActivity(home);\n" +
                "return home.Result.ActivityName + \" \" + home.Result.HasRuntimeError;");

            Assert.Equal("MoveToHomePosition False", result);
            Assert.Contains("3 [Activity: ", debug.Last());
        }

        [Fact]
        public void RangeCountsInclusivelySleepWaitsNotInSimulationAndCancellationStopsTheScript()
        {
            // Range(3) counts 1 to 3, Range(5, 1) counts down, and Range(1, 7, 3) steps 1, 4, 7;
            // the 5000 ms Sleep must return within 2 s on the simulated robot.
            Assert.Equal("1,2,3 5,4,3,2,1 1,4,7 True", Run(
                "var watch = System.Diagnostics.Stopwatch.StartNew();\nhost.Sleep(5000);\n" +
                "return string.Join(\",\", host.Range(3)) + \" \" + string.Join(\",\", host.Range(5, 1)) + \" \"" +
                " + string.Join(\",\", host.Range(1, 7, 3)) + \" \" + (watch.ElapsedMilliseconds < 2000);"));
            // A range whose start equals its end is refused; the foreach enumerates it so the
            // check is reached even if Range only runs on enumeration.
            var ex = Assert.Throws<ArgumentOutOfRangeException>(() => Run("foreach (var i in host.Range(3, 3)) { }\nreturn null;"));
            Assert.Equal("start", ex.ParamName);

            // The source is already cancelled before the script starts, so even a 1 ms Sleep
            // throws.
            host.CancellationTokenSource = new CancellationTokenSource();
            host.CancellationTokenSource.Cancel();
            Assert.Throws<OperationCanceledException>(() => Run("host.Sleep(1);\nreturn null;"));
        }

        [Fact]
        public void QuantitiesFromTextAndFromValueAndUnit()
        {
            // Text and value-with-unit forms must give equal quantities; 23.5 uL prints back
            // unchanged and has ValueSI 0.0235.
            Assert.Equal("True 23.5 uL 0.0235", Run("return host.q(\"23.5 uL\").Equals(host.q(23.5, \"uL\")) + \" \" + host.q(\"23.5 uL\") + \" \" + host.q(23.5, \"uL\").ValueSI;"));
            Assert.Throws<FormatException>(() => Run("return host.q(\"23.5 xyz\");"));
        }

        [Fact]
        public void ModuleExpressionsResolveThroughTheServices()
        {
            // "Agitator#2" names the second agitator, Agitator2. toModule accepts a child
            // reference, a plain name (giving Agitator1) or a module, which it returns as the same
            // object; refresh yields a module of the same name.
            var result = Run(
                "var agitator = host.pal(\"Agitator#2\");\n" +
                "var toolControl = host.toModule(host.pal(\"LeftArm\").Children.First());\n" +
                "return agitator.Name + \" \" + agitator.GetType().Name + \" \" + toolControl.Name + \" \" + host.toModule(\"Agitator\").Name + \" \"" +
                " + ReferenceEquals(host.toModule(agitator), agitator) + \" \" + host.refresh(agitator).Name;");

            Assert.Equal("Agitator2 Agitator ToolControl1 Agitator1 True Agitator2", result);
            Assert.Same(services.ConfigService, host.Configuration);
            Assert.Same(services.Session, host.Session);
            // A value that is no module expression, such as an int, raises InvalidDataException.
            Assert.Throws<InvalidDataException>(() => host.toModule(42));
        }

        [Fact]
        public void TraysAndVialsAreShownByThePathTheScriptUsed()
        {
            // toTray and toVial send nothing to OnDebug, so SetStatus is the only entry. Each tray
            // and vial prints as the path the script used, not as the tray's name Rack1, and a
            // vial path without the slot gives null.
            var result = Run(
                "var tray = host.toTray(\"Tray1:Slot1\");\n" +
                "host.SetStatus(\"{0} {1} {2} {3}\", tray, host.toVial(\"Tray1:Slot1\", 3), host.toVial(tray, 4), host.toVial(\"Tray1:Slot1:5\"));\n" +
                "return tray.Name + \" \" + (host.toVial(\"Tray1:6\") == null);");

            Assert.Equal("Rack1 True", result);
            Assert.Equal("2 SetStatus: =Tray1:Slot1 Tray1:Slot1:3 Tray1:Slot1:4 Tray1:Slot1:5", debug.Single());
        }

        [Fact]
        public void StatusAndDebugReachOnDebugWithTheScriptLine()
        {
            Run("host.SetStatus(\"Homing {0}\", \"LeftArm\");\nhost.Debug(\"volume\", 2);\nhost.DebugFormat(\"{0} of {1}\", 1, 3);\nhost.SetStatus();\nreturn null;");

            // Debug names its arguments p0, p1, ...; DebugFormat adds the formatted text as
            // "text"; SetStatus without arguments reports "Reset". Each entry starts with its own
            // script line, 1 to 4.
            Assert.Equal(new[] { "1 SetStatus: =Homing LeftArm", "2 : p0=volume, p1=2", "3 : text=1 of 3, p0=1, p1=3", "4 SetStatus: =Reset" }, debug);
        }

        [Fact]
        public void StatusWithANullArgumentShowsItEmpty()
        {
            Run("string vial = null;\nhost.SetStatus(\"Vial [{0}]\", vial);\nreturn null;");

            Assert.Equal("2 SetStatus: =Vial []", debug.Single());
        }

        [Fact]
        public void ActivityThatFailsValidationGivesOneScriptErrorPerMessage()
        {
            var ex = Assert.Throws<ScriptException>(() => Run("var agitate = host.CreateActivity(\"SetAgitator\");\nreturn host.ExecuteActivity(agitate);"));

            Assert.Equal("SetAgitator validation Error.", ex.Message);
            Assert.Equal(new[] { "SetAgitator.Agitator", "SetAgitator.Speed" }, ex.ErrorTrace.Select(e => e.CategoryMessage));
            Assert.All(ex.ErrorTrace, e => Assert.Equal(ScripErrorCategory.Activity, e.Category));
            Assert.All(ex.ErrorTrace, e => Assert.Equal(CodePartClass.Script, e.CodePart));
            Assert.All(ex.ErrorTrace, e => Assert.Equal(2, e.CodePartLine));
        }

        [Fact]
        public void MethodParameterTextConvertsToScriptValues()
        {
            // Text with a separate unit, a tray path, plain numbers and "1e3 uL" all convert;
            // "many uL" has no number and throws.
            Assert.Equal(new Quantity(23.5, "uL"), host.ConvertToScriptPropertyValue<Quantity>("23.5", "uL"));
            Assert.Equal("Rack1", host.ConvertToScriptPropertyValue<ITray>("Tray1:Slot1").Name);
            Assert.Equal(23.5, host.ConvertValue<double>("23.5"));
            Assert.Equal(new Quantity(1000, "uL"), host.ConvertValue<Quantity>("1e3 uL"));
            Assert.Throws<FormatException>(() => host.ConvertValue<Quantity>("many uL"));
            Assert.Equal(MethodPropertyTypes.Vial, PALSharpScriptingHost.ToMethodPropertyType(typeof(Telbezo.Palplus.Integration.Driver.Direct.IVialReference)));
            Assert.Equal(MethodPropertyTypes.Injector, PALSharpScriptingHost.ToMethodPropertyType(typeof(Injector)));

            // The untyped overload takes name, text, property type and type name, and returns both
            // the type name and the resolved module.
            var agitator = host.ConvertToScriptPropertyValue("Agitator", "Agitator#2", MethodPropertyTypes.Agitator, "Agitator");
            Assert.Equal("Agitator", agitator.TypeName);
            Assert.Equal("Agitator2", ((IModule)agitator.Value).Name);
            // An enum value without an enum type gives an exception of exactly type Exception, as
            // Assert.Throws requires.
            Assert.Throws<Exception>(() => host.ConvertToScriptPropertyValue("Mode", "Fast", MethodPropertyTypes.Enum));
        }

        [Fact]
        public void MethodParameterValueConvertsTheSameInACommaCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 23.5 as "23,5", so a culture-dependent round trip through text would
            // give a different quantity.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal(new Quantity(23.5, "uL"), host.ConvertToScriptPropertyValue<Quantity>(23.5, "uL"));
            }
            finally
            {
                // Restored in finally because the culture belongs to the thread and would leak
                // into later tests on it.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void FailedAssertAsksAndAnsweringNoEndsTheScript()
        {
            string title = null;
            // The dialog blocks the test thread, so a background thread polls
            // Application.OpenForms for it and answers No through Invoke, since a form must be
            // changed on the thread that created it. IsBackground keeps a dialog that never
            // appears from holding the process open.
            var answer = new Thread(() =>
            {
                Form box;
                while ((box = Application.OpenForms.Cast<Form>().FirstOrDefault()) == null)
                    Thread.Sleep(50);
                box.Invoke((Action)(() => { title = box.Text; box.DialogResult = DialogResult.No; }));
            }) { IsBackground = true };
            answer.Start();

            // The first Assert holds and logs Valid; the second fails, formats "1 is larger" and
            // shows the dialog, and the No answer ends the script with an Exception.
            var ex = Assert.Throws<Exception>(() => Run("host.Assert(2 > 1, \"holds\");\nhost.Assert(1 > 2, \"{0} is larger\", 1);\nreturn null;"));

            // The timeout keeps the test from hanging if the dialog never appeared.
            answer.Join(5000);
            Assert.Equal("Assert", title);
            Assert.Equal("Assertion Failed :1 is larger", ex.Message);
            Assert.Equal(new[] { "1 Assert: Condition=Valid", "2 Assert: Condition=FAILED" }, debug);
        }
    }
}
