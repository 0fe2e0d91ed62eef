// The scheduling host's part for one PAL# task script, and no more: PAL3 services on the simulated robot
// (the stand-in JaldaVo.Chronos.Plugin.Pal3Services) for the machine configuration given, the task script
// compiled with its lines numbered from 10000, the host object made by ScriptingHostFactory, the script run.
// Usage: PalSharpTask <machine configuration> <task script>
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using CScripting;
using JaldaVo.Chronos.Plugin;
using Microsoft.CSharp;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.PalSharp;

namespace PalSharpTask
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: PalSharpTask <machine configuration> <task script>");
                return 2;
            }
            using (var services = new Pal3Services(args[0]))
            {
                var host = ScriptingHostFactory.CreateHostObject(services);
                var scriptingHost = (PALSharpScriptingHost)host;
                scriptingHost.CancellationTokenSource = new CancellationTokenSource();
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; scriptingHost.CancellationTokenSource.Cancel(); };
                scriptingHost.OnDebug += (h, info, parameters) => Console.WriteLine("[line {0}] {1}: {2}", h.ScriptLine, info,
                    parameters == null ? "" : string.Join(", ", parameters.Select(p => p.Name + "=" + p.Value)));
                try
                {
                    var result = Compile(File.ReadAllText(args[1])).GetMethod("Run").Invoke(null, new object[] { host });
                    Console.WriteLine("Result: {0}", result);
                    return 0;
                }
                catch (Exception e)
                {
                    var error = e is TargetInvocationException ? e.InnerException : e;
                    Console.WriteLine("{0}: {1}", error.GetType().Name, error.Message);
                    var scriptException = error as ScriptException;
                    if (scriptException != null && scriptException.ErrorTrace != null)
                        foreach (var scriptError in scriptException.ErrorTrace)
                            Console.WriteLine("  {0} line {1}: {2} {3} {4}", scriptError.CodePart, scriptError.CodePartLine, scriptError.Category,
                                scriptError.CategoryMessage ?? scriptError.ErrorNumber, scriptError.Message);
                    return 1;
                }
            }
        }

        /// <summary>
        /// The script is the body of Script.Run(IPALSharpScriptingHost host); compiler errors come back as a
        /// ScriptException with one ScriptError each.
        /// </summary>
        static Type Compile(string script)
        {
            var source = "#line 1000\nusing System;\nusing System.Linq;\nusing Telbezo.PalSharp;\nusing Telbezo.Palplus.Integration.Driver;\n"
                + "using Telbezo.Palplus.Integration.Driver.Direct;\nusing Telbezo.Palplus.Integration.Driver.Entities;\nusing Telbezo.Palplus.Integration.Driver.Modules;\n"
                + "#line 50000\npublic static class Script { public static object Run(IPALSharpScriptingHost host) {\n"
                + "#line 10000\n" + script + "\n#line 50002\n}}";
            // Compiled to a file with its symbols, so the script's stack frames carry their lines (Mono: with --debug).
            var options = new CompilerParameters { IncludeDebugInformation = true };
            foreach (var type in new[] { typeof(IPALSharpScriptingHost), typeof(PALSharpScriptingHost), typeof(IModuleReference), typeof(IPalPlusDriver), typeof(Uri), typeof(Enumerable) })
                options.ReferencedAssemblies.Add(type.Assembly.Location);
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            var errors = results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).ToList();
            if (errors.Count > 0)
                throw new ScriptException("Script does not compile") { ErrorTrace = errors.Select(e => new ScriptError(e)).ToList() };
            return results.CompiledAssembly.GetType("Script");
        }
    }
}
