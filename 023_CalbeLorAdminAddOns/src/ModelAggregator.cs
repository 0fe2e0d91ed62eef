/*
 * Rebuilds a compiled model add-on from all installed extension fragments for a named model, then
 * installs it or removes it. AggregateAndUpdate deletes the model's working folder, has
 * FragmentLoader unpack every matching fragment into it, and has Aggregator gather and validate
 * them. With one or more extensions, it compiles them into the model's compiled folder, wraps the
 * assembly in an add-on package and installs it. With none, it uninstalls the previously generated
 * add-on, found by its name. ModelExtension reads one fragment folder: its model.cfg, its Source
 * tree of .cs and .snk files, and its Dependencies .dll files.
 */
using Sage.Common.Logging;
using CalbeLorAdmin.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Xml.Serialization;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBLayer.AOM;

namespace CalbeLorAdmin.AddOns
{
    public class ModelBuilder
    {
        private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();

        /// <summary>
        /// This exact name is both given to the generated package and used to find it again for
        /// uninstall, so the two uses must stay in step.
        /// </summary>
        private string GetGeneratedAddOnName(string modelName)
        {
            return modelName + " Compiled Model";
        }

        /// <summary>
        /// Failures while unpacking or gathering are wrapped in one ApplicationException naming the
        /// model. Later stages report through AdminAPI.ResultException with a result code. A
        /// compile failure writes ErrorLog.txt to the output folder first, and packaging or install
        /// failures are logged first.
        /// </summary>
        public void AggregateAndUpdate(string modelName)
        {

            // Create an instance of the model aggregator
            Aggregator aggregator = new Aggregator();

            string modelCompilerInput = null;
            string modelTempDir = null;
            int numberOfExtensions = 0;
            _logger.Info("{AggregateAndUpdate, " + modelName);
            try
            {

                // Under MMS/Models - 
                //    a directory will be created with model name
                //    which will hold all the files unaggregated 
                //    which will hold all aggregated filess

                // Build the model, will not commit the changes unless it successfully compiles
                string modelRootDir = Paths.GetCommonModelsRootPath();

                // Directory holding the common dependencies
                modelCompilerInput = modelRootDir + "\\CommonDependencies";

                // locate the model specific folder and delete it if it exists
                modelTempDir = Paths.GetModelRootPath(modelName);
                // Deleting first keeps fragments of add-ons no longer installed out of this build;
                // the folder is refilled from the current manifests just below.
                if (Directory.Exists(modelTempDir))
                    Directory.Delete(modelTempDir, true);

                // Load model fragments
                FragmentLoader loader = new FragmentLoader(modelName);
                // Must run before GatherExtensions, which only reads what this step has extracted
                // to disk.
                loader.LoadModelFragments();

                // Gather the source files and libraries into the build environment
                numberOfExtensions = aggregator.GatherExtensions(modelTempDir, modelName);
                
            }
            catch (Exception e)
            {
                var msg = string.Format("Model aggregation process failed while loading source for '{0}' model.", modelName);
                _logger.Error("AggregateAndUpdate, error: " + msg);
                throw new ApplicationException(msg, e);
            }

            // Reaching this line means the try block completed, so this is null only if
            // Paths.GetModelRootPath returned null.
            if (modelTempDir != null)
            {
                // If there are any new extensions to update the model with 
                if (numberOfExtensions > 0)
                {
                    string outputDir = Paths.GetModelCompiledPath(modelName);

                    // Create a new assembly for the compiled model

                    string modelAssemblyFilename = GetCompiledAssemblyName(outputDir, aggregator.AssemblyName);

                    // Compile the model
                    _logger.Info("AggregateAndUpdate before Compile, " + modelAssemblyFilename);
                    CompilerResults compilationResults = aggregator.Compile(modelAssemblyFilename, modelCompilerInput);
                    _logger.Info("AggregateAndUpdate after Compile, " + modelAssemblyFilename);

                    // Warnings do not block the build; HasErrors counts only entries that are not
                    // warnings.
                    if ((compilationResults != null) && (!compilationResults.Errors.HasErrors))
                    {
                        // Create an MCP file from the source code
                        string assemblyMCPFile = compilationResults.PathToAssembly + ".sdbx";

                        // Now create an addon package from the source code
                        CalbeLorAdmin.GeneratorAPI.CreatePackageParameters m = new CalbeLorAdmin.GeneratorAPI.CreatePackageParameters();
                        // The GUID from model.cfg becomes the component GUID, so every rebuild of
                        // a model yields a package with the same GUID, which GenerateModelVersion
                        // uses to find the previously installed version.
                        m.ComponentGuid = aggregator.ModelGuid.ToString();
                        m.ComponentName = GetGeneratedAddOnName(aggregator.ModelName);
                        m.ComponentVersion = GenerateModelVersion(aggregator);
                        m.Author = "Northwind Traders";
                        m.Description = "Auto-generated for the " +  modelName  + " model";
                        m.OutFile = assemblyMCPFile;
                        m.RemoveInvalidItems = false;
                        m.RemoveInvalidTargets = false;

                        try
                        {
                            CreateModelAddOnPackage(m, modelAssemblyFilename);
                        }
                        catch (Exception e)
                        {
                            var msg = Resources.ModelAggregationFailedAtGeneratingAddOn;
                            _logger.Error(msg, e);
                            AdminAPI.ResultException.Throw(AdminAPI.ResultCode.AddonPackageGenerateFailed, e);
                        }

                        try
                        {
                            // Installs the file written by the packaging step above, so the two
                            // blocks must stay in this order.
                            AddOnInstallationInternal.Install(false, assemblyMCPFile, -1, new AsyncTaskProgress());
                        }
                        catch (Exception e)
                        {
                            var msg = Resources.ModelAggregationFailedAtInstallingAddOn;
                            _logger.Error(msg, e);
                            AdminAPI.ResultException.Throw(AdminAPI.ResultCode.AddonInstallationError, e);
                        }
                     
                      
                    }
                    else
                    {
                        // Overwrites any earlier ErrorLog.txt and writes one line per compiler
                        // entry, warnings included, as file, line and text.
                        string errLogPath = Path.Combine(outputDir, "ErrorLog.txt");
                        using (StreamWriter logger = new StreamWriter(errLogPath))
                        {
                            foreach (CompilerError cError in compilationResults.Errors)
                                logger.WriteLine(string.Format("{0} {1} {2}", cError.FileName, cError.Line, cError.ErrorText));
                        }
                        string msg = Resources.ModelAggregationFailedAtCompilingSources;
                        StringBuilder sbMsg = new StringBuilder(msg);
                        sbMsg.Append(Environment.NewLine);
                        sbMsg.Append(BuildCompilerErrorMessage(compilationResults.Errors));
                        _logger.Error("AggregateAndUpdate, error: " + sbMsg.ToString());
                        AdminAPI.ResultException.Throw(AdminAPI.ResultCode.ModelCompilationFailed);
                    }
                }
                else
                {
                    // No extensions left - remove the generated model add-on
                    _logger.Info("AggregateAndUpdate removing model: " + modelName);
                    // Scans every manifest; if several share the generated name, the last one seen
                    // wins.
                    var generatedAddonName = GetGeneratedAddOnName(modelName);
                    string guid = string.Empty;
                    AddOnInfoHelper helper = new AddOnInfoHelper();
                    foreach (CalbeLorAdmin.ManifestSchema.Manifest manifest in helper.GetManifests())
                    {
                        if (manifest.Name == generatedAddonName)
                            guid = manifest.Guid;
                    }
                    if (!String.IsNullOrEmpty(guid))
                    {
                        // Only the first matching row is uninstalled; when no row exists, nothing
                        // is removed.
                        CalbeLorAdmin.DBSchema.AddOns.AddOn dsAll = CalbeLorAdmin.DBLayer.AddOns.AddOnGetByGuid(guid);
                        if (dsAll != null && dsAll.tblAddOn.Rows.Count > 0)
                        {
                            int unInstallAddonID = dsAll.tblAddOn[0].AddOnID;
                            AddOnInstallationInternal.Uninstall(unInstallAddonID, null, -1, new AsyncTaskProgress());
                        }
                    }
                }
            }
            _logger.Info("AggregateAndUpdate, " + modelName + " }");
        }


        /// <summary>
        /// Reads existing build version number from AddOnInfo, and increment the minor version if available.
        /// </summary>
        /// <param name="aggregatedModel"></param>
        /// <returns></returns>
        private string GenerateModelVersion(Aggregator aggregatedModel)
        {
            Version ver = new Version(1, 0);
            var addon = CalbeLorAdmin.DBLayer.AddOns.AddOnGetByGuid(aggregatedModel.ModelGuid.ToString());
            if (addon != null && addon.tblAddOn.Rows.Count > 0)
            {
                string existingVer = addon.tblAddOn[0].AddOnVersion;
                try
                {
                    Version oldVersion = new Version(existingVer);
                    ver = new Version(oldVersion.Major, oldVersion.Minor + 1);
                }
                catch (Exception)
                {
                    // If version exists but is not in the correct format, we will just use the default version.
                    _logger.Debug("Incorrect version string: " + existingVer);
                }
            }

            return ver.ToString();
        }

        /// <summary>
        /// Throws when model.cfg gave no assembly name. Example: Orders becomes Orders.dll under
        /// outputDir; the suffix test is case-sensitive.
        /// </summary>
        private string GetCompiledAssemblyName(string outputDir, string dllname)
        {
            if (string.IsNullOrEmpty(dllname))
                throw new ApplicationException("AssemblyName has not been specified in the model configuration file.");
            if (!dllname.EndsWith(".dll", false, null))
            {
                dllname = dllname + ".dll";
            }

            // Get an assembly for this module
            if (!System.IO.Directory.Exists(outputDir))
            {
                System.IO.Directory.CreateDirectory(outputDir);
            }
            return System.IO.Path.Combine(outputDir, dllname);
        }
 
        /// <summary>
        /// Produces one labelled block per compiler entry, separated by blank lines, for the logged
        /// failure message.
        /// </summary>
        private string BuildCompilerErrorMessage(CompilerErrorCollection errors)
        {
            StringBuilder sb = new StringBuilder();
            foreach (CompilerError error in errors)
            {
                sb.Append("File Name: ");
                sb.Append(error.FileName);
                sb.Append("Error description: ");
                sb.AppendLine(error.ErrorText);
                sb.Append("Error Line: ");
                sb.AppendLine(error.Line.ToString());
                sb.Append("Error number: ");
                sb.AppendLine(error.ErrorNumber.ToString());
                sb.AppendLine();
            }
            return sb.ToString();
        }


        /// <summary>
        /// Wraps the compiled assembly as the package's only file and runs the generator command
        /// with the caller's parameters, which also name the output .sdbx file.
        /// </summary>
        private void CreateModelAddOnPackage(GeneratorAPI.CreatePackageParameters paras, string modelAssemblyPath)
        {
            GeneratorSchema.Component comp = new GeneratorSchema.Component();
            GeneratorSchema.File modelDLL = new GeneratorSchema.File();
            modelDLL.Path = modelAssemblyPath;
            modelDLL.Type = GeneratorSchema.FileType.CustomisationManifest;
            comp.Files = new List<GeneratorSchema.File>();
            comp.Files.Add(modelDLL);

            var createP = new GeneratorAPI.CreatePackageCommand();

            GeneratorAPI.CreatePackageParameters param = paras;

            createP.Run(param, comp);
        }
  
    }

    /// <summary>
    /// Describes one fragment folder. VerifyAndLoadExtension must run before any property is read;
    /// until then ModelName and AssemblyName are empty and References is null.
    /// </summary>
    internal class ModelExtension
    {
        private const string SOURCE_SUB_FOLDER = "Source";
        private const string DEPENDENCIES_SUB_FOLDER = "Dependencies";
        private const string MODEL_CONFIG_FILENAME = "model.cfg";

        /// <summary>
        /// Built once per process and reused for every model.cfg read.
        /// </summary>
        static XmlSerializer _modelConfigSerializer = new XmlSerializer(typeof(ModelConfig));

        private ModelConfig ModelConfig
        {
            get;
            set;
        }

        private string[] Sources { get; set; }

        public string[] Libraries { get; private set; }

        public string KeyFile { get; private set; }

        /// <summary>
        /// Yields the Name of each reference entry in model.cfg, or null when no config was loaded;
        /// Aggregator.ExtendReferences tolerates the null.
        /// </summary>
        public string[] References
        {
            get
            {
                if (ModelConfig != null)
                {
                    var references = from names in ModelConfig.References
                                     select names.Name;
                    return references.ToArray();
                }
                return null;
            }
        }

        public string[] SourceFiles
        {
            get
            {
                return Sources;
            }
        }

        public string ModelName
        {
            get
            {
                if (ModelConfig == null)
                {
                    return string.Empty;
                }
                return ModelConfig.ModelName;
            }
        }


        public string AssemblyName
        {
            get
            {
                if (ModelConfig == null)
                {
                    return string.Empty;
                }
                return ModelConfig.AssemblyName;
            }
        }

        public Guid ExtensionGuid { get; private set; }

        /// <summary>
        /// Order matters: the config is read first, so a missing model.cfg throws before any Source
        /// or Dependencies search. KeyFile starts empty so a fragment without a .snk reports none.
        /// </summary>
        public void VerifyAndLoadExtension(string modelRootDir)
        {
            this.KeyFile = string.Empty;
            this.VerifyAndLoadModelConfig(modelRootDir);
            this.VerifyAndLocateSourceFiles(Path.Combine(modelRootDir, SOURCE_SUB_FOLDER));
            this.VerifyAndLocateDependencies(Path.Combine(modelRootDir, DEPENDENCIES_SUB_FOLDER));
        }

        private void VerifyAndLoadModelConfig(string modelRootDir)
        {
            string modelConfigPath = Path.Combine(modelRootDir, MODEL_CONFIG_FILENAME);
            if (File.Exists(modelConfigPath))
            {
                using (Stream modelConfigStream = File.Open(modelConfigPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    this.ModelConfig = _modelConfigSerializer.Deserialize(modelConfigStream) as ModelConfig;
                    // Strips a lower-case .dll suffix so that Aggregator compares bare names; for
                    // example, Orders.dll becomes Orders.
                    if (ModelConfig.AssemblyName.EndsWith(".dll", false, null))
                    {
                        int len = ModelConfig.AssemblyName.Length;
                        ModelConfig.AssemblyName = ModelConfig.AssemblyName.Substring(0, len - 4);
                    }
                    // ModelGUID must parse as a GUID; a FormatException here is caught in
                    // Aggregator.GatherExtensions, and the fragment is skipped.
                    this.ExtensionGuid = new Guid(ModelConfig.ModelGUID);
                }
            }
            else
            {
                throw new FileNotFoundException("Unable to find model config file " + modelConfigPath);
            }
        }

        /// <summary>
        /// The Source folder must exist, because DirectoryInfo.GetFiles throws
        /// DirectoryNotFoundException otherwise. Subfolders are searched, and Sources stays null
        /// when no .cs file is found.
        /// </summary>
        private void VerifyAndLocateSourceFiles(string sourceRootDir)
        {
            SearchOption option = SearchOption.AllDirectories;
            // find all source files for this model
            this.Sources = this.LocateFiles(sourceRootDir, "*.cs", option);

            // find any public keyfile - there can be only one!
            string[] keyfile = this.LocateFiles(sourceRootDir, "*.snk", option);
            if (keyfile != null)
            {
                // Exactly one .snk is accepted; LocateFiles returns null rather than an empty
                // array when none exists, so a count of zero never reaches this check.
                if (keyfile.Length == 1)
                {
                    this.KeyFile = keyfile[0];
                }
                else
                {
                    throw new ApplicationException("More than one keyfile found");
                }
            }
        }

        /// <summary>
        /// Unlike Source, the Dependencies folder is optional and searched at the top level only. A
        /// missing folder yields an empty array, while an existing folder without .dll files yields
        /// null from LocateFiles.
        /// </summary>
        private void VerifyAndLocateDependencies(string dependencyRootDir)
        {
            SearchOption option = SearchOption.TopDirectoryOnly;
            if (Directory.Exists(dependencyRootDir))
            {
                this.Libraries = this.LocateFiles(dependencyRootDir, "*.dll", option);
            }
            else
            {
                Libraries = new string[0];
            }
        }

        /// <summary>
        /// Returns the full paths of matching files, or null when there are none, never an empty
        /// array; callers must check for null.
        /// </summary>
        private string[] LocateFiles(string sourceRootDir, string ext, SearchOption opt)
        {
            string[] sources = null;
            DirectoryInfo sourceDir = new DirectoryInfo(sourceRootDir);

            FileInfo[] sourcesForThisModel = sourceDir.GetFiles(ext, opt);
            if (sourcesForThisModel != null && sourcesForThisModel.Count() > 0)
            {
                sources = new string[sourcesForThisModel.Count()];
                for (int i = 0; i < sourcesForThisModel.Count(); i++)
                {
                    sources[i] = sourcesForThisModel[i].FullName;
                }
            }
            return sources;
        }

        private void VerifyDirectory(string directory)
        {
            if (!Directory.Exists(directory))
            {
                throw new DirectoryNotFoundException("Unable to find " + directory);
            }
        }
    }

}
