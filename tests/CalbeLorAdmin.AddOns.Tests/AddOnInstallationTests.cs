/*
 * Exercises add-on installation end to end against the configuration database. Each test writes
 * component XML and files into a fresh temp folder, then runs the generator executable as a
 * separate process to build an .sdbx package. It hands the package bytes and the add-on bytes
 * extracted from them to AddOnInstallation, which runs an asynchronous task whose status Wait
 * polls. Results are read back through DBLayer, Features and Targets, and files deployed under the
 * site folder are checked. The database is shared state, so tests use fresh GUIDs (or Remove for
 * the fixed AddOnGuid) and uninstall in finally blocks to stay independent of each other.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Threading;
using CalbeLorAdmin.AddOnPackager;
using CalbeLorAdmin.AdminAPI;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBSchema.AddOns;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.ManifestSchema;
using File = System.IO.File;
using CalbeLorAdmin.Packager;
using CalbeLorAdmin.TaskManagement;
using CalbeLorAdmin.Util;
using Sage.Accounting.ExcelReporting;
using Xunit;

namespace CalbeLorAdmin.AddOns.Tests
{
    /// <summary>
    /// Installs an add-on package that the generator (026) made from OrderAddOn.xml into the configuration database,
    /// the way the admin service does: AddOnInstallation.Install starts the task, its status tells the outcome.
    /// </summary>
    public class AddOnInstallationTests
    {
        /// <summary>
        /// Fixed GUID given to the generator for the OrderAddOn.xml package; because it never
        /// changes, Remove clears any row an earlier run left before and after the test that uses
        /// it.
        /// </summary>
        private const string AddOnGuid = "5e2b7c10-8d3a-4f2e-9b61-0c4d2a7e9f21";

        private static string Generate(string version)
        {
            // Copies OrderAddOn.xml and Orders.lyt from the test output folder into one new temp
            // folder, which is also the generator's working directory.
            string dir = Path.Combine(Path.GetTempPath(), "AddOns.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "OrderAddOn.xml", "Orders.lyt" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(dir, f));
            string package = Path.Combine(dir, "orders.sdbx");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalbeLorAdmin.GeneratorAPI.exe");
            // The process started is mono, so the generator's own path is the first argument;
            // every path is quoted so temp paths with spaces survive. Example: version "1.1" ends
            // the line with -version 1.1 -addon.
            string args = string.Format("\"{0}\" package \"{1}\" -outfile \"{2}\" -guid {3} -name \"Order Add-On\" -version {4} -addon",
                exe, Path.Combine(dir, "OrderAddOn.xml"), package, AddOnGuid, version);
            // Waits with no timeout and ignores the exit code; success is judged only by the
            // package file existing afterwards.
            using (Process p = Process.Start(new ProcessStartInfo("mono", args) { UseShellExecute = false, WorkingDirectory = dir }))
                p.WaitForExit();
            Assert.True(File.Exists(package), "the generator wrote no package");
            return package;
        }

        /// <summary>Installs the package's add-on and waits for the task's outcome.</summary>
        private static AsyncTaskStatus Install(string package, DataSet conflicts = null)
        {
            Guid task = Guid.NewGuid();
            // The package goes in twice, once whole and once as the add-on bytes extracted from
            // it; conflicts stays null unless a test has checked them first. Install only starts
            // the task, and Wait blocks until it leaves Processing.
            AddOnInstallation.Install(task, false, File.ReadAllBytes(package), AddOnBytes(package), conflicts, 1);
            return Wait(task);
        }

        private static byte[] AddOnBytes(string package)
        {
            // Takes the first component and the first entry of its add-on file list; packages
            // built here come from a single component XML.
            using (PackageFile pf = PackageFile.Open(package))
            {
                string component = pf.GetComponents()[0];
                return PackageAddOn.GetAddOnByteArray(package, component, pf.GetAddOnFileList(component, UnpackBehaviour.None).Keys.First());
            }
        }

        /// <summary>The task's outcome, read as the client polls it; the task is then deleted.</summary>
        private static AsyncTaskStatus Wait(Guid task)
        {
            AsyncTaskStatus status = AsyncTasks.GetTaskStatus(task);
            // Polls every 100 ms for at most 1200 rounds, about two minutes; a task still
            // Processing after that is returned as is, and the caller's success assertion then
            // fails.
            for (int i = 0; i < 1200 && status.Status == AsyncTaskStatus.CheckStatus.Processing; i++)
            {
                Thread.Sleep(100);
                status = AsyncTasks.GetTaskStatus(task);
            }
            // The task is deleted whatever its outcome, so finished tasks don't pile up between
            // tests.
            AsyncTasks.DeleteTask(task);
            return status;
        }

        /// <summary>A new folder for a component's files.</summary>
        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "AddOns.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A component of one feature with one target, and the files given (their elements).</summary>
        private static string Component(Guid feature, string featureName, string files)
        {
            // The xsi namespace is declared on the root so Fragment's xsi:type attribute resolves
            // inside Files. The target GUID is the feature GUID with its first character replaced
            // by 'b', e.g. feature 7c9e6679-... gives target bc9e6679-...; the uninstall test
            // rebuilds it the same way to check the target is gone.
            return string.Format(@"<Component xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><Features><Feature Name=""{1}"" Guid=""{0}"" GroupPath=""Tests"" /></Features>
<Targets><Target Name=""{1}"" Guid=""{2}"" Type=""DataForm"" Action=""Open"" Launcher=""Forms"" FeatureGuid=""{0}"" /></Targets><Files>{3}</Files></Component>",
                feature, featureName, "b" + feature.ToString().Substring(1), files);
        }

        /// <summary>A component with one layout file, <paramref name="layout"/>, written beside it.</summary>
        private static string LayoutComponent(string dir, Guid feature, string featureName, string layout)
        {
            // The file's text names the feature, and it is written in dir beside the component
            // XML, since the File element carries only its bare name.
            File.WriteAllText(Path.Combine(dir, layout), "layout " + featureName);
            return Component(feature, featureName, "<File Path=\"" + layout + "\" Type=\"LayoutFile\" />");
        }

        /// <summary>Runs the generator (026) as a user does: the component in <paramref name="dir"/> becomes a package.</summary>
        private static string Generate(string dir, string component, Guid guid, string name, string version, bool addOn = true)
        {
            // Random names let several packages be generated in one folder, as the core component
            // test does for 1.0, 1.1 and 1.2, without overwriting each other.
            string xml = Path.Combine(dir, "c" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(xml, component);
            string package = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".sdbx");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalbeLorAdmin.GeneratorAPI.exe");
            // {6} adds -addon only when addOn is true; the core component test passes false for
            // the packages InstallCoreComponentList takes.
            string args = string.Format("\"{0}\" package \"{1}\" -outfile \"{2}\" -guid {3} -name \"{4}\" -version {5}{6}",
                exe, xml, package, guid, name, version, addOn ? " -addon" : string.Empty);
            using (Process p = Process.Start(new ProcessStartInfo("mono", args) { UseShellExecute = false, WorkingDirectory = dir }))
                p.WaitForExit();
            Assert.True(File.Exists(package), "the generator wrote no package");
            return package;
        }

        private static int AddOnId(Guid guid)
        {
            var installed = DBLayer.AddOns.AddOnGetByGuid(guid.ToString());
            // -1 when no row has the GUID, so tests can assert removal and Uninstall can skip what
            // is already gone.
            return installed.tblAddOn.Count == 0 ? -1 : installed.tblAddOn[0].AddOnID;
        }

        /// <summary>Uninstalls the add-ons still installed, as the admin service does.</summary>
        private static void Uninstall(params Guid[] guids)
        {
            // GUIDs are handled in the order given, so callers list a dependent add-on before the
            // one it requires, as in Uninstall(second, first).
            foreach (Guid guid in guids)
            {
                int id = AddOnId(guid);
                // Skipping absent IDs lets finally blocks call this whether the install failed or
                // the test already removed the add-on.
                if (id < 0)
                    continue;
                Guid task = Guid.NewGuid();
                AddOnInstallation.Uninstall(task, id, null, 1);
                AsyncTaskStatus status = Wait(task);
                Assert.True(status.Status == AsyncTaskStatus.CheckStatus.Success, status.Result);
            }
        }

        /// <summary>Where the site keeps an add-on's (or a core component's) layout file.</summary>
        private static string DeployedLayout(string layout, bool core = false)
        {
            // Core components deploy under reporting\default and add-ons under reporting\custom,
            // each into a layouts folder of the site.
            return Path.Combine(ServerConfigHelper.CyraliaSite, core ? @"reporting\default" : @"reporting\custom", "layouts", layout);
        }

        private static void Remove()
        {
            // Deletes the fixed-GUID add-on straight through DBLayer rather than an uninstall
            // task, passing the feature GUID the first test checks; with no row it does nothing,
            // so it can run both before and after that test.
            var installed = DBLayer.AddOns.AddOnGetByGuid(AddOnGuid);
            if (installed.tblAddOn.Count > 0)
                DBLayer.AddOns.AddOnDelete(installed, new System.Collections.Generic.List<string> { "c2000000-0000-0000-0000-000000000001" }, null, null, null, 1);
        }

        private static FeatureConflicts.DefinesFeaturesRow[] FeatureClashes(string featureName)
        {
            // A manifest built only in memory for another add-on defining feature c2000000-...
            // under featureName; the check's result is merged and returned as feature-definition
            // conflict rows.
            var other = new Manifest
            {
                Guid = Guid.NewGuid().ToString(),
                Name = "Other Add-On",
                DefinesFeatures = new List<Feature> { new Feature { Guid = "c2000000-0000-0000-0000-000000000001", Name = featureName, Targets = new List<Target>() } }
            };
            return FeatureConflicts.NewMerged(AddOnConflicts.CheckConflicts(0, other)).DefinesFeatures.Cast<FeatureConflicts.DefinesFeaturesRow>().ToArray();
        }

        [Fact]
        public void Install_RecordsAddOnFeaturesAndTargets_ThenRefusesTheSameVersion()
        {
            // Starts from no installed row, so the first install is a fresh install and not an
            // upgrade.
            Remove();
            try
            {
                string package = Generate("1.0");
                AsyncTaskStatus status = Install(package);
                Assert.True(status.Status == AsyncTaskStatus.CheckStatus.Success, status.Result);

                var installed = DBLayer.AddOns.AddOnGetByGuid(AddOnGuid, true, true);
                Assert.Equal(1, installed.tblAddOn.Count);
                Assert.Equal("Order Add-On", installed.tblAddOn[0].AddOnTitle);
                Assert.Equal("1.0", installed.tblAddOn[0].AddOnVersion);
                // Reopens the stored package to check its manifest carries the GUID given on the
                // generator's command line.
                using (var file = new AddOnFile(installed.tblAddOn[0].AddOnSDBX))
                    Assert.Equal(AddOnGuid, file.Manifest.Guid);
                Assert.NotNull(Features.FeatureGetList().GetRowByGuid("c2000000-0000-0000-0000-000000000001"));
                var target = Targets.TargetGetList().GetRowByGuid("b2000000-0000-0000-0000-000000000001");
                Assert.Equal("OrderEntry", target.FeatureTargetAction);
                Assert.Equal(3, target.FeatureFeatureSourceID);

                // Another add-on may define the installed feature under its name, not under another.
                Assert.Empty(FeatureClashes("Orders"));
                var clash = Assert.Single(FeatureClashes("Purchase orders"));
                Assert.Equal("Order Add-On", clash.AddOnTitle);
                Assert.Equal("c2000000-0000-0000-0000-000000000001", clash.FeatureGuid);

                // The same version again is refused, and nothing changes.
                status = Install(package);
                Assert.Equal(AsyncTaskStatus.CheckStatus.Error, status.Status);
                Assert.Contains("AddOnUpgradeVersionEqual", status.Result);
                // A single row remains: the refused install neither duplicated nor removed the
                // add-on.
                Assert.Equal(1, DBLayer.AddOns.AddOnGetByGuid(AddOnGuid).tblAddOn.Count);

                // A newer version replaces it in place.
                status = Install(Generate("1.1"));
                Assert.True(status.Status == AsyncTaskStatus.CheckStatus.Success, status.Result);
                installed = DBLayer.AddOns.AddOnGetByGuid(AddOnGuid);
                Assert.Equal("1.1", installed.tblAddOn[0].AddOnVersion);
            }
            finally
            {
                Remove();
            }
        }

        [Fact]
        public void Uninstall_RemovesTheAddOnsRowsFeaturesAndDeployedFiles()
        {
            Guid guid = Guid.NewGuid(), feature = Guid.NewGuid();
            // Putting the add-on GUID in the layout name makes the deployed file unique to this
            // run, so its presence and removal can be checked.
            string layout = "U" + guid.ToString("N") + ".lyt";
            string dir = NewDir();
            try
            {
                AsyncTaskStatus status = Install(Generate(dir, LayoutComponent(dir, feature, "Uninstall test", layout), guid, "Uninstall Add-On", "1.0"));
                Assert.True(status.Status == AsyncTaskStatus.CheckStatus.Success, status.Result);
                Assert.True(File.Exists(DeployedLayout(layout)));

                Guid task = Guid.NewGuid();
                // After success, the add-on row, its feature, the 'b'-prefixed target from
                // Component and the deployed layout must all be gone.
                AddOnInstallation.Uninstall(task, AddOnId(guid), null, 1);
                status = Wait(task);
                Assert.True(status.Status == AsyncTaskStatus.CheckStatus.Success, status.Result);
                Assert.Equal(-1, AddOnId(guid));
                Assert.Null(Features.FeatureGetList().GetRowByGuid(feature.ToString()));
                Assert.Null(Targets.TargetGetList().GetRowByGuid("b" + feature.ToString().Substring(1)));
                Assert.False(File.Exists(DeployedLayout(layout)));

                // An add-on that is no longer installed can't be removed again.
                task = Guid.NewGuid();
                // int.MaxValue is an ID no installed add-on has; the task still starts and reports
                // the error in its status instead of throwing.
                AddOnInstallation.Uninstall(task, int.MaxValue, null, 1);
                status = Wait(task);
                Assert.Equal(AsyncTaskStatus.CheckStatus.Error, status.Status);
                Assert.Contains("AddOnNotFirstInstalled", status.Result);
            }
            finally
            {
                // Uninstall skips the GUID when the test already removed it, so this only acts
                // after a failure.
                Uninstall(guid);
            }
        }

        [Fact]
        public void CoreComponents_InstallAsATask_ThenUpdateSynchronously()
        {
            Guid guid = Guid.NewGuid(), feature = Guid.NewGuid();
            string layout = "C" + guid.ToString("N") + ".lyt";
            string dir = NewDir();
            // The same component XML is packaged three times below, at 1.0, 1.1 and 1.2, so all
            // three packages share one GUID and one feature.
            string component = LayoutComponent(dir, feature, "Core test", layout);
            try
            {
                Guid task = Guid.NewGuid();
                // Core components are installed from package paths, not bytes, as a list under one
                // task.
                AddOnInstallation.InstallCoreComponentList(task, new List<string> { Generate(dir, component, guid, "Core Component", "1.0", false) }, 1);
                AsyncTaskStatus status = Wait(task);
                Assert.True(status.Status == AsyncTaskStatus.CheckStatus.Success, status.Result);
                var installed = DBLayer.AddOns.AddOnGetByGuid(guid.ToString(), false, true);
                Assert.Equal(1, installed.tblAddOn[0].AddOnIsCyraliaCoreComponent);
                // Once installed, the core component gets its own packaging date (not the placeholder of 1971).
                Assert.Equal(DateTime.Parse(AddOnTools.GetManifestFromBinary(installed.tblAddOn[0].AddOnManifest).CreationDate), installed.tblAddOn[0].AddOnDateOfPackaging);
                Assert.Equal(1, Features.FeatureGetList().GetRowByGuid(feature.ToString()).FeatureFeatureSourceID);
                Assert.True(File.Exists(DeployedLayout(layout, true)));

                // The automatic update installs a newer core component at once, without a task.
                Assert.False(AddOnSyncInstallation.CoreComponentAutoUpdate(new List<string> { Generate(dir, component, guid, "Core Component", "1.1", false) }));
                Assert.Equal("1.1", DBLayer.AddOns.AddOnGetByGuid(guid.ToString()).tblAddOn[0].AddOnVersion);

                // An add-on can't replace a core component.
                status = Install(Generate(dir, component, guid, "Core Component", "1.2"));
                Assert.Equal(AsyncTaskStatus.CheckStatus.Error, status.Status);
                Assert.Contains("AddOnUpgradeDifferentType", status.Result);
            }
            finally
            {
                Uninstall(guid);
            }
        }

        [Fact]
        public void SecondRequestWhileOneIsProcessing_IsRefused_AndTasksCanBeCleared()
        {
            Guid guid = Guid.NewGuid();
            string dir = NewDir();
            string package = Generate(dir, LayoutComponent(dir, Guid.NewGuid(), "Busy test", "B" + guid.ToString("N") + ".lyt"), guid, "Busy Add-On", "1.0");
            Guid first = Guid.NewGuid();
            try
            {
                // The installer waits for the database lock that another program of the site holds.
                using (new Sage.Common.Locking.DatabaseMutex())
                {
                    AddOnInstallation.Install(first, false, File.ReadAllBytes(package), AddOnBytes(package), null, 1);
                    // Polls up to 100 times at 100 ms, about ten seconds, until the installer
                    // reports it is processing, meaning the task has started and is held on the
                    // lock.
                    for (int i = 0; i < 100 && !AddOnInstallation.GetProcessingStatus; i++)
                        Thread.Sleep(100);
                    Assert.True(AddOnInstallation.GetProcessingStatus);
                    Assert.Equal(1, AddOnInstallation.GetInProgressTaskCount());

                    // While a task is processing, a second install and an uninstall both throw at
                    // once with the same code instead of starting a task.
                    var refused = Assert.Throws<ResultException>(() => AddOnInstallation.Install(Guid.NewGuid(), false, File.ReadAllBytes(package), AddOnBytes(package), null, 1));
                    Assert.Equal(ResultCode.AddOnProcessingCannotInstallAddOn, refused.ResultCode);
                    refused = Assert.Throws<ResultException>(() => AddOnInstallation.Uninstall(Guid.NewGuid(), 1, null, 1));
                    Assert.Equal(ResultCode.AddOnProcessingCannotInstallAddOn, refused.ResultCode);

                    // Clearing drops the in-progress task record, so GetTaskStatus returns null
                    // for first, but the install waiting on the lock keeps going.
                    AddOnInstallation.ClearInProgressTasks(1);
                    Assert.Equal(0, AddOnInstallation.GetInProgressTaskCount());
                    Assert.Null(AsyncTasks.GetTaskStatus(first));
                }

                // Once the lock is free the first install goes on, and reports its outcome under its task.
                for (int i = 0; i < 1200 && AsyncTasks.GetTaskStatus(first) == null; i++)
                    Thread.Sleep(100);
                // The cleared task's status returns once the install finishes and writes its
                // outcome; the loop above waits up to two minutes for that before Wait reads it.
                AsyncTaskStatus status = Wait(first);
                Assert.True(status.Status == AsyncTaskStatus.CheckStatus.Success, status.Result);
                // With its only task done, the processing flag is back to false.
                Assert.False(AddOnInstallation.GetProcessingStatus);
            }
            finally
            {
                Uninstall(guid);
            }
        }

        [Fact]
        public void CheckConflicts_ReportsAnotherAddOnsFeatureFileAndRequirement_AndInstallGoesOnWithThemAllowed()
        {
            Guid first = Guid.NewGuid(), second = Guid.NewGuid(), feature = Guid.NewGuid();
            string layout = "K" + first.ToString("N") + ".lyt";
            string dir = NewDir();
            try
            {
                AsyncTaskStatus status = Install(Generate(dir, LayoutComponent(dir, feature, "Stock", layout), first, "Stock Add-On", "1.0"));
                Assert.True(status.Status == AsyncTaskStatus.CheckStatus.Success, status.Result);

                // The second add-on names the same feature otherwise, ships the same layout and needs version 2 of the first.
                string package = Generate(dir, LayoutComponent(dir, feature, "Inventory", layout), second, "Inventory Add-On", "1.0");
                Manifest manifest;
                // The manifest is read back from the add-on bytes and given a requirement only in
                // memory; the package is unchanged, and CheckConflicts sees just the edited
                // manifest.
                using (var addOn = new AddOnPackager.AddOnFile(AddOnBytes(package)))
                    manifest = addOn.Manifest;
                // Pattern 2.* can't match the installed 1.0, so a requirement conflict naming the
                // first add-on's ID is expected; the wildcard test uses 1.* and gets none.
                manifest.RequiresApplications = new List<Dependency> { new Dependency { Guid = first.ToString(), Type = DependencyType.AddOn, Versions = new List<string> { "2.*" } } };
                DataSet conflicts = AddOnConflicts.CheckConflicts(0, manifest);

                var featureClash = Assert.Single(FeatureConflicts.NewMerged(conflicts).DefinesFeatures.Cast<FeatureConflicts.DefinesFeaturesRow>());
                Assert.Equal(feature.ToString(), featureClash.FeatureGuid);
                Assert.Equal("Stock Add-On", featureClash.AddOnTitle);
                var fileClash = Assert.Single(FileNameConflicts.NewMerged(conflicts).Conflicts.Cast<FileNameConflicts.ConflictsRow>());
                // The file clash is reported by its deployed path under reporting\custom, not by
                // the bare layout name.
                Assert.Equal(DeployedLayout(layout), fileClash.FileName);
                Assert.Equal("Stock Add-On", fileClash.AddOnTitle);
                var requirement = Assert.Single(RequirementConflicts.NewMerged(conflicts).Requires.Cast<RequirementConflicts.RequiresRow>());
                Assert.Equal("Stock Add-On", requirement.ReqConflictAddOnTitle);
                Assert.Equal(AddOnId(first), requirement.ReqConflictConflictedWith);

                // Installed with the conflicts the user allowed, the second add-on goes in beside the first.
                status = Install(package, conflicts);
                Assert.True(status.Status == AsyncTaskStatus.CheckStatus.Success, status.Result);
                Assert.NotEqual(-1, AddOnId(second));
                Assert.NotEqual(-1, AddOnId(first));
            }
            finally
            {
                // Second goes first because it requires the first add-on.
                Uninstall(second, first);
            }
        }

        [Fact]
        public void CheckConflicts_AcceptsAnInstalledAddOnWhoseVersionMeetsAWildcardRequirement()
        {
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            string dir = NewDir();
            try
            {
                AsyncTaskStatus status = Install(Generate(dir, LayoutComponent(dir, Guid.NewGuid(), "Stock", "K" + first.ToString("N") + ".lyt"), first, "Stock Add-On", "1.0"));
                Assert.True(status.Status == AsyncTaskStatus.CheckStatus.Success, status.Result);

                Manifest manifest;
                using (var addOn = new AddOnPackager.AddOnFile(AddOnBytes(Generate(dir, LayoutComponent(dir, Guid.NewGuid(), "Inventory", "K" + second.ToString("N") + ".lyt"), second, "Inventory Add-On", "1.0"))))
                    manifest = addOn.Manifest;
                manifest.RequiresApplications = new List<Dependency> { new Dependency { Guid = first.ToString(), Type = DependencyType.AddOn, Versions = new List<string> { "1.*" } } };
                // 1.* matches the installed 1.0, so the merged requirement table is empty.
                Assert.Empty(RequirementConflicts.NewMerged(AddOnConflicts.CheckConflicts(0, manifest)).Requires);
            }
            finally
            {
                // Only first is uninstalled: second was never installed, and its package was only
                // read for its manifest.
                Uninstall(first);
            }
        }

        /// <summary>A model fragment as an add-on carries it: a package of model.cfg and the model's sources.</summary>
        private static string Fragment(string dir, string model, Guid modelGuid, string source)
        {
            // Writes a System.IO.Packaging package holding model.cfg (model name, model GUID and
            // assembly <model>Model.dll) and one source file; the returned File element goes into
            // Component's Files.
            string path = Path.Combine(dir, "f" + Guid.NewGuid().ToString("N") + ".mdl");
            string config = string.Format("<ModelConfig><ModelName>{0}</ModelName><ModelGUID>{1}</ModelGUID><AssemblyName>{0}Model.dll</AssemblyName><References /></ModelConfig>", model, modelGuid);
            using (Package package = Package.Open(path, FileMode.Create))
                foreach (var part in new[] { Tuple.Create("/model.cfg", config), Tuple.Create("/Source/Order.cs", source) })
                    using (var w = new StreamWriter(package.CreatePart(new Uri(part.Item1, UriKind.Relative), "text/plain").GetStream()))
                        w.Write(part.Item2);
            // The xsi prefix is bound by the xmlns:xsi declaration on Component's root element.
            return "<File xsi:type=\"ModelExtensionFile\" Path=\"" + Path.GetFileName(path) + "\" Type=\"DataModelExtension\" DataModel=\"" + model + "\" />";
        }

        [Fact]
        public void ModelRebuild_CompilesTheFragmentsIntoAnInstalledModel_AndRefusesOneThatDoesNotCompile()
        {
            Guid good = Guid.NewGuid(), broken = Guid.NewGuid(), modelGuid = Guid.NewGuid();
            // M plus the first 8 hex digits of the model GUID, e.g. 1a2b3c4d-... gives M1a2b3c4d,
            // so each run compiles its own model.
            string model = "M" + modelGuid.ToString("N").Substring(0, 8);
            string dir = NewDir();
            try
            {
                string files = Fragment(dir, model, modelGuid, "namespace Sales { public class Order { public int Number; } }");
                AsyncTaskStatus status = Install(Generate(dir, Component(Guid.NewGuid(), "Orders model", files), good, "Orders Model Add-On", "1.0"));
                Assert.True(status.Status == AsyncTaskStatus.CheckStatus.Success, status.Result);
                // Installing the fragment compiles the model; loading the assembly from the
                // model's compiled folder proves Sales.Order was built.
                string assembly = Path.Combine(Paths.GetModelCompiledPath(model), model + "Model.dll");
                Assert.NotNull(System.Reflection.Assembly.LoadFile(assembly).GetType("Sales.Order"));
                // The compiled model is registered as an add-on of its own under the model GUID
                // from model.cfg.
                Assert.Equal(model + " Compiled Model", DBLayer.AddOns.AddOnGetByGuid(modelGuid.ToString()).tblAddOn[0].AddOnTitle);

                // Rebuilt on request, the model add-on goes up a version.
                new ModelBuilder().AggregateAndUpdate(model);
                Assert.Equal("1.1", DBLayer.AddOns.AddOnGetByGuid(modelGuid.ToString()).tblAddOn[0].AddOnVersion);

                // This source lacks the semicolon after Number, so it can't compile.
                files = Fragment(dir, model, modelGuid, "namespace Sales { public class Line { int Number } }");
                status = Install(Generate(dir, Component(Guid.NewGuid(), "Broken model", files), broken, "Broken Model Add-On", "1.0"));
                Assert.Equal(AsyncTaskStatus.CheckStatus.Error, status.Status);
                Assert.Contains("ModelCompilationFailed", status.Result);
                // After the failed install, a rebuild on request fails with the same code and
                // leaves the model add-on at 1.1.
                var failed = Assert.Throws<ResultException>(() => new ModelBuilder().AggregateAndUpdate(model));
                Assert.Equal(ResultCode.ModelCompilationFailed, failed.ResultCode);
                Assert.Equal("1.1", DBLayer.AddOns.AddOnGetByGuid(modelGuid.ToString()).tblAddOn[0].AddOnVersion);

                // With its last fragment gone, the model add-on is removed.
                Uninstall(broken, good);
                Assert.Equal(-1, AddOnId(modelGuid));
            }
            finally
            {
                // Repeats the cleanup in case the test failed early; GUIDs already removed, the
                // model add-on's included, are skipped.
                Uninstall(broken, good, modelGuid);
            }
        }

        [Fact]
        public void ExcelWorkbooks_AreCopiedForANewCompany_AndDeletedWithIt()
        {
            // The company folder is EXCEL_BLOB_PATH with the number appended, e.g. company 123456
            // gives EXCEL_BLOB_PATH + "123456"; a random six-digit number keeps it apart from
            // other runs.
            int company = new Random().Next(100000, 999999);
            string workbook = "W" + Guid.NewGuid().ToString("N") + ".xlsx";
            string defaultWorkbook = Path.Combine(ExcelDocumentManager.DEFAULT_EXCEL_BLOB_PATH, workbook);
            Directory.CreateDirectory(ExcelDocumentManager.DEFAULT_EXCEL_BLOB_PATH);
            // A workbook in the default folder is what CopyForCompany must carry into the new
            // company's folder.
            File.WriteAllText(defaultWorkbook, "workbook");
            try
            {
                ExcelWorkbookManager.CopyForCompany(company, "Test Company");
                Assert.Equal("workbook", File.ReadAllText(Path.Combine(ExcelDocumentManager.EXCEL_BLOB_PATH + company, workbook)));

                ExcelWorkbookManager.DeleteForCompany(company, "Test Company");
                Assert.False(Directory.Exists(ExcelDocumentManager.EXCEL_BLOB_PATH + company));
                // Deleting the company removes its whole folder but leaves the default workbook in
                // place.
                Assert.True(File.Exists(defaultWorkbook));
            }
            finally
            {
                File.Delete(defaultWorkbook);
            }
        }

        [Fact]
        public void ReportValidator_InItsOwnAppDomain_AcceptsAReportAndRejectsABrokenOne()
        {
            string dir = NewDir();
            string good = Path.Combine(dir, "good.report"), broken = Path.Combine(dir, "broken.report");
            File.WriteAllText(good, "<Report><Title>Orders</Title></Report>");
            // Title is never closed, so this report isn't well-formed XML.
            File.WriteAllText(broken, "<Report><Title>Orders</Report>");
            // As the installer validates a package's reports: in a domain of their own, unloaded afterwards.
            AppDomain domain = AppDomain.CreateDomain("validationDomain", AppDomain.CurrentDomain.Evidence, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // CreateInstanceAndUnwrap returns a proxy into the new domain, so ValidateReport
                // runs there and not in the test's domain.
                var validator = (ReportValidator)domain.CreateInstanceAndUnwrap(typeof(ReportValidator).Assembly.FullName, typeof(ReportValidator).FullName);
                Assert.True(validator.ValidateReport(good));
                Assert.False(validator.ValidateReport(broken));
            }
            finally
            {
                // Unloading in finally frees the domain even when an assertion fails.
                AppDomain.Unload(domain);
            }
        }
    }
}
