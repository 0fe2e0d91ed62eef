using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CalbeLorAdmin.AddOns;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBSchema.AddOns;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.ManifestSchema;
using CalbeLorAdmin.Packager;
using CalbeLorAdmin.TaskManagement;
using Sage.Common.Contexts;

namespace CalbeLorAdmin.Kernel
{
    /// <summary>
    /// The admin console's calls on the admin service: the add-on installer (CalbeLorAdmin.AddOns) and the
    /// configuration database, reached in this process. Each call returns true where it failed; with an owner
    /// window it has then shown the user why, without one the exception is the caller's.
    /// </summary>
    public static partial class SrvcAcc
    {
        /// <summary>What installing the add-on would clash with; no lists (null) where nothing clashes.</summary>
        public static bool AddOnInstallationConflicts(IWin32Window owner, Manifest manifest, out RequirementConflicts reqConflicts,
            out FileNameConflicts fileConflicts, out FeatureConflicts featureConflicts, out IMConflicts imConflicts)
        {
            reqConflicts = null;
            fileConflicts = null;
            featureConflicts = null;
            imConflicts = null;
            try
            {
                DataSet all = AddOnConflicts.CheckConflicts(0, manifest);
                reqConflicts = RequirementConflicts.NewMerged(all);
                fileConflicts = FileNameConflicts.NewMerged(all);
                featureConflicts = FeatureConflicts.NewMerged(all);
                imConflicts = new IMConflicts();
                imConflicts.Merge(all, false, MissingSchemaAction.Ignore);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Checking the add-on's conflicts failed.", ex);
            }
        }

        /// <summary>The manifest of the installed add-on with this ID.</summary>
        public static bool AddOnGetManifest(IWin32Window owner, int addOnID, out XmlDocument manifest)
        {
            manifest = null;
            try
            {
                manifest = ManifestDocument(DBLayer.AddOns.AddOnGetById(addOnID, false, true));
                return manifest == null && Failed(owner, "The add-on is not installed.", null);
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the add-on's manifest failed.", ex);
            }
        }

        /// <summary>The manifest of the installed add-on with this Guid.</summary>
        public static bool AddOnGetManifestByGuid(IWin32Window owner, string guid, out XmlDocument manifest)
        {
            manifest = null;
            try
            {
                manifest = ManifestDocument(DBLayer.AddOns.AddOnGetByGuid(guid, false, true));
                return manifest == null && Failed(owner, "The add-on is not installed.", null);
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the add-on's manifest failed.", ex);
            }
        }

        public static bool CheckIfAddOnInstalled(IWin32Window owner, Guid guid, out bool isInstalled)
        {
            isInstalled = false;
            try
            {
                isInstalled = DBLayer.AddOns.AddOnGetByGuid(guid.ToString()).tblAddOn.Count > 0;
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Checking whether the add-on is installed failed.", ex);
            }
        }

        /// <summary>
        /// Starts installing one add-on (<paramref name="addOnHash"/> of <paramref name="componentName"/>) of the package
        /// <paramref name="package"/> as the task <paramref name="taskGuid"/>, with the conflicts the user accepted (none
        /// given: the installer checks them itself). The service's own session stands for the user here, so
        /// <paramref name="password"/> is not asked for.
        /// </summary>
        public static bool AddOnInstall(IWin32Window owner, Guid taskGuid, byte[] package, RequirementConflicts reqConflicts,
            FileNameConflicts fileConflicts, FeatureConflicts featureConflicts, string password, string componentName, string addOnHash)
        {
            try
            {
                byte[] addOn;
                using (MemoryStream ms = new MemoryStream(package))
                    addOn = PackageAddOn.GetAddOnByteArray(ms, componentName, addOnHash);
                bool coreComponent;
                using (AddOnPackager.AddOnFile file = new AddOnPackager.AddOnFile(addOn))
                    coreComponent = file.Manifest.IsCyraliaCoreComponent;

                DataSet conflicts = null;
                if (reqConflicts != null || fileConflicts != null || featureConflicts != null)
                {
                    conflicts = new DataSet();
                    foreach (DataSet ds in new DataSet[] { reqConflicts, fileConflicts, featureConflicts })
                        if (ds != null)
                            conflicts.Merge(ds);
                }
                AddOnInstallation.Install(taskGuid, coreComponent, package, addOn, conflicts, SessionContextValues.ActiveUserNumber);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Starting the add-on's installation failed.", ex);
            }
        }

        /// <summary>Where the task stands; null for a task the service does not know.</summary>
        public static bool AddOnGetProgressStatus(IWin32Window owner, Guid taskGuid, out AsyncTaskStatus status)
        {
            status = AsyncTasks.GetTaskStatus(taskGuid);
            return false;
        }

        public static bool AddOnDeleteAsyncTask(IWin32Window owner, Guid taskGuid)
        {
            AsyncTasks.DeleteTask(taskGuid);
            return false;
        }

        private static XmlDocument ManifestDocument(AddOn addOn)
        {
            if (addOn.tblAddOn.Count == 0)
                return null;
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            using (MemoryStream ms = new MemoryStream(addOn.tblAddOn[0].AddOnManifest))
                doc.Load(ms);
            return doc;
        }

        private static bool Failed(IWin32Window owner, string message, Exception ex)
        {
            if (owner == null)
            {
                if (ex != null)
                    throw new InvalidOperationException(message, ex);
                throw new InvalidOperationException(message);
            }
            MsgBox.Error(owner, message, ex);
            return true;
        }
    }
}
