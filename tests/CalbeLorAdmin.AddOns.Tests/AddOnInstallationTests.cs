using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CalbeLorAdmin.AddOnPackager;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBSchema.AddOns;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.ManifestSchema;
using File = System.IO.File;
using CalbeLorAdmin.Packager;
using CalbeLorAdmin.TaskManagement;
using Xunit;

namespace CalbeLorAdmin.AddOns.Tests
{
    /// <summary>
    /// Installs an add-on package that the generator (026) made from OrderAddOn.xml into the configuration database,
    /// the way the admin service does: AddOnInstallation.Install starts the task, its status tells the outcome.
    /// </summary>
    public class AddOnInstallationTests
    {
        private const string AddOnGuid = "5e2b7c10-8d3a-4f2e-9b61-0c4d2a7e9f21";

        private static string Generate(string version)
        {
            string dir = Path.Combine(Path.GetTempPath(), "AddOns.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "OrderAddOn.xml", "Orders.lyt" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(dir, f));
            string package = Path.Combine(dir, "orders.sdbx");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalbeLorAdmin.GeneratorAPI.exe");
            string args = string.Format("\"{0}\" package \"{1}\" -outfile \"{2}\" -guid {3} -name \"Order Add-On\" -version {4} -addon",
                exe, Path.Combine(dir, "OrderAddOn.xml"), package, AddOnGuid, version);
            using (Process p = Process.Start(new ProcessStartInfo("mono", args) { UseShellExecute = false, WorkingDirectory = dir }))
                p.WaitForExit();
            Assert.True(File.Exists(package), "the generator wrote no package");
            return package;
        }

        /// <summary>Installs the package's add-on and waits for the task's outcome.</summary>
        private static AsyncTaskStatus Install(string package)
        {
            byte[] sdbx = File.ReadAllBytes(package);
            string component;
            string addOn;
            using (PackageFile pf = PackageFile.Open(package))
            {
                component = pf.GetComponents()[0];
                addOn = new System.Collections.Generic.List<string>(pf.GetAddOnFileList(component, UnpackBehaviour.None).Keys)[0];
            }
            byte[] addOnBytes = PackageAddOn.GetAddOnByteArray(package, component, addOn);
            Guid task = Guid.NewGuid();
            AddOnInstallation.Install(task, false, sdbx, addOnBytes, null, 1);
            AsyncTaskStatus status = AsyncTasks.GetTaskStatus(task);
            for (int i = 0; i < 600 && status.Status == AsyncTaskStatus.CheckStatus.Processing; i++)
            {
                Thread.Sleep(100);
                status = AsyncTasks.GetTaskStatus(task);
            }
            AsyncTasks.DeleteTask(task);
            return status;
        }

        private static void Remove()
        {
            var installed = DBLayer.AddOns.AddOnGetByGuid(AddOnGuid);
            if (installed.tblAddOn.Count > 0)
                DBLayer.AddOns.AddOnDelete(installed, new System.Collections.Generic.List<string> { "c2000000-0000-0000-0000-000000000001" }, null, null, null, 1);
        }

        private static FeatureConflicts.DefinesFeaturesRow[] FeatureClashes(string featureName)
        {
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
    }
}
