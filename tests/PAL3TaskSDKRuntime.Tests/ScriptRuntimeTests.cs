/*
 * Checks how script compile errors, line numbers and assembly loading behave in the script
 * runtime. CompileScript wraps a script body in a generated static class. Its #line directives
 * place the using block, the class code and the script in separate line ranges. It turns every
 * non-warning compiler error into a ScriptException holding one ScriptError each. The tests check
 * that errors map back to a script line, that raw lines translate to a code part, that the
 * exception survives binary serialization, and that AppDomainAssemblyLoader resolves an assembly
 * written to a folder it was given.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using CScripting;
using Microsoft.CSharp;
using Telbezo.PAL3TaskSDKRuntime;
using Xunit;

namespace PAL3TaskSDKRuntime.Tests
{
    public class ScriptRuntimeTests
    {
        // The host's part: script code is numbered from line 10000 (CodePartClass.Script) inside a
        // generated class, and compiler errors are handed back as a ScriptException with its ScriptErrors.
        static Assembly CompileScript(string script, string outputPath = null)
        {
            var source = "#line 1000\nusing System;\n#line 50000\npublic static class Script { public static int Run() {\n"
                + "#line 10000\n" + script + "\n#line 50002\n}}";
            // Without a path the assembly stays in memory; with one it is written to that file,
            // which the loader test needs on disk.
            var options = new CompilerParameters { GenerateInMemory = outputPath == null };
            if (outputPath != null)
                options.OutputAssembly = outputPath;
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            // Warnings are dropped, so a script that only warns still compiles and runs.
            var errors = results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).ToList();
            if (errors.Count > 0)
                throw new ScriptException("Script does not compile") { ErrorTrace = errors.Select(e => new ScriptError(e)).ToList() };
            return results.CompiledAssembly;
        }

        [Fact]
        public void ScriptThatDoesNotCompileIsRefusedWithItsScriptLine()
        {
            var ex = Assert.Throws<ScriptException>(() => CompileScript("var a = 1;\nint b = \"text\";\nreturn a;"));

            var error = Assert.Single(ex.ErrorTrace);
            Assert.Equal(CodePartClass.Script, error.CodePart);
            Assert.Equal(2, error.CodePartLine);
            Assert.Equal("CS0029", error.ErrorNumber);
        }

        /// <summary>
        /// 999 lies below the generated ranges and keeps its number; 10000 is the first script
        /// line; 50001 is the second line of the class code that starts at 50000.
        /// </summary>
        [Theory]
        [InlineData(999, CodePartClass.Original, 999)]
        [InlineData(10000, CodePartClass.Script, 1)]
        [InlineData(50001, CodePartClass.ClassCode, 2)]
        public void GeneratedLinesMapToTheirCodePart(int line, CodePartClass part, int partLine)
        {
            CodePartClass codePart;
            Assert.Equal(partLine, ScriptError.TranslateLineToPartLine(line, out codePart));
            Assert.Equal(part, codePart);
        }

        [Fact]
        public void ScriptExceptionKeepsItsErrorsAcrossSerialization()
        {
            var ex = new ScriptException("Move validation Error.")
            {
                ErrorTrace = new[] { new ScriptError("script", 10002, 5, "", "Speed out of range") { Category = ScripErrorCategory.Activity } }.ToList()
            };
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, ex);
            // Rewinding is needed because Serialize leaves the stream at its end.
            stream.Position = 0;
            var copy = (ScriptException)new BinaryFormatter().Deserialize(stream);

            Assert.Equal("Move validation Error.", copy.Message);
            var error = Assert.Single(copy.ErrorTrace);
            Assert.Equal(3, error.CodePartLine);
            Assert.Equal(ScripErrorCategory.Activity, error.Category);
        }

        [Fact]
        public void LoaderResolvesAssembliesFromItsLocationsAndRethrowsOtherwise()
        {
            // A fresh folder and a fresh assembly name keep the name out of the normal probing
            // paths and out of assemblies loaded earlier, so only the loader can answer.
            var folder = Path.Combine(Path.GetTempPath(), "taskrt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var name = "TaskLib" + Guid.NewGuid().ToString("N");
            CompileScript("return 42;", Path.Combine(folder, name + ".dll"));

            var loader = new AppDomainAssemblyLoader();
            // The second folder never exists, which the loader must tolerate while searching the
            // first.
            loader.StartResolver(new[] { folder, Path.Combine(folder, "missing") }, new System.Collections.Generic.Dictionary<string, string>());
            try
            {
                var loaded = Assembly.Load(name);
                Assert.Equal(42, loaded.GetType("Script").GetMethod("Run").Invoke(null, null));
                // The second request is answered from the loader's cache.
                Assert.Same(loaded, Assembly.Load(name));

                // The exact exception type is not pinned, only that an unknown name still fails.
                Assert.ThrowsAny<Exception>(() => Assembly.Load("TaskLibNowhere" + Guid.NewGuid().ToString("N")));
            }
            finally
            {
                // Unloading in finally keeps the resolver from answering loads in later tests.
                loader.Unload();
            }
        }
    }
}
