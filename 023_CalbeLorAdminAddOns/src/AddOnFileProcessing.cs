/*
 * Applies the contents of stored add-on packages to the server when add-ons are installed or
 * removed, then rebuilds the outputs that combine all remaining add-ons. AddOnProcessFiles runs a
 * removal pass and then an install pass over the given rows. Each pass opens the package stored on
 * the row, deletes or writes each manifest file at its resolved path, and records the file types
 * it met, the extension scripts keyed by add-on guid and version, and the files that need
 * restoring. Each recorded type then triggers at most one rebuild step: the menu template merged
 * into navigation items, the merged add-in object store, or the extensions XML list. Finally,
 * pending files are rewritten from the highest-ID remaining add-on that ships them, and the method
 * reports whether a restart is needed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace CalbeLorAdmin.AddOns
{
    using System.Xml.Serialization;

    /// <summary>
    /// Every member is static and each call builds its own lists and dictionaries, so calls share
    /// only the logger plus whatever the database and file system hold.
    /// </summary>
    internal sealed class AddOnFileProcessing
    {
        private static readonly Sage.Common.Logging.ILogger _logger = Sage.Common.Logging.LoggingManager.GetLoggerForCurrentType();

        #region Package file processing

        // Log long running processes every 50 steps (usually files to process).
        private const int LongRunningProcessThreshold = 50;

        /// <summary>
        /// A progress message is sent when the running file counter is a multiple of 10, and only
        /// for packages whose manifest holds at least LongRunningProcessThreshold files. A 120-file
        /// package reports at 10, 20, … 120, while a 49-file package reports only its opening
        /// "Processing 49 files" line.
        /// </summary>
        private const int UpdateProgressEveryIncrement = 10;

        /// <summary>
        /// Runs only the install pass. With no removal pass the processed-ID list stays empty, so
        /// every rebuild step draws on all stored add-ons. Returns the restart flag from
        /// AddOnProcessFiles.
        /// </summary>
        public static bool AddOnInstallFiles(CalbeLorAdmin.DBSchema.AddOns.AddOn a)
        {
            return AddOnProcessFiles(null, a);
        }
        /// <summary>
        /// Runs only the removal pass. The given rows' IDs stay in the processed list, so the menu,
        /// add-in and restore steps leave those add-ons out.
        /// </summary>
        public static bool AddOnRemoveFiles(CalbeLorAdmin.DBSchema.AddOns.AddOn a)
        {
            return AddOnProcessFiles(a, null);
        }

        /// <summary>
        /// Treats the list as a set keyed on Path plus Type. A second request for the same pair is
        /// ignored, and first-insertion order is kept.
        /// </summary>
        private static void AddToRestoreList(List<CalbeLorAdmin.ManifestSchema.File> filesToRestore, string fileName, CalbeLorAdmin.ManifestSchema.FileType type)
        {
            if (filesToRestore.Any(file => file.Path == fileName && type == file.Type))
                return;

            var f = new CalbeLorAdmin.ManifestSchema.File { Path = fileName, Type = type };
            filesToRestore.Add(f);
        }

        /// <summary>
        /// Resolves pending restore entries against the add-ons still present. Rows are visited
        /// from the highest AddOnID down, and each match is written out and struck from the list,
        /// so the highest-ID add-on that ships a file supplies it and lower ones never overwrite
        /// it. Entries that no remaining add-on ships stay in the list and are simply left
        /// unrestored. Add-ons named in removedAddons are never used as a source.
        /// </summary>
        private static void RestoreFilesAfterDeinstalation(List<int> removedAddons, List<CalbeLorAdmin.ManifestSchema.File> filesToRestore)
        {
            CalbeLorAdmin.DBSchema.AddOns.AddOn ds = CalbeLorAdmin.DBLayer.AddOns.AddOnGetList(true, false, true);
            // A null filter selects every row, and the sort key orders them by ascending AddOnID.
            // The reverse loop below depends on this ordering.
            DataRow[] aod = ds.tblAddOn.Select(null, "AddOnID");
            string logoPath = Path.Combine(CalbeLorAdmin.AdminAPI.ServerConfigHelper.LogonPath, "Menus");
            Path.Combine(logoPath, "Setup files");

            for (int i = aod.Length - 1; i >= 0; --i)
            {
                CalbeLorAdmin.DBSchema.AddOns.AddOn.tblAddOnRow ar = (CalbeLorAdmin.DBSchema.AddOns.AddOn.tblAddOnRow)aod[i];
                Guid addOnGuid = new Guid(ar.AddOnGuid);
                int addOnId = ar.AddOnID;

                // IDs in this list belong to add-ons removed during this run and not reinstalled,
                // so their packages must not supply restored files.
                if (removedAddons.Contains(addOnId))
                    continue;

                // A row with no stored package returns null here, and such a row is skipped.
                using (var sdbx = GetAddOnsSDBXFile(ar))
                {
                    if (sdbx?.Manifest.Files != null)
                    {
                        foreach (var ff in sdbx.Manifest.Files)
                        {
                            // restoring only in case it was not restored from other addOn/package
                            for (int restoreIndex = filesToRestore.Count - 1; restoreIndex >= 0; restoreIndex--)
                            {
                                if (filesToRestore[restoreIndex].Equal(ff))
                                {
                                    // The path is resolved with this package's own guid and core
                                    // flag, so the restored file lands where this add-on would
                                    // have installed it.
                                    string filePath = AddOnFilenames.GetFilePathByType(CalbeLorAdmin.AdminAPI.ServerConfigHelper.CyraliaSite, sdbx.Manifest.IsCyraliaCoreComponent, ff, addOnGuid);
                                    if (!String.IsNullOrEmpty(filePath))
                                    {
                                        SavePackageFile(sdbx, ff, filePath);
                                    }
                                    // The entry is struck even when the path is empty, so lower-ID
                                    // add-ons do not get a second chance at a file this one claims
                                    // but has no location for.
                                    filesToRestore.RemoveAt(restoreIndex);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the row holds no package bytes. Otherwise it wraps the stored bytes in
        /// a memory stream and opens them as a package. The caller owns the returned object: every
        /// caller here disposes it through using or a finally block.
        /// </summary>
        internal static CalbeLorAdmin.AddOnPackager.AddOnFile GetAddOnsSDBXFile(CalbeLorAdmin.DBSchema.AddOns.AddOn.tblAddOnRow ar)
        {
            if (ar.IsAddOnSDBXNull())
            {
                return null;
            }
            var packageStream = new MemoryStream(ar.AddOnSDBX);
            return new CalbeLorAdmin.AddOnPackager.AddOnFile(packageStream);
        }
        /// <summary>
        /// Rebuilds the menu template by replaying the menu setup files of each remaining add-on,
        /// in ascending AddOnID, over a base menu document, and then hands the result to
        /// SaveMenuTemplate. One temp file is reused for each extracted file and deleted in the
        /// finally block. Any failure is logged and passed to ResultException.Throw with code
        /// AddOnGeneralFail.
        /// </summary>
        private static void PrepareMenuTemplate(List<int> removedAddons)
        {
            var tempFile = Sage.Common.Utilities.TempFile.GetTempFileName();

            CalbeLorAdmin.DBSchema.AddOns.AddOn ds = CalbeLorAdmin.DBLayer.AddOns.AddOnGetList(true, false, true);
            DataRow[] rows = ds.tblAddOn.Select(null, "AddOnID");
            // menusSource stays as the base reference passed to each ApplyChanges call, while
            // menusTarget gathers the changes from every add-on.
            var menusSource = CalbeLorAdmin.Menus.MenuThings.GetMenuBaseDocument();

            // Base of "final" menu profile to be used as template
            var menusTarget = CalbeLorAdmin.Menus.MenuThings.GetMenuBaseDocument();

            CalbeLorAdmin.Menus.MenuThings.GetMenuBaseDocument();

            // Prepare template for menu profiles defined by addons...
            try
            {
                // Because rows arrive in ascending AddOnID, a later add-on's menu changes are
                // applied on top of those of earlier add-ons.
                foreach (DataRow r in rows)
                {
                    CalbeLorAdmin.DBSchema.AddOns.AddOn.tblAddOnRow ar = (CalbeLorAdmin.DBSchema.AddOns.AddOn.tblAddOnRow)r;
                    int addOnId = ar.AddOnID;

                    if (removedAddons.Contains(addOnId))
                        continue;

                    // Opens and disposes the package once just to list names. The package is
                    // opened again below for copying, and a row without a package yields an empty
                    // array and is skipped.
                    string[] fileNames = GetAllMenuSetupFileNames(ar);

                    if (fileNames != null && fileNames.Length > 0)
                    {
                        CalbeLorAdmin.AddOnPackager.AddOnFile sdbx = GetAddOnsSDBXFile(ar);
                        try
                        {
                            foreach (string jp in fileNames)
                            {
                                // FileMode.Create truncates the temp file for each entry, so a
                                // shorter file does not keep bytes left over from the previous
                                // one.
                                using (var fs = new FileStream(tempFile, FileMode.Create, FileAccess.Write))
                                {
                                    sdbx.CopyFileToStream(jp, Convert.ToString(CalbeLorAdmin.ManifestSchema.FileType.MenuSetupFile), fs);
                                    fs.Close();
                                }

                                // A fresh recorder is used for each file, so only that file's
                                // recorded changes are applied.
                                var menuRecorder = new CalbeLorAdmin.Menus.MenuDesignModeRecorder();
                                menuRecorder.Load(tempFile);
                                // Design mode replays the recorded changes into menusTarget.
                                // menusTarget is shared across iterations, so the changes build
                                // up.
                                menuRecorder.ApplyChanges(menusTarget, menusSource, CalbeLorAdmin.Menus.MenuDesignModeRecorder.RecorderMode.Design);

                                var addOnMenus = DeserializeMenu(menusTarget);

                                // Backup of target menu profile, in case when there are not any add-on menus
                                var backupMenus = (System.Xml.XmlDocument)menusTarget.Clone();
                            }
                        }
                        finally
                        {
                            // Disposal sits in the finally block so the package stream is released
                            // even when a copy or menu load throws.
                            sdbx?.Dispose();
                        }
                    }
                }

                // Runs after the loop, so the template is saved once. When no remaining add-on has
                // menu files, the base document is what gets saved.
                SaveMenuTemplate(menusTarget);
            }
            catch (Exception exc)
            {
                ResultLogger.UnhandledException(_logger, exc);
                CalbeLorAdmin.AdminAPI.ResultException.Throw(CalbeLorAdmin.AdminAPI.ResultCode.AddOnGeneralFail, exc);
            }
            finally
            {
                // The temp-file helper may already have created the file, so it is removed here
                // even if no menu file was ever extracted.
                if (File.Exists(tempFile))
                    File.Delete(tempFile);
            }

        }

        /// <summary>
        /// Reconciles the stored navigation items with the merged menu. If the menu has no
        /// top-level options it returns at once and leaves the stored items untouched. Otherwise it
        /// clears the original-item records, snapshots the current items by ID, walks each root
        /// that has children (adding, updating or re-recording items and striking each one it
        /// visits from the snapshot), and finally removes whatever the snapshot still holds.
        /// </summary>
        private static void SaveMenuTemplate(System.Xml.XmlDocument doc)
        {
            var navItems = DeserializeMenu(doc);
            if (navItems.Options == null)
            {
                return;
            }

            int level = 1;

            var preExistingNavItems = new Dictionary<Guid, CalbeLorAdmin.DBSchema.SAANavigationItem>();

            // The original-item records are cleared before the walk, because AddNavigationItems
            // re-adds one record for each template option it visits. That way the records mirror
            // the new template.
            CalbeLorAdmin.DBLayer.SAA.SAAAPI.DeleteOrignalNavigationItems();
            foreach (var item in CalbeLorAdmin.DBLayer.SAA.SAAAPI.GetNavigationItems())
            {
                // Dictionary.Add throws ArgumentException if two stored items share a
                // NavigationItemID.
                preExistingNavItems.Add(item.NavigationItemID, item);
            }

            // Roots with no child options are skipped entirely. They are neither written nor
            // struck from the snapshot, so a stored item with a matching ID goes to Removals.
            foreach (var rootItem in navItems.Options.Where(rootItem => rootItem.Options != null))
            {
                AddNavigationItems(rootItem, null, preExistingNavItems);
                ++level;
            }

            // Items left over are no longer part of the menu template
            Removals(preExistingNavItems);
        }

        /// <summary>
        /// Walks one option and its subtree depth-first, writing each parent before its children so
        /// that each child's ParentNavigationItemID names an item already stored. option.Guid must
        /// parse as a Guid or a FormatException is thrown. A stored item is updated only when it is
        /// unedited and differs, and it is struck from the snapshot whether edited or not. An
        /// unknown ID is added as a new item.
        /// </summary>
        private static void AddNavigationItems(Schema.Menu.V5_1.MenuOption option, 
            Guid? parentId, 
            Dictionary<Guid, CalbeLorAdmin.DBSchema.SAANavigationItem> preExistingNavItems)
        {
            if (option == null)
            {
                return;
            }

            // The option's Guid becomes the item's ID, and that ID is how template options are
            // matched against stored items.
            var navItemId = new Guid(option.Guid);

            var item = new CalbeLorAdmin.DBSchema.SAANavigationItem
            {
                NavigationItemID = navItemId,
                Title = option.Name,
                Icon = option.Icon,
                ItemType = option.NavigationItemType,
                ParentNavigationItemID = parentId,
                PositionIndex = option.Position,
                TargetFeatureGUID = option.FeatureTargetGUID,
                WebTitle = option.WebTitle,
                WebIcon = option.WebIcon,
                WebURL = option.WebURL
            };

            // Every visited option is recorded as an original item, including options whose stored
            // counterpart has been edited.
            CalbeLorAdmin.DBLayer.SAA.SAAAPI.AddOriginalNavigationItem(item);

            // Determine if this option exists already
            if (preExistingNavItems.Keys.Contains(navItemId))
            {
                var existingItem = preExistingNavItems[navItemId];
                // An item that has been edited is not modified
                if (!existingItem.Edited)
                {
                    // Only the target feature, position, icon and name are compared. A stored item
                    // that differs only in web title, web icon, web URL, item type or parent is
                    // left as stored.
                    if ((option.FeatureTargetGUID != existingItem.TargetFeatureGUID) ||
                        (option.Position != existingItem.PositionIndex) ||
                        (option.Icon != existingItem.Icon) ||
                        (option.Name != existingItem.Title))
                    {
                        // Item already exists, but has been modifed - update it
                        CalbeLorAdmin.DBLayer.SAA.SAAAPI.UpdateNavigationItems(new List<CalbeLorAdmin.DBSchema.SAANavigationItem>() { item });
                    }
                }
                // Striking the ID from the snapshot keeps Removals from deleting it. If the same
                // Guid appears again later in the template, that later occurrence takes the add
                // branch.
                preExistingNavItems.Remove(navItemId);
            }
            else
            {
                // Doesn't exist, create new nav item
                CalbeLorAdmin.DBLayer.SAA.SAAAPI.AddNavigationItem(item);
            }

            if (option.Options == null)
            {
                return;
            }

            // Recursively process children
            foreach (var childOption in option.Options)
            {
                // Each child takes this item's ID as its parent, so the stored tree follows the
                // template's nesting.
                AddNavigationItems(childOption, item.NavigationItemID, preExistingNavItems);
            }
        }

        private static void Removals(Dictionary<Guid, CalbeLorAdmin.DBSchema.SAANavigationItem> navItemsToRemove)
        {
            // The list is fetched after all adds and updates, so child lookups in RemoveNavItem
            // see the parent links as just written.
            List<CalbeLorAdmin.DBSchema.SAANavigationItem> currentNavItems = CalbeLorAdmin.DBLayer.SAA.SAAAPI.GetNavigationItems();
            foreach (var item in navItemsToRemove.Values)
            {
                RemoveNavItem(item, currentNavItems);
            }
        }

        /// <summary>
        /// Returns true when the item was deleted. A folder first tries to delete each child found
        /// in currentNavItems. If any child survives, the folder survives, and an edited item
        /// always survives. For example, folder F with an edited child A and an unedited child B: B
        /// is deleted, A is kept, and so F is kept and false is returned.
        /// </summary>
        private static bool RemoveNavItem(CalbeLorAdmin.DBSchema.SAANavigationItem toRemove, List<CalbeLorAdmin.DBSchema.SAANavigationItem> currentNavItems)
        {
            bool childKept = false;

            if (toRemove.ItemType == CalbeLorAdmin.DBSchema.SAANavigationItemType.Folder)
            {
                // currentNavItems is not updated after deletions, so lookups here always see the
                // list as it was fetched in Removals.
                var children = currentNavItems.Where(c => c.ParentNavigationItemID == toRemove.NavigationItemID).ToList();
                foreach (var child in children)
                {
                    if (!RemoveNavItem(child, currentNavItems))
                    {
                        childKept = true;
                    }
                }
            }

            // Edited items, and folders still holding items, are kept
            if (!childKept && !toRemove.Edited)
            {
                // Deletion is reached only for unedited items whose children, if any, were all
                // deleted first, so no kept item is left pointing at a deleted parent.
                CalbeLorAdmin.DBLayer.SAA.SAAAPI.DeleteNavigationItem(toRemove.NavigationItemID);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Turns an XmlDocument into the typed menu definition by writing it to a memory stream,
        /// rewinding, and handing the stream to XmlSerializer.
        /// </summary>
        private static Schema.Menu.V5_1.UserMenuDefinition DeserializeMenu(System.Xml.XmlDocument xdoc)
        {
            Schema.Menu.V5_1.UserMenuDefinition md = null;

            using (var ms = new MemoryStream())
            {
                // The indent settings only shape the intermediate text and have no effect on the
                // deserialized result.
                var xset = new System.Xml.XmlWriterSettings();
                xset.Indent = true;
                xset.NewLineOnAttributes = true;
                // XmlWriter.Create leaves CloseOutput false by default, so disposing the writer
                // still leaves ms open for the Deserialize call below.
                using (var w = System.Xml.XmlWriter.Create(ms, xset))
                {
                    xdoc.WriteTo(w);
                    w.Flush();
                    ms.Flush();
                    // Rewinding lets the serializer read from the start. If nothing was written,
                    // Position stays 0 and the serializer meets an empty stream and throws
                    // InvalidOperationException.
                    if (ms.Position != 0)
                    {
                        ms.Position = 0;
                    }
                }

                XmlSerializer xml = new XmlSerializer(typeof(Schema.Menu.V5_1.UserMenuDefinition));
                md = (Schema.Menu.V5_1.UserMenuDefinition)xml.Deserialize(ms);
            }

            return md;
        }

        private static string[] GetAllMenuSetupFileNames(CalbeLorAdmin.DBSchema.AddOns.AddOn.tblAddOnRow ar)
        {
            return GetAllFileNamesByType(ar, CalbeLorAdmin.ManifestSchema.FileType.MenuSetupFile);
        }

        /// <summary>
        /// The file paths are returned in manifest order. A row without a stored package gives
        /// none. A null Files list throws.
        /// </summary>
        private static string[] GetAllFileNamesByType(CalbeLorAdmin.DBSchema.AddOns.AddOn.tblAddOnRow ar, CalbeLorAdmin.ManifestSchema.FileType fileType)
        {
            List<string> moduleList = new List<string>();
            var _ = new Guid(ar.AddOnGuid);

            using (CalbeLorAdmin.AddOnPackager.AddOnFile sdbx = GetAddOnsSDBXFile(ar))
            {
                if (sdbx == null)
                    return moduleList.ToArray();
                foreach (CalbeLorAdmin.ManifestSchema.File jr in sdbx.Manifest.Files)
                {
                    if (jr.Type == fileType)
                    {
                        moduleList.Add(jr.Path);
                    }
                }
            }

            return moduleList.ToArray();
        }

        /// <summary>
        /// Merges the add-in object stores from every remaining non-core add-on, in ascending
        /// AddOnID, then deploys the merged store, or removes the existing deployment when there is
        /// nothing to merge. Returns true only when Deploy reports success. A failure while
        /// gathering is logged and passed to ResultException.Throw, and the deployment block is
        /// reached only after the try completes.
        /// </summary>
        private static bool PrepareAddInFile(List<int> removedAddons)
        {
            bool result = false;

            var tempFile = Sage.Common.Utilities.TempFile.GetTempFileName();

            CalbeLorAdmin.DBSchema.AddOns.AddOn ds = CalbeLorAdmin.DBLayer.AddOns.AddOnGetList(true, false, true);
            DataRow[] rows = ds.tblAddOn.Select(null, "AddOnID");
            // Stays null until the first non-core add-in file loads, and that null is what later
            // selects Remove over Deploy.
            Sage.ObjectStore.Builder.ObjectStore addInOS = null;

            try
            {
                foreach (DataRow r in rows)
                {
                    CalbeLorAdmin.DBSchema.AddOns.AddOn.tblAddOnRow ar = (CalbeLorAdmin.DBSchema.AddOns.AddOn.tblAddOnRow)r;
                    int addOnId = ar.AddOnID;

                    if (removedAddons.Contains(addOnId))
                        continue;

                    string[] fileNames = GetAllFileNamesByType(ar, CalbeLorAdmin.ManifestSchema.FileType.AddInFile);

                    if (fileNames != null && fileNames.Length > 0)
                    {
                        CalbeLorAdmin.AddOnPackager.AddOnFile sdbx = GetAddOnsSDBXFile(ar);
                        try
                        {
                            foreach (string jp in fileNames)
                            {
                                // Core-component packages contribute no add-in files to the merge,
                                // which matches their add-in files not being recorded as a
                                // processed type in the add and remove passes.
                                if (!sdbx.Manifest.IsCyraliaCoreComponent)
                                {
                                    // The temp file is truncated and refilled for each entry
                                    // before the object store is loaded from it.
                                    using (var fs = new FileStream(tempFile, FileMode.Create, FileAccess.Write))
                                    {
                                        sdbx.CopyFileToStream(jp, Convert.ToString(CalbeLorAdmin.ManifestSchema.FileType.AddInFile), fs);
                                        fs.Close();
                                    }

                                    // The first store loaded becomes the base, and each later one
                                    // is merged into the running result with a fresh merger. With
                                    // add-ons 1, 2 and 3 each shipping one file, the result is
                                    // Merge(Merge(S1, S2), S3).
                                    if (addInOS == null)
                                    {
                                        addInOS = Sage.ObjectStore.Builder.ObjectStoreSerialize.Load(tempFile);
                                    }
                                    else
                                    {
                                        Sage.ObjectStore.Builder.ObjectStore os = Sage.ObjectStore.Builder.ObjectStoreSerialize.Load(tempFile);
                                        Sage.ObjectStore.Builder.ObjectStoreMerge osm = Sage.ObjectStore.Builder.ObjectStoreMerge.CreateNew();
                                        addInOS = osm.Merge(addInOS, os);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // Released in finally so the package stream is freed even when a load
                            // or merge throws.
                            sdbx?.Dispose();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ResultLogger.UnhandledException(_logger, exc);
                CalbeLorAdmin.AdminAPI.ResultException.Throw(CalbeLorAdmin.AdminAPI.ResultCode.AddOnGeneralFail, exc);
            }
            finally
            {
                // The temp file is removed whether or not the gathering succeeded.
                if (File.Exists(tempFile))
                    File.Delete(tempFile);
            }

            {
                var deployerService = new ObjectStoreExtensionDeployer();

                if (addInOS != null)
                {
                    if (deployerService.Deploy(addInOS))
                    {
                        result = true;
                    }
                }
                else
                {
                    // No remaining non-core add-on supplies an add-in file, so the current
                    // deployment is removed and result stays false.
                    deployerService.Remove();
                }

                return result;
            }
        }

        /// <summary>
        /// Either set may be null. The removal pass runs before the install pass, and that order
        /// matters when one add-on appears in both sets: its old files are deleted and its ID
        /// recorded, then its new files are written and its ID taken back off the list, so the
        /// rebuild steps include it. Returns true when any rebuild step or processed file type
        /// calls for a restart.
        /// </summary>
        public static bool AddOnProcessFiles(CalbeLorAdmin.DBSchema.AddOns.AddOn addonsRemoved, CalbeLorAdmin.DBSchema.AddOns.AddOn addonsInstalled, IAsyncTaskProgress progressIndicator = null)
        {
            // The opening brace here and the closing one in the final log line bracket the run in
            // the log.
            ResultLogger.Info(_logger, "{AddOnProcessFiles");

            bool restartRequired = false;

            // Distinct file types in first-seen order. Each type drives one rebuild step below,
            // however many add-ons shipped files of that type.
            List<CalbeLorAdmin.ManifestSchema.FileType> fileTypesProcessed = new List<CalbeLorAdmin.ManifestSchema.FileType>();
            // After both passes this holds the IDs that were removed and not reinstalled. The
            // menu, add-in and restore steps skip those IDs.
            List<int> addOnsProcessed = new List<int>();
            // Shared by both passes: the removal pass queues files another add-on might re-supply,
            // and the install pass queues files it found already present.
            var filesToRestore = new List<CalbeLorAdmin.ManifestSchema.File>();

            // Extensions( key= guide, Dictionary<int(version> )
            Dictionary<string, Dictionary<int, CalbeLorAdmin.DBEngine.SQL.Extensions.Extension>> extensionsAdded = new Dictionary<string, Dictionary<int, CalbeLorAdmin.DBEngine.SQL.Extensions.Extension>>();
            // Same shape as extensionsAdded: add-on guid string, then version, then the Extension
            // with its collected scripts.
            Dictionary<string, Dictionary<int, CalbeLorAdmin.DBEngine.SQL.Extensions.Extension>> extensionsRemoved = new Dictionary<string, Dictionary<int, CalbeLorAdmin.DBEngine.SQL.Extensions.Extension>>();

            if (addonsRemoved != null)
            {
                ResultLogger.Info(_logger, "AddOnProcessFiles, addonsRemoved.Count=" + addonsRemoved.tblAddOn.Count);

                foreach (CalbeLorAdmin.DBSchema.AddOns.AddOn.tblAddOnRow ar in addonsRemoved.tblAddOn)
                {
                    // Throws FormatException if the stored guid string is not a valid Guid. The
                    // parsed value drives path resolution and extension keys.
                    Guid addOnGuid = new Guid(ar.AddOnGuid);
                    int addOnId = ar.AddOnID;

                    // The Contains check keeps each ID in the list only once, which lets the
                    // single List.Remove in the install pass clear it completely.
                    if (!addOnsProcessed.Contains(addOnId))
                        addOnsProcessed.Add(addOnId);

                    ResultLogger.Info(_logger, "AddOnProcessFiles, removing " + ar.AddOnGuid + ", " + ar.AddOnTitle);

                    // A row without stored package bytes yields null and is skipped, but its ID
                    // stays recorded as processed.
                    using (CalbeLorAdmin.AddOnPackager.AddOnFile sdbx = GetAddOnsSDBXFile(ar))
                    {
                        if (sdbx?.Manifest.Files != null)
                        {
                            int fileIndex = sdbx.Manifest.Files.Count;

                            progressIndicator?.UpdateProgress(string.Format("Processing {0} files in {1} ...", fileIndex,
                                sdbx.Manifest.Name));

                            // Each Where keeps manifest order within its own list.
                            var excelDocuments = sdbx.Manifest.Files.Where(a => a.Type == CalbeLorAdmin.ManifestSchema.FileType.ExcelDocumentFile).ToList();
                            var otherFiles = sdbx.Manifest.Files.Where(a => a.Type != CalbeLorAdmin.ManifestSchema.FileType.ExcelDocumentFile).ToList();

                            // Excel documents are removed first and installed last
                            int processedFilesCount = 0;
                            // The running count is threaded through both calls so progress
                            // numbering spans the whole package. With 30 Excel documents and 40
                            // other files, the second call starts at 30 and messages fall at 10,
                            // 20, … 70.
                            processedFilesCount = ProcessingFilesRemove(sdbx, excelDocuments, processedFilesCount, addOnGuid, filesToRestore, extensionsRemoved, fileTypesProcessed, progressIndicator);
                            processedFilesCount = ProcessingFilesRemove(sdbx, otherFiles, processedFilesCount, addOnGuid, filesToRestore, extensionsRemoved, fileTypesProcessed, progressIndicator);
                        }
                    }
                }
            }
            if (addonsInstalled != null)
            {
                ResultLogger.Info(_logger, "AddOnProcessFiles, addonsInstalled.Count=" + addonsInstalled.tblAddOn.Count);

                foreach (CalbeLorAdmin.DBSchema.AddOns.AddOn.tblAddOnRow ar in addonsInstalled.tblAddOn)
                {
                    Guid addOnGuid = new Guid(ar.AddOnGuid);
                    int addOnId = ar.AddOnID;

                    // An ID present here was removed earlier in this run, so the add-on is being
                    // reinstalled and must count as present for the rebuild steps.
                    if (addOnsProcessed.Contains(addOnId)) // that means that it was removed.
                    {
                        addOnsProcessed.Remove(addOnId);
                    }

                    ResultLogger.Info(_logger, "AddOnProcessFiles, installing addon" + ar.AddOnGuid + ", " + ar.AddOnTitle);

                    // Rows without package bytes are skipped, but their IDs have already been
                    // taken off the processed list above.
                    using (CalbeLorAdmin.AddOnPackager.AddOnFile sdbx = GetAddOnsSDBXFile(ar))
                    {
                        if (sdbx?.Manifest.Files != null)
                        {
                            int fileIndex = sdbx.Manifest.Files.Count;

                            ResultLogger.Info(_logger, "AddOnProcessFiles, installing files " + fileIndex + ", " + ar.AddOnTitle);

                            progressIndicator?.UpdateProgress(string.Format("Processing {0} files in {1} ...", fileIndex,
                                sdbx.Manifest.Name));

                            var excelDocuments = sdbx.Manifest.Files.Where(a => a.Type == CalbeLorAdmin.ManifestSchema.FileType.ExcelDocumentFile).ToList();
                            var otherFiles = sdbx.Manifest.Files.Where(a => a.Type != CalbeLorAdmin.ManifestSchema.FileType.ExcelDocumentFile).ToList();

                            // Excel documents are removed first and installed last
                            int processedFilesCount = 0;
                            // Other files go first and Excel documents last, so the counter runs
                            // through the non-Excel files before the Excel ones.
                            processedFilesCount = ProcessingFilesAdd(sdbx, otherFiles, processedFilesCount, addOnGuid, filesToRestore, extensionsAdded, fileTypesProcessed, progressIndicator);
                            processedFilesCount = ProcessingFilesAdd(sdbx, excelDocuments, processedFilesCount, addOnGuid, filesToRestore, extensionsAdded, fileTypesProcessed, progressIndicator);
                        }
                    }
                }
            }

            // The rebuild steps run in the order types were first seen. The menu and add-in steps
            // read add-on rows back from the database, so their result depends on the stored rows,
            // not on which files were written above.
            foreach (CalbeLorAdmin.ManifestSchema.FileType type in fileTypesProcessed)
            {
                ResultLogger.Info(_logger, "AddOnProcessFiles, processing file type: " + type.ToString());

                switch (type)
                {
                    case CalbeLorAdmin.ManifestSchema.FileType.MenuSetupFile:
                        ResultLogger.Info(_logger, "AddOnProcessFiles, before PrepareMenuTemplate");
                        // Rebuilds the menu from every stored add-on except those removed in this
                        // run.
                        PrepareMenuTemplate(addOnsProcessed);
                        ResultLogger.Info(_logger, "AddOnProcessFiles, after PrepareMenuTemplate");
                        break;

                    case CalbeLorAdmin.ManifestSchema.FileType.AddInFile:
                        ResultLogger.Info(_logger, "AddOnProcessFiles, before PrepareAddInFile");
                        // A successful deploy of the merged add-in store is one of the triggers
                        // for a restart.
                        if (PrepareAddInFile(addOnsProcessed))
                        {
                            restartRequired = true;
                        }
                        ResultLogger.Info(_logger, "AddOnProcessFiles, after PrepareAddInFile");
                        break;

                    case CalbeLorAdmin.ManifestSchema.FileType.Extension:
                        ResultLogger.Info(_logger, "AddOnProcessFiles, before ProcessExtensionFile");
                        // Both extension maps are applied at once, with removals before additions
                        // inside the called method.
                        ProcessExtensionFile(extensionsAdded, extensionsRemoved);
                        ResultLogger.Info(_logger, "AddOnProcessFiles, after ProcessExtensionFile");
                        break;

                    case CalbeLorAdmin.ManifestSchema.FileType.SysDBFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.CompDBFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.ECommerceFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.BEQueryTemplateFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.Localisation:
                    case CalbeLorAdmin.ManifestSchema.FileType.BACFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.CommonLibraryFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.AddInEXEFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.SystemAccountingDescriptors:
                    case CalbeLorAdmin.ManifestSchema.FileType.BusinessRule:
                    case CalbeLorAdmin.ManifestSchema.FileType.ExcelDocumentFile:
                        // Any of these types appearing in either pass marks the run as needing a
                        // restart.
                        restartRequired = true;
                        break;

                    case CalbeLorAdmin.ManifestSchema.FileType.ReportFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.BusinessRuleInstallerFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.BusinessRuleAssemblyFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.BAOFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.EventSchedulerRegistrationFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.SummaryDashboard:
                    case CalbeLorAdmin.ManifestSchema.FileType.ViewDesignerLayout:
                    case CalbeLorAdmin.ManifestSchema.FileType.FormBuilderFile:
                    // These types, and any type not named in this switch such as
                    // JobRestrictionsFile, need no rebuild step.
                    default:
                        break;

                }
            }

            // The restore step runs only when something is pending, and it draws only on add-ons
            // that were not removed in this run.
            if (filesToRestore.Count > 0)
            {
                ResultLogger.Info(_logger, "AddOnProcessFiles, before RestoreFilesAfterDeinstallation");
                RestoreFilesAfterDeinstalation(addOnsProcessed, filesToRestore);
                ResultLogger.Info(_logger, "AddOnProcessFiles, after RestoreFilesAfterDeinstallation");
            }

            ResultLogger.Info(_logger, "AddOnProcessFiles, restartRequired=" + restartRequired + " }");

            return restartRequired;
        }

        /// <summary>
        /// Install pass over one list of a package's files. For each file it resolves the target
        /// path, advances the shared counter, may report progress, applies type-specific handling,
        /// and records the type. It then writes the file only if nothing exists at the path; an
        /// existing file is queued for the restore step instead of being overwritten. A null
        /// package or file list returns the counter unchanged.
        /// </summary>
        private static int ProcessingFilesAdd(CalbeLorAdmin.AddOnPackager.AddOnFile sdbx, IEnumerable<CalbeLorAdmin.ManifestSchema.File> fileList, int fileIndex, Guid guid, List<CalbeLorAdmin.ManifestSchema.File> filesToRestore, Dictionary<string, Dictionary<int, CalbeLorAdmin.DBEngine.SQL.Extensions.Extension>> extensionsAdded, ICollection<CalbeLorAdmin.ManifestSchema.FileType> fileTypesProcessed, IAsyncTaskProgress progressIndicator = null)
        {
            if ((sdbx == null) || (sdbx.Manifest.Files == null))
            {
                return fileIndex;
            }

            int totalFileIndex = sdbx.Manifest.Files.Count;
            // The threshold is compared with the whole manifest's file count, not with the length
            // of this sublist.
            bool updateProgress = totalFileIndex >= LongRunningProcessThreshold;

            foreach (CalbeLorAdmin.ManifestSchema.File ff in fileList)
            {
                // An empty path means the file has no disk location. It still counts toward
                // progress and its type is still recorded.
                String filePath = AddOnFilenames.GetFilePathByType(CalbeLorAdmin.AdminAPI.ServerConfigHelper.CyraliaSite, sdbx.Manifest.IsCyraliaCoreComponent, ff, guid);
                // The counter is advanced before the check, so the first message appears on the
                // tenth file, not the first.
                fileIndex++;

                if (progressIndicator != null)
                {
                    if (updateProgress && fileIndex % UpdateProgressEveryIncrement == 0)
                    {
                        progressIndicator.UpdateProgress(string.Format("Processing {0} of {1} ...", fileIndex, totalFileIndex));
                    }
                }

                switch (ff.Type)
                {
                    // Collects one SQL script entry under the add-on's guid and the script's
                    // version. Entries that are not DBScript get version 0 and no database name.
                    case CalbeLorAdmin.ManifestSchema.FileType.Extension:
                        {
                            int version = 0;
                            string company = null, database = null;
                            if (ff is CalbeLorAdmin.ManifestSchema.DBScript)
                            {
                                version = ((CalbeLorAdmin.ManifestSchema.DBScript)ff).Version;
                                if (!String.IsNullOrEmpty(((CalbeLorAdmin.ManifestSchema.DBScript)ff).Company))
                                {
                                    company = ((CalbeLorAdmin.ManifestSchema.DBScript)ff).Company;

                                    // Every company whose name matches case-insensitively and has
                                    // server parameters sets the database, so the last match in
                                    // the list wins.
                                    foreach (var c in CalbeLorAdmin.DBLayer.SAA.SAAAPI.GetCompanies())
                                    {
                                        if (string.Compare(c.CompanyName, company, StringComparison.InvariantCultureIgnoreCase) == 0 && !string.IsNullOrEmpty(c.DbServerParams))
                                        {
                                            // The database name is taken from the second
                                            // ';'-separated part: parameters "A;B;C" give "B".
                                            // Fewer than two parts leave the database null.
                                            string[] dbServerParams = c.DbServerParams.Split(';');
                                            if (dbServerParams.Length > 1)
                                                database = dbServerParams[1];
                                        }
                                    }
                                }
                            }

                            // add extension        
                            if (!extensionsAdded.ContainsKey(guid.ToString()))
                            {
                                extensionsAdded.Add(guid.ToString(), new Dictionary<int, CalbeLorAdmin.DBEngine.SQL.Extensions.Extension>());
                            }
                            // The first script for a given guid and version creates the Extension,
                            // named with the guid string. Later scripts are appended to it. Two
                            // version-2 scripts from add-on G give one Extension G v2 holding both
                            // scripts in manifest order.
                            if (!extensionsAdded[guid.ToString()].ContainsKey(version))
                            {
                                extensionsAdded[guid.ToString()].Add(version, new CalbeLorAdmin.DBEngine.SQL.Extensions.Extension());
                                extensionsAdded[guid.ToString()][version].ExtensionVersion = version;
                                extensionsAdded[guid.ToString()][version].Name = guid.ToString();
                            }
                            List<CalbeLorAdmin.DBEngine.SQL.Extensions.SQLScript> scripts = new List<CalbeLorAdmin.DBEngine.SQL.Extensions.SQLScript>();
                            // The array is copied into a list, extended, and written back, because
                            // SQLScripts is kept as an array.
                            if (extensionsAdded[guid.ToString()][version].SQLScripts != null && extensionsAdded[guid.ToString()][version].SQLScripts.Length > 0)
                            {
                                scripts.AddRange(extensionsAdded[guid.ToString()][version].SQLScripts);
                            }
                            CalbeLorAdmin.DBEngine.SQL.Extensions.SQLScript script = new CalbeLorAdmin.DBEngine.SQL.Extensions.SQLScript();
                            // Only the file-name part of the resolved path is kept, and
                            // Path.GetFileName returns null for a null path.
                            script.FileName = Path.GetFileName(filePath);
                            script.DbName = database;
                            scripts.Add(script);
                            extensionsAdded[guid.ToString()][version].SQLScripts = scripts.ToArray();
                        }
                        break;
                    case CalbeLorAdmin.ManifestSchema.FileType.BusinessRuleInstallerFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.BusinessRuleAssemblyFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.BACFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.BAOFile:
                        {
                            ResultLogger.Error(_logger, "AddOnProcessFiles, file type no longer supported: " + ff.Type.ToString());
                            // Throwing here ends the whole run. Files already written by this pass
                            // stay in place.
                            throw new NotSupportedException(string.Format("Files of type '{0}' are no longer supported", (ff.Type).ToString()));
                        }
                    case CalbeLorAdmin.ManifestSchema.FileType.CommonLibraryFile:
                        {
                            // Needs no special step here. The break only leaves the switch, and
                            // the file is still saved below like any other.
                            break;
                        }
                }

                // Add-in files from a core-component package are not recorded, so on their own
                // they do not trigger PrepareAddInFile.
                var isCoreAddInFile = sdbx.Manifest.IsCyraliaCoreComponent && ff.Type == CalbeLorAdmin.ManifestSchema.FileType.AddInFile;
                if (!isCoreAddInFile)
                {
                    if (!fileTypesProcessed.Contains(ff.Type))
                    {
                        fileTypesProcessed.Add(ff.Type);
                    }
                }

                if (!String.IsNullOrEmpty(filePath))
                {
                    // new Uri needs an absolute path. A relative path throws UriFormatException.
                    Uri filePathUri = new Uri(filePath);
                    // A file already at the path is left as is. Queuing it lets the restore step
                    // write the copy from the highest-ID remaining add-on that ships it.
                    if (Sage.IO.SageIOFactory.File.Exists(filePathUri))
                    {
                        // we need to restore file
                        AddToRestoreList(filesToRestore, ff.Path, ff.Type);
                    }
                    else
                    {
                        try
                        {
                            // save new file
                            SavePackageFile(sdbx, ff, filePath);
                        }
                        catch (Exception e)
                        {
                            // Added for logging crashes.
                            ResultLogger.UnhandledException(_logger, e);
                            throw;
                        }
                    }
                }
            }
            return fileIndex;
        }

        /// <summary>
        /// Removal pass over one list of a package's files. It mirrors the install pass for path,
        /// counter, progress and type recording. It collects extension scripts to drop, queues the
        /// listed types so another add-on can re-supply them, and deletes whatever sits at the
        /// path. An Excel delete failure is logged as a warning and the pass goes on; any other
        /// failure is logged and rethrown.
        /// </summary>
        private static int ProcessingFilesRemove(CalbeLorAdmin.AddOnPackager.AddOnFile sdbx, IEnumerable<CalbeLorAdmin.ManifestSchema.File> fileList, int fileIndex, Guid guid, List<CalbeLorAdmin.ManifestSchema.File> filesToRestore, IDictionary<string, Dictionary<int, CalbeLorAdmin.DBEngine.SQL.Extensions.Extension>> extensionsRemoved, ICollection<CalbeLorAdmin.ManifestSchema.FileType> fileTypesProcessed, IAsyncTaskProgress progressIndicator = null)
        {
            if ((sdbx == null) || (sdbx.Manifest.Files == null))
            {
                return fileIndex;
            }

            int totalFileIndex = sdbx.Manifest.Files.Count;
            bool updateProgress = totalFileIndex >= LongRunningProcessThreshold;

            foreach (CalbeLorAdmin.ManifestSchema.File ff in fileList)
            {
                var filePath = AddOnFilenames.GetFilePathByType(CalbeLorAdmin.AdminAPI.ServerConfigHelper.CyraliaSite, sdbx.Manifest.IsCyraliaCoreComponent, ff, guid);
                fileIndex++;

                if (progressIndicator != null)
                {
                    if (updateProgress && fileIndex % UpdateProgressEveryIncrement == 0)
                    {
                        progressIndicator.UpdateProgress(string.Format("Processing {0} of {1} ...", fileIndex, totalFileIndex));
                    }
                }

                switch (ff.Type)
                {
                    case CalbeLorAdmin.ManifestSchema.FileType.Extension:
                        {
                            // Only the version is needed because removal later matches extensions
                            // by name and version. No company or database lookup is done here.
                            int version = 0;
                            if (ff is CalbeLorAdmin.ManifestSchema.DBScript)
                            {
                                version = ((CalbeLorAdmin.ManifestSchema.DBScript)ff).Version;
                            }
                            // remove extension        
                            if (!extensionsRemoved.ContainsKey(guid.ToString()))
                            {
                                extensionsRemoved.Add(guid.ToString(), new Dictionary<int, CalbeLorAdmin.DBEngine.SQL.Extensions.Extension>());
                            }
                            if (!extensionsRemoved[guid.ToString()].ContainsKey(version))
                            {
                                extensionsRemoved[guid.ToString()].Add(version, new CalbeLorAdmin.DBEngine.SQL.Extensions.Extension());
                                extensionsRemoved[guid.ToString()][version].ExtensionVersion = version;
                                extensionsRemoved[guid.ToString()][version].Name = guid.ToString();
                            }
                            List<CalbeLorAdmin.DBEngine.SQL.Extensions.SQLScript> scripts = new List<CalbeLorAdmin.DBEngine.SQL.Extensions.SQLScript>();
                            if (extensionsRemoved[guid.ToString()][version].SQLScripts != null && extensionsRemoved[guid.ToString()][version].SQLScripts.Length > 0)
                            {
                                scripts.AddRange(extensionsRemoved[guid.ToString()][version].SQLScripts);
                            }
                            CalbeLorAdmin.DBEngine.SQL.Extensions.SQLScript script = new CalbeLorAdmin.DBEngine.SQL.Extensions.SQLScript();
                            script.FileName = Path.GetFileName(filePath);
                            scripts.Add(script);
                            extensionsRemoved[guid.ToString()][version].SQLScripts = scripts.ToArray();
                        }
                        break;
                    case CalbeLorAdmin.ManifestSchema.FileType.ReportFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.BusinessRuleInstallerFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.EventSchedulerRegistrationFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.SummaryDashboard:
                    case CalbeLorAdmin.ManifestSchema.FileType.BusinessRuleAssemblyFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.SysDBFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.CompDBFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.ECommerceFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.BEQueryTemplateFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.CommonLibraryFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.ViewDesignerLayout:
                    case CalbeLorAdmin.ManifestSchema.FileType.FormBuilderFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.JobRestrictionsFile:
                    case CalbeLorAdmin.ManifestSchema.FileType.ExcelDocumentFile:
                        // Types not listed here, such as AddInFile, MenuSetupFile, Localisation or
                        // AddInEXEFile, are not queued. Add-in and menu files are rebuilt from all
                        // remaining add-ons instead.
                        AddToRestoreList(filesToRestore, ff.Path, ff.Type);
                        break;
                }

                if (!fileTypesProcessed.Contains(ff.Type))
                {
                    // As in the install pass, a core-component package's add-in files do not add
                    // AddInFile to the processed types.
                    if (ff.Type != CalbeLorAdmin.ManifestSchema.FileType.AddInFile || !sdbx.Manifest.IsCyraliaCoreComponent)
                    {
                        fileTypesProcessed.Add(ff.Type);
                    }
                }

                // With no resolved path nothing is deleted, though the type and any restore entry
                // have already been recorded.
                if (!String.IsNullOrEmpty(filePath))
                {
                    // remove old file if exist
                    try
                    {
                        if (ff.Type != CalbeLorAdmin.ManifestSchema.FileType.ExcelDocumentFile)
                        {
                            Uri filePathUri = new Uri(filePath);
                            // The existence check keeps a file that is already gone from reaching
                            // Delete.
                            if (Sage.Accounting.Common.SageIOAccessFactory.File.Exists(filePathUri))
                            {
                                Sage.Accounting.Common.SageIOAccessFactory.File.Delete(filePathUri);
                            }
                        }
                        else
                        {
                            try
                            {
                                // Excel workbooks go through the document manager rather than a
                                // plain file delete.
                                Sage.Accounting.ExcelReporting.ExcelDocumentManager.DeleteExcelDocuments(new List<string>() { filePath }, true);
                            }
                            catch (Exception excelDocException)
                            {
                                // The failure is logged and swallowed, so one workbook that cannot
                                // be deleted does not stop the removal.
                                ResultLogger.WarnFormat(_logger, "Unable to delete excel workbook.", new object[] { excelDocException.Message });
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Added for logging crashes.
                        ResultLogger.UnhandledException(_logger, e);
                        // Any other delete failure is logged and rethrown, which stops the whole
                        // removal run.
                        throw;
                    }
                }
            }
            return fileIndex;
        }

        /// <summary>
        /// Updates the Extensions.xml list kept under the site's AddInSQLScripts folder. It reads
        /// the current entries, drops every entry whose name and version match a removed extension,
        /// appends each added extension not already present, and then writes the file back, or
        /// deletes it when no entries remain. Removals come first, so removing and adding G v1 in
        /// one run replaces the old G v1 entry with the new one and its scripts.
        /// </summary>
        private static void ProcessExtensionFile(Dictionary<string, Dictionary<int, CalbeLorAdmin.DBEngine.SQL.Extensions.Extension>> extensionsAdded, Dictionary<string, Dictionary<int, CalbeLorAdmin.DBEngine.SQL.Extensions.Extension>> extensionsRemoved)
        {
            try
            {
                // The only call here passes two dictionaries created in AddOnProcessFiles, so this
                // test holds every time.
                if (extensionsAdded != null || extensionsRemoved != null)
                {
                    CalbeLorAdmin.DBEngine.SQL.Extensions.Extensions extensionsTmp = new CalbeLorAdmin.DBEngine.SQL.Extensions.Extensions();
                    string extensionFile = Path.Combine(CalbeLorAdmin.AdminAPI.ServerConfigHelper.CyraliaSite, "AddInSQLScripts");
                    extensionFile = Path.Combine(extensionFile, "Extensions.xml");

                    // read already installed extensions
                    List<CalbeLorAdmin.DBEngine.SQL.Extensions.Extension> extensions = new List<CalbeLorAdmin.DBEngine.SQL.Extensions.Extension>();
                    Uri extensionFilePath = new Uri(extensionFile);
                    // When the file is absent, extensionsTmp stays the new empty object created
                    // above and the list starts empty.
                    if (Sage.IO.SageIOFactory.File.Exists(extensionFilePath))
                    {
                        extensionsTmp = CalbeLorAdmin.Util.SerializationHelper.Deserialize<CalbeLorAdmin.DBEngine.SQL.Extensions.Extensions>(CalbeLorAdmin.Util.SerializationHelper.ReadFromFile(extensionFile));
                        if (extensionsTmp != null && extensionsTmp.ExtensionsList != null && extensionsTmp.ExtensionsList.Length > 0)
                        {
                            extensions.AddRange(extensionsTmp.ExtensionsList);
                        }
                    }
                    // remove extensions for add ons being removed
                    if (extensionsRemoved != null && extensionsRemoved.Count > 0)
                    {
                        foreach (Dictionary<int, CalbeLorAdmin.DBEngine.SQL.Extensions.Extension> extensionDict in extensionsRemoved.Values)
                        {
                            if (extensionDict != null && extensionDict.Count > 0)
                            {
                                foreach (CalbeLorAdmin.DBEngine.SQL.Extensions.Extension extension in extensionDict.Values)
                                {
                                    // The loop runs backwards so RemoveAt does not skip entries,
                                    // and every matching entry is removed, duplicates included.
                                    for (int i = extensions.Count - 1; i >= 0; i--)
                                    {
                                        if (extensions[i].Name == extension.Name && extensions[i].ExtensionVersion == extension.ExtensionVersion)
                                        {
                                            extensions.RemoveAt(i);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // add extensions being added
                    if (extensionsAdded != null && extensionsAdded.Count > 0)
                    {
                        // An added extension whose name and version already exist is skipped, so
                        // the existing entry keeps its scripts unchanged.
                        foreach (Dictionary<int, CalbeLorAdmin.DBEngine.SQL.Extensions.Extension> extensionDict in extensionsAdded.Values)
                        {
                            if (extensionDict != null && extensionDict.Count > 0)
                            {
                                foreach (CalbeLorAdmin.DBEngine.SQL.Extensions.Extension extension in extensionDict.Values)
                                {
                                    bool found = false;
                                    foreach (CalbeLorAdmin.DBEngine.SQL.Extensions.Extension extensionExisting in extensions)
                                    {
                                        if (extensionExisting.ExtensionVersion == extension.ExtensionVersion && extensionExisting.Name == extension.Name)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                                    if (!found)
                                    {
                                        extensions.Add(extension);
                                    }
                                }
                            }
                        }
                    }

                    // The merged list replaces the whole array read from disk.
                    extensionsTmp.ExtensionsList = extensions.ToArray();
                    if (extensionsTmp.ExtensionsList != null && extensionsTmp.ExtensionsList.Length > 0)
                    {
                        // save extensions
                        CalbeLorAdmin.Util.SerializationHelper.SaveToFile(extensionFile, CalbeLorAdmin.Util.SerializationHelper.Serialize(extensionsTmp));
                    }
                    else
                    {
                        // With no entries left, the file is deleted rather than saved as an empty
                        // list.
                        Sage.IO.SageIOFactory.File.Delete(extensionFilePath);
                    }
                }
            }
            catch (Exception e)
            {
                // Added for logging crashes.
                ResultLogger.UnhandledException(_logger, e);
                throw;
            }
        }

        #endregion

        #region Package file saving

        /// <summary>
        /// Extracts one package file to a temp file, then either installs it as an Excel workbook
        /// or puts it at the target path through the IO factory. An empty name or a path with no
        /// directory part leaves nothing written. A missing target directory is created first.
        /// </summary>
        private static void SavePackageFile(CalbeLorAdmin.AddOnPackager.AddOnFile sdbx, CalbeLorAdmin.ManifestSchema.File file, string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return;

            var fileDirectory = Path.GetDirectoryName(fileName);
            // Path.GetDirectoryName returns null for a root path, and such a target is skipped.
            if (fileDirectory == null) return;

            var directoryUri = new Uri(fileDirectory);
            var fileUri = new Uri(fileName);

            if (!Sage.IO.SageIOFactory.Directory.Exists(directoryUri))
                Sage.IO.SageIOFactory.Directory.Create(directoryUri);

            var tempFile = Sage.Common.Utilities.TempFile.GetTempFileName();
            var tempUri = new Uri(tempFile);

            // The entry is copied out of the package into the temp file, which is closed before
            // being read back.
            using (var fs = new FileStream(tempFile, FileMode.Create, FileAccess.ReadWrite))
            {
                sdbx.CopyFileToStream(file.Path, Convert.ToString(file.Type), fs);
                fs.Close();

            }

            // The schema cache is cleared first, then the workbook is installed once without a
            // company and once for each company number returned.
            if (file.Type == CalbeLorAdmin.ManifestSchema.FileType.ExcelDocumentFile)
            {
                try
                {
                    Sage.Accounting.ExcelReporting.ExcelDocumentManager.ClearSchemaCache();
                    Sage.Accounting.ExcelReporting.ExcelDocumentManager.InstallExcelDocument(tempFile, fileName);

                    foreach (var company in CalbeLorAdmin.DBLayer.SAA.SAAAPI.GetCompanies())
                    {
                        Sage.Accounting.ExcelReporting.ExcelDocumentManager.InstallExcelDocument(tempFile, fileName, company.CompanyNo);
                    }
                }
                catch (Exception)
                {
                    // The workbook name is logged before rethrowing, so the failing file can be
                    // identified.
                    ResultLogger.ErrorFormat(_logger, "Error installing Excel workbook {0} via ExcelDocumentManager.", new object[] { fileName });
                    throw;
                }
            }
            else
            {
                // Move temporary file to configured location(s)
                var fileInfo = new Sage.IO.SageIOFileInfo { Uri = fileUri };
                // Files other than Excel workbooks are placed through the IO factory's Put, from
                // the temp file to the target Uri.
                Sage.IO.SageIOFactory.File.Put(tempUri, fileInfo);
            }

            // Remove temporary file
            File.Delete(tempFile);
        }

        #endregion
    }
}
