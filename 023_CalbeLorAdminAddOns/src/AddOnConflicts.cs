/*
 * Checks whether installing, updating or removing an add-on would clash with the add-ons recorded
 * in the database, and returns each clash found as rows in typed tables merged into one DataSet.
 * CheckConflicts loads the stored add-on list and decodes each manifest. It sets aside the
 * manifest being removed or replaced and passes the rest, keyed by add-on ID, to separate checks
 * for application requirements, dependents of the removed add-on, file paths, features and
 * targets, and information management data sources and models. For an update, SimplifyManifests
 * first strips the files and feature targets that both versions share, editing both manifests in
 * place, so only the differences are checked. PrepareRequiredVersion and CompareRequiredVersion
 * normalise and compare version strings, allowing one trailing ".*" wildcard.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Data.Common;

using Sage.Common.Logging;

using Microsoft.Practices.EnterpriseLibrary.Data;

using CalbeLorAdmin.ManifestSchema;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.AddOns;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.AdminAPI;
using CalbeLorAdmin.AddOnPackager;
using CalbeLorAdmin.Util;

namespace CalbeLorAdmin.AddOns
{
    /// <summary>
    /// Holds only static members. Each check builds its own typed DataSet, and CheckConflicts
    /// merges them into the single result.
    /// </summary>
    public sealed class AddOnConflicts
    {
        /// <summary>
        /// Written to the Allowed column of every conflict row this class creates, so none of the
        /// conflicts reported here is marked as allowed.
        /// </summary>
        private const short ADDON_CONFLICT_NOT_ALLOW = 0;
        /// <summary>
        /// SET_IN_CORE and NOT_SET_IN_CORE fill the Core column of feature and target conflict
        /// rows. Which one is used comes from either the manifest's core-component flag or the
        /// database row's feature source ID.
        /// </summary>
        private const int SET_IN_CORE = 1;
        private const int NOT_SET_IN_CORE = 0;
        /// <summary>
        /// Compared with FeatureFeatureSourceID of a stored feature or target row to decide whether
        /// that entry counts as core.
        /// </summary>
        private const int CORE_FEATURE_SOURCE_ID = 1;
        /// <summary>
        /// Appended to a computed file path to look on disk for a backup copy of a core file before
        /// an add-on's file is removed.
        /// </summary>
        private const string SETUP_EXTENSION = ".core";
        /// <summary>
        /// Title put on file conflict rows that are not attributed to another add-on.
        /// </summary>
        private const string MMS_STANDARD_PRODUCT_NAME = "Sage 200";
        /// <summary>
        /// Version parsing constants: a single trailing "*" wildcard, the "." separator in both
        /// string and char form, and the value IndexOf returns when the wildcard is absent.
        /// </summary>
        private const string VERSION_ANY_TEXT = "*";
        private const string VERSION_PART_SEPARATOR_TEXT = ".";
        private const char VERSION_PART_SEPARATOR_CHAR = '.';
        private const int NOT_FOUND_IN_STRING = -1;

        /// <summary>
        /// The private constructor stops instances from being created, since everything is reached
        /// through the static CheckConflicts overloads.
        /// </summary>
        private AddOnConflicts()
        {
        }

        /// <summary>
        /// Used only by CompareRequiredVersion, to record why a version string was rejected.
        /// </summary>
        static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();

        /// <summary>
        /// Passes null for both the database and the transaction, so the add-on list is read
        /// through whatever default DBLayer.AddOns.AddOnGetList uses for nulls.
        /// </summary>
        public static DataSet CheckConflicts(int addOnRemovedID, Manifest manifestInstalled)
        {
            return CheckConflicts(null, null, addOnRemovedID, manifestInstalled);
        }

        /// <summary>
        /// addOnRemovedID names a stored add-on being removed, and manifestInstalled is the
        /// manifest of an add-on being installed or updated; either may be unused. The returned
        /// DataSet holds the tables of every check that found something, and stays empty when
        /// nothing clashes.
        /// </summary>
        public static DataSet CheckConflicts(Database db, DbTransaction tran, int addOnRemovedID, Manifest manifestInstalled)
        {
            DataSet ret = new DataSet();
            Manifest manifestRemoved = null;
            // The flags are passed through unchanged. The rows returned are the other add-ons that
            // every check compares against.
            AddOn ids = DBLayer.AddOns.AddOnGetList(db, tran, false, true, true);
            // Stored manifests of all add-ons other than the one being removed or replaced, keyed
            // by add-on ID, so no check compares an add-on with itself.
            Dictionary<int, Manifest> manifests = new Dictionary<int, Manifest>();

            for (int i = ids.tblAddOn.Rows.Count - 1; i >= 0; i--)
            {
                AddOn.tblAddOnRow aRow = (AddOn.tblAddOnRow)ids.tblAddOn.Rows[i];
                Manifest m = AddOnTools.GetManifestFromBinary(aRow.AddOnManifest);

                // A row matching the removal ID becomes manifestRemoved. On an update, the stored
                // row whose Guid equals the new manifest's Guid is the old version, and it also
                // becomes manifestRemoved, so the old and new versions can be compared.
                if (aRow.AddOnID == addOnRemovedID)
                {
                    manifestRemoved = m;
                }
                else if (manifestInstalled != null && aRow.AddOnGuid == manifestInstalled.Guid)
                {
                    manifestRemoved = m;
                }
                else
                {
                    // Dictionary.Add throws ArgumentException if the list holds the same AddOnID
                    // twice.
                    manifests.Add(aRow.AddOnID, m);
                }
            }

            // Must run before the checks. It removes shared files and targets from both manifests
            // in place, so the checks below only see what differs between the old and new
            // versions.
            SimplifyManifests(manifestRemoved, manifestInstalled);

            // Checks the incoming manifest's required applications against the platform version
            // and the stored add-ons. With no incoming manifest it returns an empty table set.
            RequirementConflicts rc = CheckRequirementConflicts(manifests, manifestInstalled);
            if (rc != null)
                ret.Merge(rc);

            // The dependents check is skipped only when the removed and installed manifests share
            // a Guid. In that case the add-on stays present after an update, so add-ons that
            // require it are not reported.
            if (manifestInstalled == null || manifestRemoved == null || manifestRemoved.Guid != manifestInstalled.Guid)
            {
                rc = CheckUninstReqConflicts(manifests, manifestRemoved);
                if (rc != null)
                    ret.Merge(rc);
            }

            // The file, feature and IM checks always run. Each one returns empty tables for a null
            // manifest, so install-only and remove-only calls both pass through safely.
            FileNameConflicts fnc = CheckFileNameConflicts(manifests, manifestRemoved, manifestInstalled);
            if (fnc != null)
                ret.Merge(fnc);

            FeatureConflicts fc = CheckFeatureConflicts(manifests, manifestRemoved, manifestInstalled);
            if (fc != null)
                ret.Merge(fc);

            IMConflicts imc = CheckIMConflicts(manifestInstalled);
            if (imc != null)
                ret.Merge(imc);

            return ret;
        }

        /// <summary>
        /// Does nothing unless both manifests are present, which means only for an update or
        /// replace. It edits both Manifest objects in place.
        /// </summary>
        private static void SimplifyManifests(Manifest manifestRemoved, Manifest manifestInstalled)
        {
            if (manifestInstalled != null && manifestRemoved != null)
            {
                // Remove from manifest of uninstalled Add-On files that exist in manifest of installed/updated Add-On
                if (manifestRemoved.Files != null && manifestInstalled.Files != null)
                {
                    // Files are paired one-to-one with File.Equal, and each matched pair is
                    // removed from both lists. Example: removed {A, B} and installed {B, C} leave
                    // removed {A} and installed {C}. Counting both indexes down keeps the
                    // remaining indexes valid after RemoveAt.
                    for (int i = manifestRemoved.Files.Count - 1; i >= 0; i--)
                    {
                        File fileRemoved = manifestRemoved.Files[i];
                        for (int j = manifestInstalled.Files.Count - 1; j >= 0; j--)
                        {
                            File fileInstalled = manifestInstalled.Files[j];
                            if (fileRemoved.Equal(fileInstalled))
                            {
                                manifestInstalled.Files.RemoveAt(j);
                                manifestRemoved.Files.RemoveAt(i);
                                // The break stops one removed file from consuming more than one
                                // installed file.
                                break;
                            }
                        }
                    }
                }

                // Remove from manifest of uninstalled Add-On requirements to features, bacause this Add-On already exists
                if (manifestRemoved.RequiresFeatures != null)
                {
                    // Only the installed manifest's RequiresFeatures are checked later, so the old
                    // version's requirements are dropped before any check sees them.
                    manifestRemoved.RequiresFeatures = null;
                }

                // Remove from manifest of uninstalled Add-On feature targets that exist in manifest of installed/updated Add-On
                if (manifestRemoved.DefinesFeatures != null && manifestInstalled.DefinesFeatures != null)
                {
                    for (int removedFeatureIndex = manifestRemoved.DefinesFeatures.Count - 1; removedFeatureIndex >= 0; removedFeatureIndex--)
                    {
                        ManifestSchema.Feature removedFeature = manifestRemoved.DefinesFeatures[removedFeatureIndex];
                        for (int installedFeatureIndex = manifestInstalled.DefinesFeatures.Count - 1; installedFeatureIndex >= 0; installedFeatureIndex--)
                        {
                            ManifestSchema.Feature installedFeature = manifestInstalled.DefinesFeatures[installedFeatureIndex];
                            // Features are paired by Guid. When either side has a null Targets
                            // list, nothing is removed for that pair.
                            if (removedFeature.Guid == installedFeature.Guid
                                && installedFeature.Targets != null && removedFeature.Targets != null)
                            {
                                for (int removedTargetIndex = removedFeature.Targets.Count - 1; removedTargetIndex >= 0; removedTargetIndex--)
                                {
                                    ManifestSchema.Target removedTarget = removedFeature.Targets[removedTargetIndex];
                                    for (int installedTargetIndex = installedFeature.Targets.Count - 1; installedTargetIndex >= 0; installedTargetIndex--)
                                    {
                                        ManifestSchema.Target installedTarget = installedFeature.Targets[installedTargetIndex];
                                        // Targets are paired by Guid alone, so name or action
                                        // differences between matched targets are not compared
                                        // here.
                                        if (removedTarget.Guid == installedTarget.Guid)
                                        {
                                            removedFeature.Targets.RemoveAt(removedTargetIndex);
                                            installedFeature.Targets.RemoveAt(installedTargetIndex);
                                            break;
                                        }
                                    }
                                }
                                // Only a feature with no differing targets left on either side is
                                // dropped from both manifests; a feature with any leftover target
                                // is kept, so its other data is still checked. removedFeatureIndex
                                // stays valid after its entry is removed because the outer loop
                                // only counts down from there.
                                if (removedFeature.Targets.Count == 0 && installedFeature.Targets.Count == 0)
                                {
                                    manifestInstalled.DefinesFeatures.RemoveAt(installedFeatureIndex);
                                    manifestRemoved.DefinesFeatures.RemoveAt(removedFeatureIndex);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Here m is the incoming manifest. Each entry in RequiresApplications is checked either
        /// against the running product version, when its type is Platform, or against the stored
        /// add-on with the same Guid. A Requires row is added for each unmet requirement.
        /// </summary>
        private static RequirementConflicts CheckRequirementConflicts(Dictionary<int, Manifest> manifests, Manifest m)
        {
            RequirementConflicts conflicts = new RequirementConflicts();
            // The product version comes from this assembly, and BuildCustomerFacingVersion turns
            // it into the string compared with platform requirements.
            Version proVersion = ProductVersionHelper.GetProductVersion(typeof(AddOnConflicts).Assembly);
            string proVersionNoRevision = ProductVersionHelper.BuildCustomerFacingVersion(proVersion, false);

            if (m != null && m.RequiresApplications != null)
            {
                // Declared outside the loop, so once any Platform dependency matches, later
                // Platform dependencies are not checked at all.
                bool match = false;

                foreach (Dependency ap in m.RequiresApplications)
                {
                    if (ap.Type == DependencyType.Platform)
                    {
                        if (!match && ap.Versions != null)
                        {
                            foreach (string v in ap.Versions)
                            {
                                // Stops at the first acceptable version. Example: a required "3.*"
                                // against a product version "3.1.2" matches, because "3." is a
                                // prefix.
                                match = CompareRequiredVersion(v, proVersionNoRevision, true);
                                if (match)
                                {
                                    break;
                                }
                            }
                            if (!match)
                            {
                                // Normalises the listed versions inside the manifest's own list,
                                // such as "03.*" becoming "3.*". The joined text in the row
                                // therefore shows clean versions, and the caller's manifest keeps
                                // the changed values.
                                for (int j = 0; j < ap.Versions.Count; j++)
                                {
                                    ap.Versions[j] = PrepareRequiredVersion(ap.Versions[j], true);
                                }

                                // Platform rows set only the version columns, since no stored
                                // add-on is involved.
                                RequirementConflicts.RequiresRow dr = conflicts.Requires.NewRequiresRow();
                                dr.ReqConflictVersionFound = PrepareRequiredVersion(proVersionNoRevision, true);
                                dr.ReqConflictVersions = string.Join("; ", ap.Versions.ToArray());
                                conflicts.Requires.AddRequiresRow(dr);
                            }
                        }
                    }
                    else
                    {
                        // Only installed add-ons with the required Guid are examined. A required
                        // add-on that is not installed at all produces no row here.
                        foreach (int id in manifests.Keys)
                        {
                            Manifest installedManifest = manifests[id];
                            if (installedManifest.Guid == ap.Guid)
                            {
                                bool versionMatched = false;
                                // With a null Versions list nothing can match, so a stored add-on
                                // with the right Guid is still reported as a conflict.
                                if (ap.Versions != null)
                                {
                                    foreach (string requiredVersion in ap.Versions)
                                    {
                                        if (CompareRequiredVersion(requiredVersion, installedManifest.Version, true))
                                        {
                                            versionMatched = true;
                                            break;
                                        }
                                    }
                                }

                                if (!versionMatched)
                                {
                                    RequirementConflicts.RequiresRow requiresRow = conflicts.Requires.NewRequiresRow();
                                    requiresRow.ReqConflictVersionFound = PrepareRequiredVersion(installedManifest.Version, true);
                                    requiresRow.ReqConflictAddOnGuid = installedManifest.Guid;
                                    requiresRow.ReqConflictAddOnTitle = installedManifest.Name;
                                    requiresRow.ReqConflictConflictedWith = id;
                                    requiresRow.ReqConflictVersions = ap.Versions != null ? string.Join("; ", ap.Versions.ToArray()) : string.Empty;
                                    conflicts.Requires.AddRequiresRow(requiresRow);
                                }
                            }
                        }
                    }
                }
            }
            return conflicts;
        }

        /// <summary>
        /// Here m is the manifest being removed. Every other stored add-on with a non-Platform
        /// dependency on m's Guid gets a not-allowed Requires row naming that dependent add-on.
        /// </summary>
        private static RequirementConflicts CheckUninstReqConflicts(Dictionary<int, Manifest> manifests, Manifest m)
        {
            RequirementConflicts conflicts = new RequirementConflicts();

            if (m != null)
            {
                foreach (int id in manifests.Keys)
                {
                    Manifest dependentManifest = manifests[id];
                    // Stored manifests without a RequiresApplications list depend on nothing and
                    // are skipped.
                    if (dependentManifest.RequiresApplications == null)
                        continue;
                    foreach (Dependency ap in dependentManifest.RequiresApplications)
                    {
                        if (ap.Type != DependencyType.Platform)
                        {
                            if (ap.Guid == m.Guid)
                            {
                                RequirementConflicts.RequiresRow requiresRow = conflicts.Requires.NewRequiresRow();
                                requiresRow.ReqConflictAddOnGuid = dependentManifest.Guid;
                                requiresRow.ReqConflictAddOnTitle = dependentManifest.Name;
                                requiresRow.ReqConflictAllowed = ADDON_CONFLICT_NOT_ALLOW;
                                requiresRow.ReqConflictConflictedWith = id;
                                // Both version columns hold the dependent's required version list.
                                // Nothing is looked up for the version actually found.
                                requiresRow.ReqConflictVersionFound = ap.Versions != null ? string.Join("; ", ap.Versions.ToArray()) : string.Empty;
                                requiresRow.ReqConflictVersions = ap.Versions != null ? string.Join("; ", ap.Versions.ToArray()) : string.Empty;
                                conflicts.Requires.AddRequiresRow(requiresRow);
                            }
                        }
                    }
                }
            }

            return conflicts;
        }

        /// <summary>
        /// Builds file conflicts in two passes: files the removed add-on would take away, then
        /// files the incoming add-on would write. Paths come from AddOnFilenames.GetFilePathByType
        /// using the site, the manifest's core flag, the file entry and the manifest Guid. After
        /// SimplifyManifests, files the old and new versions share are no longer in either list.
        /// </summary>
        private static FileNameConflicts CheckFileNameConflicts(Dictionary<int, Manifest> manifests, Manifest manifestRemoved, Manifest manifestInstalled)
        {
            FileNameConflicts fnc = new FileNameConflicts();

            // Checking removal of Add-On: Files referenced by other Add-Ons
            if (manifestRemoved != null && manifestRemoved.Files != null)
            {
                foreach (File sourceFile in manifestRemoved.Files)
                {
                    // new Guid throws FormatException when the manifest's Guid string is not a
                    // valid GUID.
                    string sFileName = AddOnFilenames.GetFilePathByType(ServerConfigHelper.CyraliaSite, manifestRemoved.IsCyraliaCoreComponent, sourceFile, new Guid(manifestRemoved.Guid));

                    bool fileFoundInOtherAddons = false;
                    // Only the first other add-on listing the same file is reported, because the
                    // break after the row leaves the search.
                    foreach (int id in manifests.Keys)
                    {
                        Manifest m = manifests[id];

                        if (m.Files != null)
                        {
                            foreach (File f in m.Files)
                            {
                                if (sourceFile.Equal(f))
                                {
                                    fileFoundInOtherAddons = true;
                                    break;
                                }
                            }
                        }

                        if (fileFoundInOtherAddons)
                        {
                            FileNameConflicts.ConflictsRow dr = fnc.Conflicts.NewConflictsRow();
                            dr.FileName = sFileName;
                            dr.AddOnGuid = m.Guid;
                            dr.AddOnId = id;
                            dr.AddOnTitle = m.Name;
                            dr.Allowed = ADDON_CONFLICT_NOT_ALLOW;
                            dr.ConflictName = txtRes.FC_RESTOREFILENAMEADDON;
                            fnc.Conflicts.AddConflictsRow(dr);
                            break;
                        }
                    }
                    if (!fileFoundInOtherAddons)
                    {
                        // check if there is a backup copy of the core file. We don't want to lose that!
                        if (System.IO.File.Exists(sFileName + SETUP_EXTENSION))
                        {
                            FileNameConflicts.ConflictsRow drc = fnc.Conflicts.NewConflictsRow();
                            drc.FileName = sFileName;
                            drc.Allowed = ADDON_CONFLICT_NOT_ALLOW;
                            drc.AddOnTitle = MMS_STANDARD_PRODUCT_NAME;
                            drc.ConflictName = txtRes.FC_RESTOREFILENAMECORE;
                            fnc.Conflicts.AddConflictsRow(drc);
                        }
                    }
                }
            }

            // Checking install/update of Add-On: Conflicting file paths with core or other Add-Ons
            if (manifestInstalled != null && manifestInstalled.Files != null)
            {
                foreach (File f in manifestInstalled.Files)
                {
                    // Two outcomes follow. A file already on disk is always reported, while a file
                    // missing from disk is reported only if another add-on claims it.
                    string filepath = AddOnFilenames.GetFilePathByType(ServerConfigHelper.CyraliaSite, manifestInstalled.IsCyraliaCoreComponent, f, new Guid(manifestInstalled.Guid));

                    if (System.IO.File.Exists(filepath))
                    {
                        FileNameConflicts.ConflictsRow dr = fnc.Conflicts.NewConflictsRow();
                        dr.FileName = filepath;
                        // Defaults to a clash with the core product. The search below replaces the
                        // title, Guid, ID and conflict name when another add-on's manifest lists
                        // the same file.
                        dr.AddOnTitle = MMS_STANDARD_PRODUCT_NAME;
                        dr.Allowed = ADDON_CONFLICT_NOT_ALLOW;
                        dr.ConflictName = txtRes.FC_FILEEXISTS;

                        // search for conflict in core and in every add-on manifest
                        bool fileFound = false;
                        foreach (int id in manifests.Keys)
                        {
                            Manifest m = manifests[id];
                            if (m.Files != null)
                            {
                                foreach (File addonfile in m.Files)
                                {
                                    if (f.Equal(addonfile))
                                    {
                                        dr.AddOnGuid = m.Guid;
                                        dr.AddOnId = id;
                                        dr.AddOnTitle = m.Name;
                                        dr.ConflictName = txtRes.FC_FILEEXISTADDON;
                                        fileFound = true;
                                        break;
                                    }
                                }

                                if (fileFound)
                                {
                                    break;
                                }
                            }
                        }

                        fnc.Conflicts.AddConflictsRow(dr);
                    }
                    else
                    {
                        bool fileFound = false;
                        // Holds the claiming add-on's ID. It is read only when fileFound is true,
                        // so the initial 0 is never used as a key.
                        int manifestID = 0;
                        foreach (int id in manifests.Keys)
                        {
                            Manifest m = manifests[id];
                            if (m.Files != null)
                            {
                                foreach (File addonfile in m.Files)
                                {
                                    if (f.Equal(addonfile))
                                    {
                                        //this indicates that that a file has been removed by user interference.
                                        fileFound = true;
                                        manifestID = id;
                                        break;
                                    }
                                }

                                if (fileFound)
                                {
                                    break;
                                }
                            }
                        }

                        if (fileFound)
                        {
                            // Only dotNet, Executable and Generic files produce a row here. Other
                            // file types that are missing from disk but claimed elsewhere are not
                            // reported.
                            switch (f.Type)
                            {
                                case FileType.dotNet:
                                case FileType.Executable:
                                case FileType.Generic:
                                    {
                                        FileNameConflicts.ConflictsRow dr = fnc.Conflicts.NewConflictsRow();
                                        // Uses the manifest's own relative Path rather than the
                                        // computed full path used in the other rows.
                                        dr.FileName = f.Path;
                                        dr.Allowed = ADDON_CONFLICT_NOT_ALLOW;
                                        dr.AddOnGuid = manifests[manifestID].Guid;
                                        dr.AddOnId = manifestID;
                                        dr.AddOnTitle = manifests[manifestID].Name;
                                        dr.ConflictName = txtRes.FC_FILEEXISTADDON;
                                        fnc.Conflicts.AddConflictsRow(dr);
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            return fnc;
        }

        /// <summary>
        /// Returns the ID of the first add-on in the dictionary that defines a feature with this
        /// Guid, when find_feature is true, or that has a target with this Guid under any of its
        /// features. It returns -1 otherwise. Callers test for a result above 0, so an add-on ID of
        /// 0 would be treated as not found.
        /// </summary>
        private static int FindAddon(Dictionary<int, Manifest> manifests, string guid, bool find_feature)
        {
            foreach (int id in manifests.Keys)
            {
                Manifest m = manifests[id];
                if (m.DefinesFeatures != null)
                {
                    foreach (Feature f in m.DefinesFeatures)
                    {
                        if (find_feature)
                        {
                            if (f.Guid == guid)
                            {
                                return id;
                            }
                        }
                        else if (f.Targets != null)
                        {
                            foreach (Target t in f.Targets)
                            {
                                if (t.Guid == guid)
                                {
                                    return id;
                                }
                            }
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Runs one mode over a list of features and their targets, adding rows to fc. Each feature
        /// and target is looked up by Guid in the stored lists, and FindAddon runs only when the
        /// stored row exists. Defines mode is used for the removed manifest, Found for the incoming
        /// manifest's defined features, and Requires for its required features.
        /// </summary>
        private static void CheckFeatureConflicts(FeatureConflicts fc, CalbeLorAdmin.DBSchema.Others.FeatureList
            featureList, CalbeLorAdmin.DBSchema.Others.TargetList targetList,
            Dictionary<int, Manifest> manifests, List<Feature> features, DBLayer.AddOns.FeatureSource operation, bool IsCyraliaCoreComponent)
        {
            if (features != null)
            {
                foreach (Feature f in features)
                {
                    int fManifestId = -1;
                    bool fFoundInDB = false;
                    CalbeLorAdmin.DBSchema.Others.FeatureList.tblFeatureRow lRow = featureList.GetRowByGuid(f.Guid);
                    if (lRow != null)
                    {
                        fManifestId = FindAddon(manifests, f.Guid, true);
                        fFoundInDB = true;
                    }

                    switch (operation)
                    {
                        case DBLayer.AddOns.FeatureSource.Defines:
                            // Defines mode reports a feature that is stored in the database and
                            // also defined by another add-on. In that case Core follows the
                            // removed manifest's flag.
                            if (fFoundInDB
                                && fManifestId > 0)
                            {
                                Manifest m = manifests[fManifestId];
                                FeatureConflicts.DefinesFeaturesRow dr = fc.DefinesFeatures.NewDefinesFeaturesRow();
                                dr.FeatureGuid = f.Guid;
                                dr.FeatureName = f.Name;
                                dr.ConflictName = txtRes.FC_FEATUREEXISTSINOTHERADDON + ": " + m.Name;
                                dr.Core = IsCyraliaCoreComponent ? SET_IN_CORE : NOT_SET_IN_CORE;
                                dr.AddOnGuid = m.Guid;
                                dr.AddOnId = fManifestId;
                                dr.AddOnTitle = m.Name;
                                dr.AddOnVersion = m.Version;
                                fc.DefinesFeatures.AddDefinesFeaturesRow(dr);
                            }
                            break;
                        case DBLayer.AddOns.FeatureSource.Found:
                            // Found mode reports a stored feature whose stored name differs from
                            // the manifest's name. Because the fFoundInDB guard comes first, lRow
                            // is never dereferenced when it is null.
                            if (fFoundInDB
                                && f.Name != lRow.FeatureName
                                )
                            {
                                FeatureConflicts.DefinesFeaturesRow dr = fc.DefinesFeatures.NewDefinesFeaturesRow();
                                dr.FeatureGuid = f.Guid;
                                dr.FeatureName = f.Name;
                                dr.ConflictName = txtRes.FC_FEATUREEXISTSNAME;
                                // Here Core follows the stored row's feature source, not the
                                // manifest. Add-on columns are filled only if another add-on also
                                // defines the feature.
                                dr.Core = lRow.FeatureFeatureSourceID == CORE_FEATURE_SOURCE_ID
                                    ? SET_IN_CORE : NOT_SET_IN_CORE;
                                if (fManifestId > 0)
                                {
                                    Manifest m = manifests[fManifestId];
                                    dr.AddOnGuid = m.Guid;
                                    dr.AddOnId = fManifestId;
                                    dr.AddOnTitle = m.Name;
                                    dr.AddOnVersion = m.Version;
                                }
                                fc.DefinesFeatures.AddDefinesFeaturesRow(dr);
                            }
                            break;
                        case DBLayer.AddOns.FeatureSource.Requires:
                            // Requires mode reports only features missing from the stored list.
                            // Features that exist never produce a row in this mode.
                            if (!fFoundInDB)
                            {
                                FeatureConflicts.RequiresFeaturesRow dr = fc.RequiresFeatures.NewRequiresFeaturesRow();
                                dr.FeatureGuid = f.Guid;
                                dr.FeatureName = f.Name;
                                dr.ConflictName = txtRes.FC_FEATURENONEXISTS;
                                dr.Core = IsCyraliaCoreComponent ? SET_IN_CORE : NOT_SET_IN_CORE;
                                fc.RequiresFeatures.AddRequiresFeaturesRow(dr);
                            }
                            break;
                    }

                    // Checking targets
                    if (f.Targets != null && f.Targets.Count > 0)
                    {
                        foreach (Target t in f.Targets)
                        {
                            int tManifestId = -1;
                            bool tFoundInDB = false;
                            CalbeLorAdmin.DBSchema.Others.TargetList.tblFeatureTargetRow tRow =
                                targetList.GetRowByGuid(t.Guid);
                            if (tRow != null)
                            {
                                tManifestId = FindAddon(manifests, t.Guid, false);
                                tFoundInDB = true;
                            }

                            switch (operation)
                            {
                                case DBLayer.AddOns.FeatureSource.Defines:
                                    if (tFoundInDB
                                        && tManifestId > 0)
                                    {
                                        Manifest m = manifests[tManifestId];
                                        FeatureConflicts.DefinesTargetsRow drNew = fc.DefinesTargets.NewDefinesTargetsRow();
                                        drNew.TargetGuid = t.Guid;
                                        drNew.TargetName = t.Name;
                                        drNew.Core = IsCyraliaCoreComponent ? SET_IN_CORE : NOT_SET_IN_CORE;
                                        drNew.AddOnGuid = m.Guid;
                                        drNew.AddOnId = tManifestId;
                                        drNew.AddOnTitle = m.Name;
                                        drNew.AddOnVersion = m.Version;
                                        drNew.ConflictName = txtRes.FC_TARGETEXISTSINOTHERADDON + ": " + m.Name;
                                        fc.DefinesTargets.AddDefinesTargetsRow(drNew);
                                    }
                                    break;
                                case DBLayer.AddOns.FeatureSource.Found:
                                    if (tFoundInDB)
                                    {
                                        FeatureConflicts.DefinesTargetsRow drFound = fc.DefinesTargets.NewDefinesTargetsRow();
                                        drFound.TargetGuid = t.Guid;
                                        drFound.TargetName = t.Name;
                                        drFound.Core = tRow.FeatureFeatureSourceID == CORE_FEATURE_SOURCE_ID
                                            ? SET_IN_CORE : NOT_SET_IN_CORE;

                                        // In Found mode a stored target is reported only when its
                                        // name or action differs from the manifest. A target that
                                        // matches exactly is built but never added.
                                        if (tRow.FeatureTargetName != t.Name
                                            || tRow.FeatureTargetAction != t.Action
                                            )
                                        {
                                            drFound.ConflictName = txtRes.FC_TARGETPARAMETERSDIFFER;
                                            if (tManifestId > 0)
                                            {
                                                Manifest m = manifests[tManifestId];
                                                drFound.AddOnGuid = m.Guid;
                                                drFound.AddOnId = tManifestId;
                                                drFound.AddOnTitle = m.Name;
                                                drFound.AddOnVersion = m.Version;
                                            }
                                            fc.DefinesTargets.AddDefinesTargetsRow(drFound);
                                        }
                                    }
                                    break;
                                case DBLayer.AddOns.FeatureSource.Requires:
                                    if (!tFoundInDB)
                                    {
                                        FeatureConflicts.RequiresTargetsRow drReq = fc.RequiresTargets.NewRequiresTargetsRow();
                                        drReq.TargetGuid = t.Guid;
                                        drReq.TargetName = t.Name;
                                        drReq.ConflictName = txtRes.FC_TARGETNONEXISTS;
                                        drReq.Core = IsCyraliaCoreComponent ? SET_IN_CORE : NOT_SET_IN_CORE;
                                        fc.RequiresTargets.AddRequiresTargetsRow(drReq);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the stored feature and target lists once and shares them across up to three
        /// passes, all writing into one FeatureConflicts. The passes are the removed manifest's
        /// defined features, the incoming manifest's defined features, and the incoming manifest's
        /// required features.
        /// </summary>
        private static FeatureConflicts CheckFeatureConflicts(Dictionary<int, Manifest> manifests, Manifest manifestRemoved, Manifest manifestInstalled)
        {
            CalbeLorAdmin.DBSchema.Others.FeatureList fl = Features.FeatureGetList();
            CalbeLorAdmin.DBSchema.Others.TargetList tl = Targets.TargetGetList();
            FeatureConflicts fc = new FeatureConflicts();
            if (manifestRemoved != null)
            {
                if (manifestRemoved.DefinesFeatures != null)
                {
                    CheckFeatureConflicts(fc, fl, tl, manifests, manifestRemoved.DefinesFeatures, DBLayer.AddOns.FeatureSource.Defines, manifestRemoved.IsCyraliaCoreComponent);
                }
            }
            if (manifestInstalled != null)
            {
                if (manifestInstalled.DefinesFeatures != null)
                {
                    CheckFeatureConflicts(fc, fl, tl, manifests, manifestInstalled.DefinesFeatures, DBLayer.AddOns.FeatureSource.Found, manifestInstalled.IsCyraliaCoreComponent);
                }
                if (manifestInstalled.RequiresFeatures != null)
                {
                    CheckFeatureConflicts(fc, fl, tl, manifests, manifestInstalled.RequiresFeatures, DBLayer.AddOns.FeatureSource.Requires, manifestInstalled.IsCyraliaCoreComponent);
                }
            }
            return fc;
        }

        /// <summary>
        /// Only the incoming manifest is checked. Each data source or data model whose name already
        /// exists, meaning the lookup returns an ID above 0, gets a row with a formatted
        /// description.
        /// </summary>
        private static IMConflicts CheckIMConflicts(Manifest manifestInstalled)
        {
            IMConflicts imConflicts = new IMConflicts();
            if (manifestInstalled != null)
            {
                if (manifestInstalled.DataSources != null)
                {
                    foreach (DataSource s in manifestInstalled.DataSources)
                    {
                        int existingDataSourceId = InformationManagement.IMCheckIfDataSourceNameExist(s.Name);
                        if (existingDataSourceId > 0)
                        {
                            IMConflicts.DataSourcesRow dr = imConflicts.DataSources.NewDataSourcesRow();
                            dr.Name = s.Name;
                            dr.Description = String.Format(txtRes.DS_EXISTS, s.Name);
                            imConflicts.DataSources.AddDataSourcesRow(dr);
                        }
                    }
                }
                if (manifestInstalled.DataModels != null)
                {
                    foreach (DataModel m in manifestInstalled.DataModels)
                    {
                        int existingModelId = InformationManagement.IMCheckIfModelNameExist(m.Name);
                        if (existingModelId > 0)
                        {
                            IMConflicts.DataModelsRow dr = imConflicts.DataModels.NewDataModelsRow();
                            dr.Name = m.Name;
                            dr.Description = String.Format(txtRes.DM_EXISTS, m.Name);
                            imConflicts.DataModels.AddDataModelsRow(dr);
                        }
                    }
                }
            }
            return imConflicts;
        }

        /// <summary>
        /// Both strings are normalised first. A required value ending in ".*" matches any delivered
        /// value that starts with the prefix up to and including the dot, or that equals the prefix
        /// without the dot. Example: "3.*" matches "3.1" and "3" but not "30.1", because "3." is
        /// not a prefix of "30.1".
        /// </summary>
        private static bool CompareRequiredVersion(string required, string delivered, bool formatString)
        {
            try
            {
                required = AddOnConflicts.PrepareRequiredVersion(required, formatString);
                delivered = AddOnConflicts.PrepareRequiredVersion(delivered, formatString);

                if (required.EndsWith(".*"))
                {
                    required = required.Substring(0, required.Length - 1); // removing *
                    if (delivered.StartsWith(required))
                    {
                        return true;
                    }
                    else
                    {
                        required = required.Substring(0, required.Length - 1); // removing the dot
                    }
                }
            }
            catch (ArgumentException ae)
            {
                _logger.Info(ae.Message);
                return false;
            }

            // Without a wildcard this is an exact match of normalised text, so "3.01" and "3.1"
            // compare equal.
            return delivered == required;
        }

        /// <summary>
        /// Checks a version string and, when formatString is true, rebuilds it from parsed numbers.
        /// Example: " 3.01.* " becomes "3.1.*". When formatString is false, the trimmed input is
        /// returned after it passes the checks. Invalid input always ends as ArgumentException or
        /// ArgumentNullException.
        /// </summary>
        private static string PrepareRequiredVersion(string version, bool formatString)
        {
            if (version == null)
            {
                throw new ArgumentNullException("version", txtRes.VersionNull);
            }

            string result = version.Trim();
            int firstAsteriskIndex = result.IndexOf(VERSION_ANY_TEXT);
            if (firstAsteriskIndex != NOT_FOUND_IN_STRING)
            {
                if (firstAsteriskIndex == 0)
                {
                    throw new ArgumentException(txtRes.IncorrectVersion1, "version");
                }

                int lastAsteriskIndex = result.LastIndexOf(VERSION_ANY_TEXT);
                // At most one asterisk is allowed, and only as the last character, so "3.*.*" and
                // "3.*.1" are rejected.
                if (firstAsteriskIndex != lastAsteriskIndex || lastAsteriskIndex != result.Length - 1)
                {
                    throw new ArgumentException(txtRes.IncorrectVersion2, "version");
                }
            }
            if (result.EndsWith(VERSION_ANY_TEXT))
            {
                // The character before a trailing asterisk must be the separator, so "3*" is
                // rejected while "3.*" passes.
                if (result.Length < 2 || result.Substring(result.Length - 2, 1) != VERSION_PART_SEPARATOR_TEXT)
                {
                    throw new ArgumentException(txtRes.IncorrectVersion3, "version");
                }
            }

            // An empty or trimmed-empty string splits into one empty part, so int.Parse fails and
            // the input is rejected through the catch below.
            string[] bits = result.Split(VERSION_PART_SEPARATOR_CHAR);
            try
            {
                List<string> sb = new List<string>();
                foreach (string ver in bits)
                {
                    int i = 0;
                    if (ver != VERSION_ANY_TEXT)
                    {
                        i = int.Parse(ver);
                    }

                    // int.Parse accepts a leading minus sign, so negative parts are rejected here.
                    // Example: "-1" is rejected, while "-0" parses as 0.
                    if (i < 0)
                    {
                        throw new ArgumentOutOfRangeException("version");
                    }
                    if (ver == VERSION_ANY_TEXT)
                    {
                        sb.Add(VERSION_ANY_TEXT);
                    }
                    else
                    {
                        sb.Add(i.ToString());
                    }
                }
                if (formatString)
                {
                    result = string.Join(VERSION_PART_SEPARATOR_TEXT, sb.ToArray());
                }
            }
            catch
            {
                throw new ArgumentException(txtRes.IncorrectVersion4, "version");
            }

            return result;
        }
    }
}
