/*
 * Compiles two small plug-in assemblies into a fresh temporary folder at test time with
 * CSharpCodeProvider. Each declares one provider type and a range of platform versions.
 * ExtensionLibraryLoader is then pointed at the folder, and only the plug-in whose range holds the
 * platform version may be loaded. The folder is deleted in all cases at the end.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using Telbezo.Palplus.Base.Extensions;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
    public class ExtensionLibraryLoaderTests
    {
        /// <summary>
        /// Compiles a plug-in assembly into <paramref name="folder"/> that names one provider and the platform
        /// versions it runs on.
        /// </summary>
        private static void BuildPlugin(string folder, string name, string minVersion, string maxVersion)
        {
            // {0} is the provider name, used both as the class name and in the ExtensionProvider
            // attribute. {1} and {2} are the version bounds. The doubled braces are how
            // string.Format writes the literal braces of the generated C#.
            string source = string.Format(@"
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Extensions;
[assembly: RequiredPlatformVersion(""{1}"", ""{2}"")]
[assembly: ExtensionProvider(""{0}"", typeof(Plugins.{0}))]
namespace Plugins
{{
    public class {0} : IExtensionProvider
    {{
        public bool IsCoreExtension {{ get {{ return false; }} }}
    }}
}}", name, minVersion, maxVersion);
            var options = new CompilerParameters { OutputAssembly = Path.Combine(folder, name + ".dll") };
            // The generated code uses the attributes and interface from the base assembly, so that
            // assembly must be referenced for it to compile.
            options.ReferencedAssemblies.Add(typeof(IExtensionProvider).Assembly.Location);
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            // If compilation fails, the compiler errors become the assertion's message.
            Assert.False(results.Errors.HasErrors, string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>()));
        }

        [Fact]
        public void PluginsForThisPlatformAreFoundAndLoadedOthersAreRefused()
        {
            // The platform is this assembly's version 2.5.0.0; "2.5" as upper bound includes it.
            Assert.Equal(new Version(2, 5, 0, 0), typeof(IExtensionProvider).Assembly.GetName().Version);
            // A GUID in the name gives each run its own folder, so leftovers from an earlier run
            // cannot be found.
            string folder = Path.Combine(Path.GetTempPath(), "palplus-plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            try
            {
                // The compatible plug-in sits in a subfolder, so it is found only if the search
                // goes into subfolders. Its range 2.0 to 2.5 holds the platform version 2.5.0.0.
                BuildPlugin(Path.Combine(folder, "sub"), "CompatiblePlugin", "2.0", "2.5");
                BuildPlugin(folder, "FuturePlugin", "3.0", "4.0");

                // The second path does not exist, and the search must accept it without failing.
                ExtensionLibraryLoader.SearchExtensions(folder, Path.Combine(folder, "missing"));
                var providers = new List<IExtensionProvider>();
                ExtensionLibraryLoader.LoadExtensionLibraries(providers);

                // Only the compatible provider's type ends up in the list.
                Assert.Equal(new[] { "Plugins.CompatiblePlugin" }, providers.Select(p => p.GetType().FullName).ToArray());
                Assert.False(providers[0].IsCoreExtension);
            }
            finally
            {
                // Errors while deleting are ignored, so cleanup cannot make the test fail.
                try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
        }
    }
}
