/*
 * Collects the per-add-on model fragments unpacked under one model folder and compiles them into a
 * single assembly. GatherExtensions must run first. It walks the GUID-named subfolders and loads
 * each into a ModelExtension. It checks that every accepted fragment names the same model,
 * assembly name and model GUID, and records at most one key file. Compile then merges the gathered
 * source files and references without duplicates, builds the compiler switches and hands
 * everything to the C# code provider. The properties filled while gathering (AssemblyName,
 * ModelGuid, KeyFile) are read back by the caller to name and package the output.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Linq;
using CalbeLorAdmin.Util;
using Sage.Common.Logging;
using Sage.Common.Utilities;
using System.Reflection;
using System.Configuration.Assemblies;
using System.Xml;

namespace CalbeLorAdmin.AddOns
{
    /// <summary>
    /// Holds state across GatherExtensions and Compile, so one instance serves one model build.
    /// Calling GatherExtensions again resets the extension list but keeps AssemblyName, ModelGuid
    /// and KeyFile from the earlier run.
    /// </summary>
    internal class Aggregator
    {
        private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();

        /// <summary>
        /// Configuration key looked up in Compile; when it is absent, DEFAULT_COMPILER_VERSION is
        /// passed to the code provider as its CompilerVersion option.
        /// </summary>
        private string COMPILER_KEY = "CompilerVersion";
        private string DEFAULT_COMPILER_VERSION = "v4.0"; // v3.5 for .net 3.5 apps, v4.0 for .net 4.0

        private string _rootDir;
        private List<ModelExtension> _extensions;

        /// <summary>
        /// Framework assemblies referenced by every compile; GatherReferences seeds its list with
        /// these before adding per-extension and common-directory libraries.
        /// </summary>
        private static readonly string[] _defaultReferences =
            new string[] 
            { 
                "System.dll",
                "System.Core.dll",
                "System.Data.dll", 
                "System.Data.DataSetExtensions.dll",
                "System.Data.Linq.dll",
                "System.Deployment.dll",
                "System.Xml.dll",
                "System.Xml.Linq.dll",
            };


        /// <summary>
        /// Set from the first matching extension's model.cfg, with any lower-case .dll suffix
        /// already stripped by ModelExtension; later extensions must carry the same value or they
        /// are rejected.
        /// </summary>
        public string AssemblyName
        {
            get;
            private set;
        }

        public string ModelName
        {
            get;
            private set;
        }

        /// <summary>
        /// Taken from the ModelGUID in the first matching extension's config, not from its folder
        /// name; Guid.Empty means no extension has been accepted yet.
        /// </summary>
        public Guid ModelGuid
        {
            get;
            private set;
        }

        public string ModelVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// Path of the single .snk found across all accepted extensions; a second one in any
        /// fragment makes GatherExtensions throw.
        /// </summary>
        public string KeyFile
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the number of accepted extensions. Throws on a null or missing rootDir and on a
        /// null or empty modelName. Folders whose names do not parse as a GUID are skipped, but a
        /// GUID-named folder that belongs to another model, or fails to load for a reason other
        /// than a FormatException, aborts the whole gather.
        /// </summary>
        internal int GatherExtensions(string rootDir, string modelName)
        {
            if (rootDir == null)
            {
                throw new ArgumentNullException("rootDir");
            }
            if (!Directory.Exists(rootDir))
            {
                throw new DirectoryNotFoundException("Cannot find the directory " + rootDir);
            }
            if (modelName == null)
            {
                throw new ArgumentNullException("modelName");
            }
            if (modelName == string.Empty)
            {
                throw new ArgumentOutOfRangeException("modelName", "modelName cannot be empty");
            }
            this.ModelName = modelName;
            _rootDir = rootDir;
            _extensions = new List<ModelExtension>();
            // Only the immediate subfolders are examined; each is expected to be one fragment
            // named by its add-on GUID.
            string[] subDirectories = Directory.GetDirectories(rootDir);
            if (subDirectories != null)
            {
                foreach (string subDirectory in subDirectories)
                {
                    try
                    {
                        // Only the last path segment is parsed, and anything after its last dot is
                        // dropped first, so only the part before the dot has to be a GUID.
                        string directory = Path.GetFileNameWithoutExtension(subDirectory);

                        // Throws a FormatException for folders not named by a guid
                        Guid extensionFragmentGuid = new Guid(directory);

                        // new copy as we're parsing these independently
                       
                        ModelExtension dir = new ModelExtension();
                        // Loads model.cfg, sources and dependencies from the folder. Most failures
                        // here propagate out of GatherExtensions, but a FormatException, such as
                        // one raised by an unparsable ModelGUID in the config, is caught below and
                        // the folder is skipped like a non-GUID folder.
                        dir.VerifyAndLoadExtension(subDirectory);
                        // VerifyExtension also fixes AssemblyName and ModelGuid as a side effect
                        // when it accepts the first matching extension.
                        if (VerifyExtension(dir))
                        {
                            // A fragment without a .snk leaves KeyFile untouched, so the key may
                            // come from any one fragment, but two fragments with keys are an
                            // error.
                            if (!string.IsNullOrEmpty(dir.KeyFile))
                            {
                                if (string.IsNullOrEmpty(this.KeyFile))
                                {
                                    this.KeyFile = dir.KeyFile;
                                }
                                else
                                {
                                    throw new ApplicationException("More than one keyfile found");
                                }
                            }
                            // All checked - add extension
                            _extensions.Add(dir);
                        }
                        else
                        {
                            // Reached both for a different model name and for a matching name
                            // whose assembly name or GUID disagrees with the first accepted
                            // fragment.
                            throw new ApplicationException(string.Format("Fragment {0} does not belong to the {1} model", 
                                                                extensionFragmentGuid.ToString(),
                                                                this.ModelName));
                        }
                    }
                    catch (FormatException e)
                    {
                        // Ignore sub folders in the directory root with a non guid format
                        _logger.Debug(string.Format("Skipping '{0}' folder.", Path.GetFileNameWithoutExtension(subDirectory)), e);
                    }
                }
            }
            // Return number of sources
            return _extensions.Count;
        }

        /// <summary>
        /// Returns true only when the extension's model name equals ModelName and its assembly name
        /// and GUID agree with the values fixed by the first accepted extension. Example: the first
        /// fragment has AssemblyName X and GUID g1; a second with X and g2 returns false.
        /// </summary>
        private bool VerifyExtension(ModelExtension extension)
        {
            bool result = false;
            // Ordinal, case-sensitive comparison; a model name differing only in case is treated
            // as another model.
            if (extension.ModelName == this.ModelName)
            {
                // Check if we already have a DLL name reference
                if (string.IsNullOrEmpty(this.AssemblyName))
                {
                    this.AssemblyName = extension.AssemblyName;
                }
                else if (this.AssemblyName != extension.AssemblyName)
                {
                    // Different DLL name found for the same model extension is an error.
                    return false;
                }
                // First accepted extension wins; every later one is compared against it.
                if (this.ModelGuid == Guid.Empty)
                {
                    this.ModelGuid = extension.ExtensionGuid;
                }
                else if (ModelGuid.CompareTo(extension.ExtensionGuid) != 0)
                {
                    // Different model guid found for the same model extension is an error.
                    return false;
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns null when nothing was gathered; otherwise it returns the CompilerResults, whose
        /// Errors the caller must inspect because compile errors are reported there rather than
        /// thrown. commonLibDir is used twice: as a /lib search path and as a source of extra .dll
        /// references.
        /// </summary>
        internal CompilerResults Compile(string outputAssemblyFileName, string commonLibDir /* e.g. MMS\Models\CommonDependencies*/)
        {
            if ((_extensions != null) && (_extensions.Count > 0))
            {
                // Create a new C# compiler
                string compilerVersion = ConfigurationHelper.GetString(COMPILER_KEY, DEFAULT_COMPILER_VERSION);
                // The version string selects which installed compiler the provider runs, so it
                // must name one present on the machine.
                CSharpCodeProvider provider = new CSharpCodeProvider(new Dictionary<string, string>
                                                { { "CompilerVersion", compilerVersion } });
                CompilerParameters options = new CompilerParameters();

                // Switches are joined into one string, each followed by a space; the /lib switch
                // from GetLibPath is appended last.
                options.CompilerOptions = "/optimize ";
                if (!string.IsNullOrEmpty(this.KeyFile))
                {
                    // Quoted so that a key path containing spaces stays one argument.
                    options.CompilerOptions += "/keyfile:\"" + this.KeyFile + "\" ";
                }

                options.CompilerOptions += GetLibPath(commonLibDir);

                // Set the compiler to only build to an assembly and not to an executable
                options.GenerateExecutable = false;

                // Don't treat warnings as errors for the compiler.
                options.TreatWarningsAsErrors = false;

                // Set the references that the compiler must use
                options.ReferencedAssemblies.AddRange(GatherReferences(commonLibDir));

                // Give the compiler the name of the assembly that it should create
                options.OutputAssembly = outputAssemblyFileName;

                // Get all the source that needs to be compiled in order to create the model
                string[] sourcesToCompile = GatherSourceFiles();

                // Compile
                return provider.CompileAssemblyFromFile(options, sourcesToCompile);
            }
            return null;
        }

        /// <summary>
        /// Concatenates every extension's .cs paths in gathering order, dropping exact duplicate
        /// path strings; extensions with no sources (a null array) contribute nothing.
        /// </summary>
        private string[] GatherSourceFiles()
        {
            List<string> sources = new List<string>();
            if (_extensions != null)
            {
                foreach (ModelExtension extension in _extensions)
                {
                    string[] extensionSources = extension.SourceFiles;
                    if (extensionSources != null)
                    {
                        foreach (string source in extensionSources)
                        {
                            // List.Contains uses ordinal comparison, so the same path spelled with
                            // different letter case would be kept twice.
                            if (!sources.Contains(source))
                            {
                                sources.Add(source);
                            }
                        }
                    }
                }
            }
            return sources.ToArray();
        }

        /// <summary>
        /// Order of the result: defaults first, then for each extension its Dependencies .dll paths
        /// before its model.cfg reference names, then every .dll in commonLibDir. An entry already
        /// present is not added again, so a name listed by several extensions appears once.
        /// </summary>
        private string[] GatherReferences(string commonLibDir /* e.g. MMS\Models\CommonDependencies*/)
        {
            List<string> references = new List<string>(_defaultReferences);
            if (_extensions != null)
            {
                foreach (ModelExtension extension in _extensions)
                {
                    string[] extensionReferences = extension.References;
                    string[] extensionLibraries = extension.Libraries;
                    
                    ExtendReferences(references, extensionLibraries);
                    ExtendReferences(references, extensionReferences);
                }
            }

            // Add all dependencies that are located in the common lib directory - per add-on libraries will be the overrides
            if (Directory.Exists(commonLibDir))
            {
                // Top level of the directory only; subfolders of commonLibDir are not searched.
                string[] dlls = Directory.GetFiles(commonLibDir, "*.dll");
                ExtendReferences(references, dlls);
            }
            return references.ToArray();
        }

        /// <summary>
        /// Appends each entry of extraRefs not already in references, preserving order. A null
        /// array is a no-op, which matters because ModelExtension.References and LocateFiles can
        /// return null.
        /// </summary>
        private static void ExtendReferences(List<string> references, string[] extraRefs)
        {
            if (extraRefs != null)
            {
                foreach (string extraRef in extraRefs)
                {
                    if (!references.Contains(extraRef))
                    {
                        references.Add(extraRef);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a single /lib switch listing the directory of the running assembly, plus
        /// additionalLibDir when it exists, as comma-separated quoted paths. Example: the app in
        /// C:\App and an existing common dir D:\Common give /lib:"C:\App","D:\Common".
        /// </summary>
        private string GetLibPath(string additionalLibDir /* e.g. MMS\Models\CommonDependencies*/)
        {
            string location = Assembly.GetExecutingAssembly().Location;
            FileInfo fileInfo = new FileInfo(location);
            string appDir = fileInfo.DirectoryName;
            StringBuilder libs = new StringBuilder();
            libs.Append("/lib:\"");
            libs.Append(appDir);
            libs.Append("\"");

            if (Directory.Exists(additionalLibDir))
            {
                libs.Append(",\"");
                libs.Append(additionalLibDir);
                libs.Append("\"");
            }
            return libs.ToString();
        }
    }
}
