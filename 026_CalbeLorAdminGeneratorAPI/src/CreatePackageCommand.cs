/*
 * Implements the "package" console command, which turns a set of component definition files into
 * one package file. Validate checks that the name, guid, outfile and version parameters are
 * present, and InitParameters copies the console parameters into a CreatePackageParameters object.
 * The second Execute overload then merges every file that matches the source patterns into one
 * component, validates it, and passes it to Run. Run writes the manifest, features, targets, data
 * sources, data models, files and a recorded menu diff, and it signs the result only when signing
 * was requested. CreateMenuDiff fills the targetType map, and AddMenuItem reads from it, so items
 * can only be recorded during a CreateMenuDiff call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalbeLorAdmin.Util.Console;
using CalbeLorAdmin.Menus;
using System.IO;
using Microsoft.Win32;

namespace CalbeLorAdmin.GeneratorAPI
{
    public sealed class CreatePackageCommand : BaseConsoleCommand, IConsoleCommand
    {
        /// <summary>
        /// Names of the console parameters that are looked up in the ConsoleParametersList; the
        /// flags among them count as set whenever they are present, whatever their value.
        /// </summary>
        private const string C_OUTFILE = "outfile";
        private const string C_GUID = "guid";
        private const string C_NAME = "name";
        private const string C_VERSION = "version";
        private const string C_REMOVEINVALIDITEMS = "removeinvalidmenuitems";
        private const string C_REMOVEINVALIDTARGETS = "pruneunreferencedtargets";
        private const string C_DESCRIPTION = "description";
        private const string C_AUTHOR = "author";
        private const string C_HOMEPAGE = "homepage";
        /// <summary>
        /// Keys of the per-entry parameters written into the menu diff by AddMenuElement and
        /// AddMenuItem.
        /// </summary>
        private const string C_FEATURETARGETPARAMETER = "FeatureTargetGuid";
        private const string C_ICONPARAMETER = "icon";
        private const string C_WEBTITLEPARAMETER = "WebTitle";
        private const string C_WEBICONPARAMETER = "WebIcon";
        private const string C_WEBURLPARAMETER = "WebURL";
        /// <summary>
        /// Name under which the serialized menu diff is stored in the package.
        /// </summary>
        private const string C_MENUFILENAME = "Menu.diff";
        /// <summary>
        /// Used as both the writer's package name and its guid when the package is internal rather
        /// than an addon.
        /// </summary>
        private const string C_CORECOMPONENTNAME = "CoreComponent";
        private const string C_DASHBOARDPARAMETER = "Dashboard";
        private const string C_NOAUTOINSTALL = "noautoinstall";
        private const string C_ADDONPACKAGE = "addon";
        private const string C_SIGNPACKAGE = "sign";
        private const string C_CERTIFICATE = "certificate";
        private const string C_PASSWORD = "password";
        private const string C_VERBOSEWARNINGS = "verbose";
        /// <summary>
        /// Maps each component target's Guid to its OptionType. It is rebuilt on every
        /// CreateMenuDiff call. A duplicate target Guid makes Add throw ArgumentException, and a
        /// menu item TargetGuid that no target declares makes the indexer in AddMenuItem throw
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<Guid, OptionType> targetType; 

        #region IConsoleCommand Members
        public string Info
        {
            get { return txtRes.CreatePackageInfo; }
        }

        public string Description
        {
            get { return txtRes.CreatePackageDescription; }
        }

        public string Name
        {
            get{ return "package"; }
        }

        /// <summary>
        /// Checks the required parameters in the fixed order name, guid, outfile, version, logs one
        /// error and stops at the first that fails; optional parameters are not checked here.
        /// </summary>
        public bool Validate(ConsoleParametersList parameters)
        {
            ConsoleParameter parameter = parameters.GetParameter(C_NAME);
            if (parameter == null || string.IsNullOrEmpty(parameter.Value))
            {
                Log(LogMessageType.Error, txtRes.ComponentNameMissing);
                return false;
            }

            parameter = parameters.GetParameter(C_GUID);
            if (parameter == null || string.IsNullOrEmpty(parameter.Value))
            {
                Log(LogMessageType.Error, txtRes.ComponentGUIDMissing);
                return false;
            }
            // The Guid constructor throws on malformed text, for example "abc", and that case is
            // reported with the same message as a missing guid.
            try
            {
                Guid test = new Guid(parameter.Value);
            }
            catch
            {
                Log(LogMessageType.Error, txtRes.ComponentGUIDMissing);
                return false;
            }

            parameter = parameters.GetParameter(C_OUTFILE);
            if (parameter == null || string.IsNullOrEmpty(parameter.Value))
            {
                Log(LogMessageType.Error, txtRes.OutputFileMissing);
                return false;
            }


            parameter = parameters.GetParameter(C_VERSION);
            if (parameter == null || string.IsNullOrEmpty(parameter.Value))
            {
                Log(LogMessageType.Error, txtRes.ComponentVersionMissing);
                return false;
            }

            return true;
        }


        /// <summary>
        /// InitParameters reads the Value of the four required parameters without null checks, so
        /// Validate must have returned true before this is called.
        /// </summary>
        public void Execute(ConsoleParametersList parameters)
        {
            Execute(InitParameters(parameters));
        }

        /// <summary>
        /// loads the parameters into the settings used for a
        /// package generation.
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private CreatePackageParameters InitParameters(ConsoleParametersList parameters)
        {
            // The guid is kept as text here; it is only parsed as a Guid in Validate.
            var createPackageParameters = new CreatePackageParameters
                                              {
                                                  ComponentGuid = parameters.GetParameter(C_GUID).Value,
                                                  ComponentName = parameters.GetParameter(C_NAME).Value,
                                                  ComponentVersion = parameters.GetParameter(C_VERSION).Value,
                                                  OutFile = parameters.GetParameter(C_OUTFILE).Value
                                              };

            if (parameters.GetParameter(C_DESCRIPTION) != null) createPackageParameters.Description = parameters.GetParameter(C_DESCRIPTION).Value;
            if (parameters.GetParameter(C_AUTHOR) != null) createPackageParameters.Author = parameters.GetParameter(C_AUTHOR).Value;
            if (parameters.GetParameter(C_HOMEPAGE) != null) createPackageParameters.HomePage = parameters.GetParameter(C_HOMEPAGE).Value;
            // Presence alone sets these flags, so a value given with the parameter is ignored.
            createPackageParameters.RemoveInvalidItems = parameters.GetParameter(C_REMOVEINVALIDITEMS) != null;
            createPackageParameters.RemoveInvalidTargets = parameters.GetParameter(C_REMOVEINVALIDTARGETS) != null;
            createPackageParameters.NoAutoInstall = parameters.GetParameter(C_NOAUTOINSTALL) != null;
            var addonPackage = parameters.GetParameter(C_ADDONPACKAGE) != null;
            // Without the addon flag the package is treated as internal, which makes Run use the
            // core component name and guid for the writer.
            createPackageParameters.InternalPackage = !addonPackage;
            createPackageParameters.SignPackage = (parameters.GetParameter(C_SIGNPACKAGE) != null);
            // The certificate and password are read only when the sign flag is present; otherwise
            // they stay unset.
            if (createPackageParameters.SignPackage)
            {
                if (parameters.GetParameter(C_CERTIFICATE) != null) createPackageParameters.Certificate = parameters.GetParameter(C_CERTIFICATE).Value;
                if (parameters.GetParameter(C_PASSWORD) != null)
                {
                    // The password is copied character by character into a SecureString; a
                    // password parameter whose Value is null yields an empty SecureString rather
                    // than none.
                    createPackageParameters.Password = new System.Security.SecureString();
                    string value = parameters.GetParameter(C_PASSWORD).Value ?? string.Empty;
                    foreach (char c in value)
                    {
                        createPackageParameters.Password.AppendChar(c);
                    }
                }
            }
            createPackageParameters.VerboseWarnings = parameters.GetParameter(C_VERBOSEWARNINGS) != null;
            
            // Parameters with no name are the source file patterns. SourceFiles stays the empty
            // list the parameters start with when none are given.
            ConsoleParameter[] sources = parameters.GetParameters(string.Empty);
            if (sources != null && sources.Length > 0)
            {
                foreach (var src in sources)
                {
                    if (createPackageParameters.SourceFiles == null) createPackageParameters.SourceFiles = new List<string>();
                    createPackageParameters.SourceFiles.Add(src.Value);
                }
            }

            return createPackageParameters;
        }

        /// <summary>
        /// Each source entry is split into a directory and a file-name pattern. For example,
        /// "Menus\*.xml" gives the directory "Menus" and the pattern "*.xml", and an entry with no
        /// directory is searched in the current directory. A directory that does not exist makes
        /// GetFiles throw DirectoryNotFoundException. Matches are sorted with FileInfoComparer, so
        /// the merge order follows that comparer rather than the order GetFiles returns.
        /// </summary>
        public void Execute(CreatePackageParameters parameters)
        {
            var merge = new MergeComponent();
            foreach (string sourceFile in parameters.SourceFiles)
            {
                var dir = Path.GetDirectoryName(sourceFile);
                var file = Path.GetFileName(sourceFile);
                if (string.IsNullOrEmpty(dir))
                    dir = Directory.GetCurrentDirectory();
                var dInfo = new DirectoryInfo(dir);
                var files = dInfo.GetFiles(file);
                Array.Sort(files, new FileInfoComparer());

                if (files != null)
                    foreach (var f in files)
                    {
                        Log(LogMessageType.Info, "Merge file: " + f.FullName);
                        merge.Merge(f.FullName);
                    }
            }
            // The validator receives the same Component object that Run later writes, together
            // with the two pruning flags. An exception here is logged and rethrown, so Run is not
            // reached.
            try
            {
                Log(LogMessageType.Info, txtRes.Verifying);
                var result=GeneratorSchema.GeneratorSchemaTools.ValidateComponent(merge.Component, parameters.RemoveInvalidItems, parameters.RemoveInvalidTargets);
                foreach (var i in result)
                {
                    // Warnings that IsVerboseLevelWarning picks out are logged only when the
                    // verbose flag was given; all other warnings are always logged.
                    if (!IsVerboseLevelWarning(i) || parameters.VerboseWarnings)
                    {
                        Log(LogMessageType.Warning, i);
                    }
                }
            }
            catch (Exception ex)
            {
                Log(LogMessageType.Error, ex.Message, ex);
                throw;
            }
            // Success is logged whenever Run returns, including when signing failed, because Run
            // reports a signing failure only as a warning.
            Run(parameters, merge.Component);
            Log(LogMessageType.Success, "Generating Package file SUCCESSFUL");
        }


        /// <summary>
        /// A plain substring test, so the code may appear anywhere in the warning text; for
        /// example, "CCG0005: ..." counts as verbose-level.
        /// </summary>
        private bool IsVerboseLevelWarning(String text)
        {
            return (text.Contains("CCG0011") || text.Contains("CCG0005"));
        }

        #endregion

        #region local helpers

        /// <summary>
        /// runs a package generation based on parameters.
        /// </summary>
        /// <param name="parameters">parameters to run</param>
        internal void Run(CreatePackageParameters parameters, GeneratorSchema.Component c)
        {
            // The menu diff is built before the writer is opened; it is null when no menu changes
            // were recorded.
            byte[] menuDiff = CreateMenuDiff(c);
            // For an internal package, the writer is created with "CoreComponent" as both name and
            // guid, while the manifest below still gets the real component name and guid. An addon
            // named X with guid G is created as (OutFile, X, G).
            string name = parameters.InternalPackage ? C_CORECOMPONENTNAME : parameters.ComponentName;
            string guid = parameters.InternalPackage ? C_CORECOMPONENTNAME : parameters.ComponentGuid;

            // Signing runs after this using block, once the writer has been saved and disposed.
            using (CalbeLorAdmin.Packager.PackageFileWriter writer = CalbeLorAdmin.Packager.PackageFileWriter.Create(parameters.OutFile, name, guid))
            {
                writer.Manifest.Guid = parameters.ComponentGuid;
                writer.Manifest.Name = parameters.ComponentName;
                writer.Manifest.Version = parameters.ComponentVersion;
                writer.Manifest.Description = parameters.Description;
                writer.Manifest.Author = parameters.Author;
                writer.Manifest.HomePage = parameters.HomePage;
                writer.Manifest.IsCyraliaCoreComponent = parameters.InternalPackage;
                // Uses local time, formatted with the manifest schema's date format.
                writer.Manifest.CreationDate = DateTime.Now.ToString(ManifestSchema.SchemaTools.ValidDateTimeFormat);
                // InstallByDefault is changed only when noautoinstall is given; otherwise the
                // writer's value is left as it is.
                if (parameters.NoAutoInstall) writer.Manifest.InstallByDefault = false;

                AddFeaturesTargets(c, writer.Manifest);
                AddDataSources(c, writer.Manifest);
                AddDataModels(c, writer.Manifest);
                AddFiles(c, writer);

                // The menu file is added only when CreateMenuDiff recorded at least one change.
                if (menuDiff != null) writer.AddFile(CalbeLorAdmin.ManifestSchema.FileType.MenuDiff, C_MENUFILENAME, menuDiff);

                Log(LogMessageType.Info, txtRes.CreatePackageCreateFileName + parameters.OutFile);
                writer.Save();
            }

            // A signing failure is logged as a warning and the written package is left unsigned
            // instead of failing the command.
            if (parameters.SignPackage)
            {
                try
                {
                    PackageSigner signer = new PackageSigner();
                    signer.Sign(parameters.OutFile, parameters.Certificate, parameters.Password);
                }
                catch (Exception ex)
                {
                    Log(LogMessageType.Warning, ex.Message + " Skipping package signing.");
                }
            }
        }

        /// <summary>
        /// Copies each feature into the manifest and attaches every target whose FeatureGuid
        /// matches the feature Guid, compared after ToLower, so "ABC" matches "abc". FormLetter
        /// targets are never attached, and a target that matches no feature is not written here.
        /// The lists are created lazily, so a component without features leaves DefinesFeatures
        /// null. Every target is scanned once for each feature.
        /// </summary>
        private static void AddFeaturesTargets(GeneratorSchema.Component c, ManifestSchema.Manifest m)
        {
            if (c.Features != null)
                foreach (var f in c.Features)
                {
                    if (m.DefinesFeatures == null)
                        m.DefinesFeatures = new List<ManifestSchema.Feature>();
                    var newFeat = new ManifestSchema.Feature
                                      {
                                          Guid = f.Guid,
                                          Name = f.Name,
                                          GroupPath = f.GroupPath
                                      };
                    m.DefinesFeatures.Add(newFeat);
                    if (c.Targets != null)
                        foreach (var t in c.Targets)
                        {
                            if (t.Type != Sage.Common.Contracts.TargetType.FormLetter && t.FeatureGuid.ToLower() == f.Guid.ToLower())
                            {
                                if (newFeat.Targets == null)
                                    newFeat.Targets = new List<ManifestSchema.Target>();

                                var newTarget = new ManifestSchema.Target
                                                    {
                                                        Action = t.Action,
                                                        Description = t.Description,
                                                        Guid = t.Guid,
                                                        Launcher = t.Launcher,
                                                        WebURL = t.WebURL,
                                                        Name = t.Name,
                                                        Type = t.Type,
                                                        SearchTag = t.SearchTag
                                                    };
                                newFeat.Targets.Add(newTarget);
                            }
                        }
                }
        }

        /// <summary>
        /// Copies each data source field by field; the manifest list stays null when the component
        /// has none.
        /// </summary>
        private void AddDataSources(GeneratorSchema.Component c, ManifestSchema.Manifest m)
        {
            if (c.DataSources != null)
                foreach (var d in c.DataSources)
                {
                    var newDs = new ManifestSchema.DataSource
                                    {
                                        ConnectionString = d.ConnectionString,
                                        Name = d.Name,
                                        UseCompanyConnectionString = d.UseCompanyConnectionString
                                    };
                    if (m.DataSources == null)
                        m.DataSources = new List<ManifestSchema.DataSource>();
                    m.DataSources.Add(newDs);
                }
        }

        /// <summary>
        /// Same lazy copy for data models; the manifest's ParentModelName is taken from the
        /// generator's ParentModeName.
        /// </summary>
        private void AddDataModels(GeneratorSchema.Component c, ManifestSchema.Manifest m)
        {
            if (c.DataModels != null)
                foreach (var d in c.DataModels)
                {
                    var newDm = new ManifestSchema.DataModel
                                    {
                                        DataSourceName = d.DataSourceName,
                                        Name = d.Name,
                                        ModelType = d.ModelType,
                                        ParentModelName = d.ParentModeName
                                    };
                    if (m.DataModels == null)
                        m.DataModels = new List<ManifestSchema.DataModel>();
                    m.DataModels.Add(newDm);
                }
        }

        /// <summary>
        /// Converts each component file by type. The manifest type is found by name with
        /// Enum.Parse, so a generator type with no manifest member of the same name throws
        /// ArgumentException. Data model extensions store only the file name of f.Path and carry
        /// their DataModel when the entry is a ModelExtensionFile. TaskPane, ParameterList and
        /// SettingsFile entries are warned about and skipped. Reports and all other types use
        /// StoragePath as the manifest path, and f.Path is passed to the writer as the second
        /// argument.
        /// </summary>
        private void AddFiles(GeneratorSchema.Component c,CalbeLorAdmin.Packager.PackageFileWriter writer)
        {
            if (c.Files != null)
                foreach (var f in c.Files)
                {
                    switch (f.Type)
                    {
                        case GeneratorSchema.FileType.DataModelExtension:
                            var nMfDmExt = new ManifestSchema.ModelExtensionFile();
                            var gDmExt = f as GeneratorSchema.ModelExtensionFile;
                            SetFilePath(nMfDmExt,f.Path);
                            nMfDmExt.Type = (ManifestSchema.FileType)Enum.Parse(typeof(ManifestSchema.FileType), f.Type.ToString());
                            if (gDmExt != null) nMfDmExt.DataModel = gDmExt.DataModel;
                            writer.AddFile(nMfDmExt, f.Path);
                            break;
                        case GeneratorSchema.FileType.TaskPane:
                        case GeneratorSchema.FileType.ParameterList:
                        case GeneratorSchema.FileType.SettingsFile:
                            Log(LogMessageType.Warning, String.Format("File type: {0} is no longer supported, ignoring.", f.Type));
                            break;
                        case GeneratorSchema.FileType.Report:
                            var nMfReportFile = new ManifestSchema.ReportFile
                                                    {
                                                        Path = f.StoragePath, 
                                                        Type = (ManifestSchema.FileType)Enum.Parse(typeof(ManifestSchema.FileType), f.Type.ToString()), 
                                                        RelativeDeploymentPath = f.RelativeDeploymentPath
                                                    };
                            writer.AddFile(nMfReportFile, f.Path);
                            break;
                        default:
                            var mfFile = new ManifestSchema.File {Path = f.StoragePath, Type = (ManifestSchema.FileType)Enum.Parse(typeof(ManifestSchema.FileType), f.Type.ToString())};
                            writer.AddFile(mfFile, f.Path);
                            break;
                    }
                }
        }

        /// <summary>
        /// Keeps only the file-name part, so "Models\Ext.xml" becomes "Ext.xml".
        /// </summary>
        private static void SetFilePath(ManifestSchema.File file, string path)
        {
            file.Path = Path.GetFileName(path);
        }

        /// <summary>
        /// Rebuilds targetType first, because AddMenuItem looks target types up in it during the
        /// recording below. A target's type becomes the OptionType member with the same name. Only
        /// top-level menus with a MoveToGuid are recorded, under that Guid, and their implied
        /// positions count only those. For menus A (no MoveToGuid), B and C, B gets 1 and C gets 2.
        /// No recorded changes returns null.
        /// </summary>
        private byte[] CreateMenuDiff(GeneratorSchema.Component c)
        {
            targetType = new Dictionary<Guid, OptionType>();
            if (c.Targets != null)
            {
                foreach (var target in c.Targets)
                {
                    var newOption = (OptionType)Enum.Parse(typeof(OptionType), target.Type.ToString());
                    targetType.Add(new Guid(target.Guid), newOption);
                }
            }
            var recorder = new MenuDesignModeRecorder();
            if (c.Menus != null)
            {
                var position = 1;
                foreach (var child in c.Menus)
                    if (!(string.IsNullOrEmpty(child.MoveToGuid)))
                        AddMenuElement(recorder, new Guid(child.MoveToGuid), child, position++);
            }
            return recorder.Changes.ChangesCount == 0 ? null : recorder.Serialize();
        }

        /// <summary>
        /// Menu parameters are added only for non-empty values, and a non-zero Position overrides
        /// the implied one. A folder's children are recorded under the folder's Guid with implied
        /// positions restarting at 1 and shared by items and subfolders; for example, item,
        /// subfolder, item get 1, 2, 3. Subfolders recurse here. An element that is not a folder is
        /// also recorded through AddMenuItem with the same parent and position.
        /// </summary>
        private void AddMenuElement(MenuDesignModeRecorder recorder, Guid gParent, GeneratorSchema.MenuElement menuElement, int impliedPosition)
        {
            var menuParams = new Parameters();
            if (!string.IsNullOrEmpty(menuElement.Icon)) menuParams.Add(new Parameter(C_ICONPARAMETER, menuElement.Icon));
            if (!string.IsNullOrEmpty(menuElement.WebTitle)) menuParams.Add(new Parameter(C_WEBTITLEPARAMETER, menuElement.WebTitle));
            if (!string.IsNullOrEmpty(menuElement.WebIcon)) menuParams.Add(new Parameter(C_WEBICONPARAMETER, menuElement.WebIcon));
            if (!string.IsNullOrEmpty(menuElement.WebURL)) menuParams.Add(new Parameter(C_WEBURLPARAMETER, menuElement.WebURL));
            if (!string.IsNullOrEmpty(menuElement.Dashboard)) menuParams.Add(new Parameter(C_DASHBOARDPARAMETER, menuElement.Dashboard));

            var position = menuElement.Position == 0 ? impliedPosition : menuElement.Position;
            recorder.recAddMenu(gParent, menuElement.Name, new Guid(menuElement.Guid), menuParams, position, menuElement.Type);
            var menuFolder = menuElement as GeneratorSchema.MenuFolder;
            if (menuFolder != null)
            {
                if (menuFolder.MenuFolders != null)
                {
                    impliedPosition = 1;
                    foreach (var item in menuFolder.MenuFolders)
                    {
                        var menuItem = item as GeneratorSchema.MenuItem;
                        if (menuItem != null)
                            AddMenuItem(recorder, new Guid(menuFolder.Guid), menuItem, impliedPosition++);
                        else
                            AddMenuElement(recorder, new Guid(menuFolder.Guid), item, impliedPosition++);
                    }
                }
            }
            else
                AddMenuItem(recorder, gParent, (GeneratorSchema.MenuItem) menuElement, position);
        }
        
        /// <summary>
        /// Builds the same optional parameters as AddMenuElement and adds FeatureTargetGuid. The
        /// option type stays Manual unless a TargetGuid is set, in which case it comes from the
        /// targetType map filled by CreateMenuDiff. A non-zero Position again overrides the implied
        /// one.
        /// </summary>
        private void AddMenuItem(MenuDesignModeRecorder recorder, Guid gParent, GeneratorSchema.MenuItem item, int impliedPosition)
        {
            var menuParams = new Parameters();
            if (!string.IsNullOrEmpty(item.Icon)) menuParams.Add(new Parameter(C_ICONPARAMETER, item.Icon));
            if (!string.IsNullOrEmpty(item.WebTitle)) menuParams.Add(new Parameter(C_WEBTITLEPARAMETER,item.WebTitle));
            if (!string.IsNullOrEmpty(item.WebIcon)) menuParams.Add(new Parameter(C_WEBICONPARAMETER, item.WebIcon));
            if (!string.IsNullOrEmpty(item.WebURL)) menuParams.Add(new Parameter(C_WEBURLPARAMETER,item.WebURL));
            if (!string.IsNullOrEmpty(item.TargetGuid)) menuParams.Add(new Parameter(C_FEATURETARGETPARAMETER, item.TargetGuid));
            if (!string.IsNullOrEmpty(item.Dashboard)) menuParams.Add(new Parameter(C_DASHBOARDPARAMETER, item.Dashboard));

            var type = OptionType.Manual;
            if (!string.IsNullOrEmpty(item.TargetGuid))
            {
                type = targetType[new Guid(item.TargetGuid)];
            }

            var position = item.Position == 0 ? impliedPosition : item.Position;
            recorder.recAddMenuItem(gParent, type, item.Name, new Guid(item.Guid), menuParams, position, item.Type);
        }
        #endregion
    }
}
