/*
 * Turns an add-on package into an XML component description. Execute opens the package, picks the
 * first component and one add-on from its manifest list, and then Run rebuilds a Component from
 * that add-on's manifest. Run replays every MenuDiff file onto a base menu document and turns the
 * resulting menu tree into folders and items. It then copies features, targets, data sources and
 * data models. The built component lives in the _component field, so Run must finish before
 * ValidateComponent checks or prunes it and SerializeToArray writes it to the output file.
 * Failures are logged and stop at Execute's outer catch instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml;

using CalbeLorAdmin.Util.Console;
using CalbeLorAdmin.GeneratorSchema;
using CalbeLorAdmin.AddOnPackager;
using CalbeLorAdmin.Packager;
using CalbeLorAdmin.GeneratorAPI;
using ManifestSchema = CalbeLorAdmin.ManifestSchema;

using CalbeLorAdmin.Menus;

using menu = Schema.Menu.V5_1;
using System.Linq;

namespace CalbeLorAdmin.GeneratorAPI
{
    /// <summary>
    /// Console command that maps named parameters to CreateXMLParameters and runs the
    /// package-to-XML conversion; one instance holds the component being built between steps.
    /// </summary>
    public sealed class CreateXMLCommand : BaseConsoleCommand, IConsoleCommand
    {
        /// <summary>
        /// Parameter names read by Validate and InitParameters; the two remove options are switches
        /// that are turned on just by being present.
        /// </summary>
        private const string C_OUTFILE = "outfile";
        private const string C_REMOVEINVALIDITEMS = "removeinvalidmenuitems";
        private const string C_REMOVEINVALIDTARGETS = "pruneunreferencedtargets";

        /// <summary>
        /// Component being assembled; Run replaces it with a new instance, and the Add methods
        /// create its lists lazily, so any list with no entries stays null.
        /// </summary>
        private Component _component;
        /// <summary>
        /// Lookup of targets already added, keyed by parsed GUID, so a target listed under several
        /// features, or under both defined and required features, is added once and later copies
        /// are only compared. Run doesn't clear this or _features, so entries persist for the life
        /// of the instance.
        /// </summary>
        private Dictionary<Guid, Target> _targets = new Dictionary<Guid, Target>();
        /// <summary>
        /// Same lookup for features, filled and checked by AddFeaturesAndTargets.
        /// </summary>
        private Dictionary<Guid, Feature> _features = new Dictionary<Guid, Feature>();

        #region IConsoleCommand Members

        public string Info
        {
            get
            {
                return txtRes.CreateXMLInfo;
            }
        }

        public string Description
        {
            get
            {
                return txtRes.CreateXMLDescription;
            }
        }

        public string Name
        {
            get
            {
                return "xml";
            }
        }

        /// <summary>
        /// Requires an outfile parameter and exactly one unnamed parameter, which is the source
        /// package path; zero unnamed parameters and two or more both report SourcePackageMissing.
        /// </summary>
        public bool Validate(ConsoleParametersList parameters)
        {
            if (parameters.GetParameter(C_OUTFILE) == null)
            {
                this.Log(LogMessageType.Error, txtRes.OutputFileMissing);
                return false;
            }

            if (parameters.GetParameter(String.Empty) == null)
            {
                this.Log(LogMessageType.Error, txtRes.SourcePackageMissing);
                return false;
            }

            if (parameters.GetParameters(String.Empty).Length > 1)
            {
                this.Log(LogMessageType.Error, txtRes.SourcePackageMissing);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the whole conversion from already parsed parameters. Any exception, including the
        /// bare ones thrown right after an error is logged, ends in the outer catch, which logs
        /// GeneratingComponentFailed and returns normally, so callers see a failure only through
        /// the log.
        /// </summary>
        public void Execute(CalbeLorAdmin.GeneratorAPI.CreateXMLParameters parameters)
        {
            try
            {
                // Filled inside the first using block so the package can be closed before the
                // add-on is reopened by component and add-on name.
                string component = "";
                string addon = "";

                this.Log(LogMessageType.Information, "Loading package: " + parameters.SourceFile);
                using (PackageFile pkg = PackageFile.Open(parameters.SourceFile))
                {
                    String[] components = pkg.GetComponents();

                    // A package with no components is rejected; only components[0] is used even
                    // when there are more.
                    if (components.Length < 1)
                    {
                        this.Log(LogMessageType.Error, txtRes.FileIsNotValid);
                        throw new Exception();
                    }

                    Dictionary<String, ManifestSchema.Manifest> addonFileList = pkg.GetAddOnFileList(components[0],  UnpackBehaviour.None);

                    if (addonFileList.Count < 1)
                    {
                        this.Log(LogMessageType.Error, txtRes.FileIsNotValid);
                        throw new Exception();
                    }
                    component = components[0];
                    // The loop leaves addon holding the last key enumerated, so with several
                    // add-ons only that one is converted.
                    foreach (string addonName in addonFileList.Keys)
                    {
                        addon = addonName;
                    }
                }

                // Reopens the same source file as a single add-on to reach its manifest and the
                // files it carries.
                using (AddOnFile aFile = PackageAddOn.Open(parameters.SourceFile, component, addon,  UnpackBehaviour.None))
                {
                    if (!aFile.Manifest.IsCyraliaCoreComponent)
                    {
                        this.Log(LogMessageType.Warning, txtRes.NotCyraliaComponent);
                        this.Log(LogMessageType.Information, "Loaded Add-On: ");
                    }
                    else
                    {
                        this.Log(LogMessageType.Information, "Loaded Core Component: ");
                    }

                    this.Log(LogMessageType.Information, "Name: " + aFile.Manifest.Name);
                    this.Log(LogMessageType.Information, "GUID: " + aFile.Manifest.Guid);
                    this.Log(LogMessageType.Information, "Version: " + aFile.Manifest.Version);
                    this.Log(LogMessageType.Information, "");

                    try
                    {
                        // Run fills _component; errors are logged here and rethrown, so the outer
                        // catch logs the failure message as well.
                        Run(aFile);
                    }
                    catch (Exception e)
                    {
                        this.Log(LogMessageType.Error, e.Message);
                        throw;
                    }

                    try
                    {
                        this.Log(LogMessageType.Information, txtRes.Verifying);
                        // The two flags come from the command switches and let validation drop
                        // invalid menu items or unreferenced targets from _component; each
                        // returned string is reported as a warning and doesn't stop the run.
                        var errList = GeneratorSchemaTools.ValidateComponent(_component, parameters.RemoveInvalidItems, parameters.RemoveInvalidTargets);
                        foreach (var err in errList)
                        {
                            this.Log(LogMessageType.Warning, err);
                        }
                    }
                    catch (Exception e)
                    {
                        this.Log(LogMessageType.Error, e.Message, e);
                        throw;
                    }

                    this.Log(LogMessageType.Information, "Writing Component to file: " + parameters.OutFile);
                    // FileMode.Create truncates an existing file before anything is written, so if
                    // serialization throws the output file is left empty.
                    FileStream toFile = new FileStream(parameters.OutFile, FileMode.Create, FileAccess.Write);
                    try
                    {
                        
                        var data = GeneratorSchemaTools.SerializeToArray(_component);
                        toFile.Write(data, 0, data.Length);
                    }
                    finally
                    {
                        if (toFile != null)
                            toFile.Dispose();
                    }
                }

                // Reached only when every step above completed without an exception.
                this.Log(LogMessageType.Success, txtRes.GeneratingComponentOK);
            }
            catch (Exception e)
            {
                this.Log(LogMessageType.Error, txtRes.GeneratingComponentFailed, e);
            }      
        }

        public void Execute(ConsoleParametersList parameters)
        {
            // This is the entry point when you use our Command Line Solution
            // you get a reference to the parameter list with the -parametername
            // value specifiers.
            this.Execute(InitParameters(parameters));
        }

        /// <summary>
        /// Reads outfile and the unnamed value without null checks, so it relies on Validate having
        /// returned true. The two remove options become true when present, whatever value they
        /// carry.
        /// </summary>
        private CreateXMLParameters InitParameters(ConsoleParametersList parameters)
        {
            CreateXMLParameters ret = new CreateXMLParameters();
            ret.OutFile = parameters.GetParameter(C_OUTFILE).Value;
            ret.SourceFile = parameters.GetParameter(String.Empty).Value;

            ret.RemoveInvalidItems = parameters.GetParameter(C_REMOVEINVALIDITEMS) != null;
            ret.RemoveInvalidTargets = parameters.GetParameter(C_REMOVEINVALIDTARGETS) != null;

            return ret;
        }

        /// <summary>
        /// Builds a fresh component from the manifest in a fixed order: menus, then features and
        /// targets, then data sources and data models. If the manifest has no file list, no menu is
        /// built and Menus stays null.
        /// </summary>
        private void Run(AddOnFile aFile)
        {
            _component = new Component();

            if (aFile.Manifest.Files != null)
            {
                // Both documents start from the same base menu, and each MenuDiff is applied to
                // xdoc with xRevert passed alongside. Diffs are applied in manifest file order, so
                // later files act on the menu as earlier ones left it; only xdoc is converted
                // afterwards.
                XmlDocument xdoc = MenuThings.GetMenuBaseDocument();
                XmlDocument xRevert = MenuThings.GetMenuBaseDocument();
                foreach (ManifestSchema.File f in aFile.Manifest.Files)
                {
                    // Only MenuDiff files affect the menu; other file types are skipped here.
                    if (f.Type == ManifestSchema.FileType.MenuDiff)
                    {
                        using (Stream fstream = aFile.GetFileStream(f.Path, f.Type.ToString()))
                        {
                            MenuDesignModeRecorder recorder = new MenuDesignModeRecorder();
                            this.Log(LogMessageType.Information, string.Format(txtRes.CreateXMLLoadedFile, f.Path));
                            recorder.Load(fstream);
                            recorder.ApplyChanges(xdoc, xRevert, MenuDesignModeRecorder.RecorderMode.ConsoleApp);
                        }
                    }
                }
                // Called once after all diffs, so the component reflects the combined menu.
                AddMenu(xdoc);
            }

            this.Log(LogMessageType.Information, txtRes.ProcessFeaturesTarget);
            // Defined features are processed before required ones, so when a GUID appears in both,
            // the defined copy is stored and the required one is only compared against it.
            AddFeaturesAndTargets(aFile.Manifest.DefinesFeatures);
            AddFeaturesAndTargets(aFile.Manifest.RequiresFeatures);

            AddDataSources( aFile.Manifest.DataSources );
			AddDataModels( aFile.Manifest.DataModels );
        }

        /// <summary>
        /// Converts the merged menu document to the typed menu model and adds root folders for the
        /// children of each top-level option; when the definition has no options, Menus stays null.
        /// </summary>
        private void AddMenu(XmlDocument xdoc)
        {
            menu.UserMenuDefinition md = DeserializeMenu(xdoc);
            if (md.Options != null)
            {
                _component.Menus = new List<MenuElement>();

                foreach (menu.MenuOption mo in md.Options)
                {
                    AddRootOption(mo);
                }
            }
        }

        /// <summary>
        /// Top-level options themselves are not emitted. Each of their children becomes a root
        /// MenuFolder whose MoveToGuid is the parent's Guid and which carries its own subtree from
        /// AddMenuOptions; a top-level option without children adds nothing.
        /// </summary>
        private void AddRootOption(menu.MenuOption option)
        {
            if (option.Options != null)
            {
                foreach (menu.MenuOption o in option.Options)
                {
                    // Add Folders under the root level i.e. the shortcuts you see on your dashboard
                    var folder = new MenuFolder();
                    folder.Guid = o.Guid;
                    folder.MoveToGuid = option.Guid;
                    folder.Icon = o.Icon;
					folder.Name = o.Name;
					
                    AddMenuOptions(folder, o.Options);
                    _component.Menus.Add(folder);
                }
            }
        }


        /// <summary>
        /// Recursively copies options into folder: System options become sub-folders with their own
        /// children, and every other type becomes a MenuItem linked through TargetGuid. MenuFolders
        /// is created only when a first child is added, so a folder with no children keeps null.
        /// </summary>
        private void AddMenuOptions(MenuFolder folder, menu.MenuOption[] options)
        {
            if (options != null)
            {
                foreach (menu.MenuOption o in options)
                {
                    switch (o.Type)
                    {
                        case menu.OptionType.System:

                            var subFolder = new MenuFolder();
                            subFolder.Guid = o.Guid;
                            subFolder.Icon = o.Icon;
							subFolder.Name = o.Name;
							
                            AddMenuOptions(subFolder, o.Options);

                            // When several Dashboard parameters exist, the last one wins; other
                            // parameter types are ignored.
                            if (o.Parameters != null)
                            {
                                foreach (menu.Parameter p in o.Parameters)
                                {
                                    if (p.Type == menu.ParameterType.Dashboard)
                                    {
                                        subFolder.Dashboard = p.Value;
                                    }
                                }
                            }

                            if (folder.MenuFolders == null)
                            {
                                folder.MenuFolders = new List<MenuElement>();
                            }

                            folder.MenuFolders.Add(subFolder);
                            break;
                        // Other and any unlisted type share this branch, so an option of an
                        // unknown type still becomes an item and is not dropped.
                        case menu.OptionType.Other:
                        default:
                            // All Targets are represented as actual menu items
                            var targetItem = new MenuItem();
                            targetItem.Guid = o.Guid;
                            targetItem.Icon = o.Icon;
							targetItem.Name = o.Name;
                            targetItem.TargetGuid = o.FeatureTargetGUID;

                            if (o.Parameters != null)
                            {
                                foreach (menu.Parameter p in o.Parameters)
                                {
                                    if (p.Type == menu.ParameterType.Dashboard)
                                    {
                                        targetItem.Dashboard = p.Value;
                                    }
                                }
                            }
							
                            if (folder.MenuFolders == null)
                            {
                                folder.MenuFolders = new List<MenuElement>();
                            }

                            folder.MenuFolders.Add(targetItem);
                            break;
                    }
                }
            }
        }


        // Serialize the XmlDocument so we can further manipulate and verify the contents later
        private menu.UserMenuDefinition DeserializeMenu(XmlDocument xdoc)
        {
            // Writes the document into memory and reads it back with XmlSerializer; the indent
            // settings affect only the intermediate text. A document that doesn't fit
            // UserMenuDefinition makes Deserialize throw, which Execute logs as a failure.
            menu.UserMenuDefinition menu = null;
            using (MemoryStream stream = new MemoryStream())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.NewLineOnAttributes = true;

                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    xdoc.WriteTo(writer);
                    writer.Flush();
                    stream.Flush();
                    // The stream must be rewound after writing, or Deserialize would start reading
                    // at its end.
                    if (stream.Position != 0)
                        stream.Position = 0;
                }

                XmlSerializer s = new XmlSerializer(typeof(menu.UserMenuDefinition));
                menu = (menu.UserMenuDefinition)s.Deserialize(stream);
            }
            return menu;
        }

        /// <summary>
        /// Adds each feature once per GUID and each of its targets once per GUID, recording them in
        /// _features and _targets; a repeat is passed to CompareElements with the stored copy
        /// instead of being added. GUID strings are parsed with new Guid, so a missing or malformed
        /// GUID throws and aborts the run.
        /// </summary>
        private void AddFeaturesAndTargets(List<ManifestSchema.Feature> features)
        {
            if (features != null)
            {
                foreach (ManifestSchema.Feature rf in features)
                {
                    if (_features.ContainsKey(new Guid(rf.Guid)))
                    {
                        Feature f = _features[new Guid(rf.Guid)];
                        CompareElements.CompareFeatures(rf, f);
                    }
                    else
                    {
                        Feature f = new Feature();
                        f.GroupPath = rf.GroupPath;
                        f.Guid = rf.Guid;
                        f.Name = rf.Name;

                        _features.Add(new Guid(f.Guid), f);

                        if (_component.Features == null)
                        {
                            _component.Features = new List<Feature>();
                        }

                        _component.Features.Add(f);
                    }

                    if (rf.Targets != null)
                    {
                        foreach (ManifestSchema.Target rt in rf.Targets)
                        {
                            if (_targets.ContainsKey(new Guid(rt.Guid)))
                            {
                                Target t = _targets[new Guid(rt.Guid)];
                                CompareElements.CompareTargets(rt, t);
                            }
                            else
                            {
                                Target t = new Target();
                                t.Action = rt.Action;
                                t.Description = rt.Description;
                                // A target keeps the GUID of the first feature that listed it; a
                                // later feature listing the same target doesn't change
                                // FeatureGuid.
                                t.FeatureGuid = rf.Guid;
                                t.Guid = rt.Guid;
                                t.Launcher = rt.Launcher;
                                t.Name = rt.Name;
                                t.Type = rt.Type;
                                t.SearchTag = rt.SearchTag;

                                _targets.Add(new Guid(t.Guid), t);

                                if (_component.Targets == null)
                                {
                                    _component.Targets = new List<Target>();
                                }

                                _component.Targets.Add(t);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies data sources one for one in manifest order with no duplicate check; the list is
        /// created on the first entry, so it stays null when there are none.
        /// </summary>
        private void AddDataSources( List<ManifestSchema.DataSource> sources )
        {
            if( sources != null )
            {
                foreach( ManifestSchema.DataSource s in sources )
                {
                    DataSource src = new DataSource();
                    src.ConnectionString = s.ConnectionString;
                    src.Name = s.Name;
                    src.UseCompanyConnectionString = s.UseCompanyConnectionString;

                    if( _component.DataSources == null )
                    {
                        _component.DataSources = new List<DataSource>();
                    }

                    _component.DataSources.Add( src );
                }
            }
        }

        /// <summary>
        /// Works like AddDataSources for data models; DataSourceName is copied as given and not
        /// checked against the added sources here.
        /// </summary>
        private void AddDataModels( List<ManifestSchema.DataModel> models )
        {
            if( models != null )
            {
                foreach( ManifestSchema.DataModel m in models )
                {
                    DataModel mdl = new DataModel();
                    mdl.DataSourceName = m.DataSourceName;
                    mdl.Name = m.Name;

                    if( _component.DataModels == null )
                    {
                        _component.DataModels = new List<DataModel>();
                    }

                    _component.DataModels.Add( mdl );
                }
            }
        }
        #endregion
    }
}
