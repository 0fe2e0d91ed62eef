/*
 * Reads and writes the add-on records of the configuration database through AddOnStore. Reads load
 * a typed AddOn data set and select the large manifest and package columns only on request. Add,
 * update and delete each run as one transaction. The add-on row is written first, and its ID then
 * keys the feature, target and conflict rows written by AddFeatures and SaveConflicts. The updates
 * check the row's OpLock and throw DBConcurrencyException when it has moved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using CalbeLorAdmin.DBSchema.AddOns;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>
    /// The add-ons installed in the configuration database (tblAddOn), the features and targets they define
    /// (tblFeature, tblFeatureTarget) and the conflicts accepted when they were installed (tblAddOnConflict).
    /// </summary>
    public static partial class AddOns
    {
        /// <summary>Where a feature checked for conflicts comes from.</summary>
        public enum FeatureSource
        {
            /// <summary>Defined by the add-on being removed.</summary>
            Defines,
            /// <summary>Defined by the add-on being installed.</summary>
            Found,
            /// <summary>Required by the add-on being installed.</summary>
            Requires
        }

        /// <summary>Features added by add-ons (core components record theirs as source 1).</summary>
        private const int ADDON_FEATURE_SOURCE_ID = 3;

        /// <summary>
        /// The quoted aliases keep each column's mixed case, so loading fills the typed table's
        /// columns by name. The manifest and package columns are appended only when asked for,
        /// which keeps list queries small.
        /// </summary>
        private static string Columns(bool includeSDBX, bool includeManifest)
        {
            return @"AddOnID AS ""AddOnID"", AddOnTitle AS ""AddOnTitle"", AddOnGuid AS ""AddOnGuid"",
 AddOnDateOfPackaging AS ""AddOnDateOfPackaging"", AddOnAuthor AS ""AddOnAuthor"", AddOnVersion AS ""AddOnVersion"",
 AddOnDescription AS ""AddOnDescription"", AddOnIsCyraliaCoreComponent AS ""AddOnIsCyraliaCoreComponent"", OpLock AS ""OpLock"""
                + (includeManifest ? @", AddOnManifest AS ""AddOnManifest""" : string.Empty)
                + (includeSDBX ? @", AddOnSDBX AS ""AddOnSDBX""" : string.Empty);
        }

        /// <param name="includeSDBX">load each add-on's package</param>
        /// <param name="includeManifest">load each add-on's manifest</param>
        /// <param name="includeCoreComponents">list core components too</param>
        public static AddOn AddOnGetList(bool includeSDBX, bool includeManifest, bool includeCoreComponents)
        {
            // Passing null for db makes the full overload use DatabaseFactory.CreateDefault(), and
            // passing null for tran makes the read run on a connection of its own.
            return AddOnGetList(null, null, includeSDBX, includeManifest, includeCoreComponents);
        }

        /// <param name="db">the database, null for the configuration database</param>
        /// <param name="tran">the caller's transaction, or null</param>
        public static AddOn AddOnGetList(Database db, DbTransaction tran, bool includeSDBX, bool includeManifest, bool includeCoreComponents)
        {
            AddOn ds = new AddOn();
            // When @core is 1, the first test passes every row, so core components are listed too.
            // When it is 0, only rows with AddOnIsCyraliaCoreComponent = 0 remain.
            AddOnStore.Load(db ?? DatabaseFactory.CreateDefault(), tran, ds, ds.tblAddOn.TableName,
                "SELECT " + Columns(includeSDBX, includeManifest) + " FROM tblAddOn WHERE (@core = 1 OR AddOnIsCyraliaCoreComponent = 0) ORDER BY AddOnID",
                "@core", includeCoreComponents ? 1 : 0);
            return ds;
        }

        public static AddOn AddOnGetByGuid(string guid, bool includeSDBX = false, bool includeManifest = false)
        {
            AddOn ds = new AddOn();
            // GUIDs are compared through lower() on both sides, so case does not matter. When no
            // add-on matches, the table comes back empty.
            AddOnStore.Load(DatabaseFactory.CreateDefault(), null, ds, ds.tblAddOn.TableName,
                "SELECT " + Columns(includeSDBX, includeManifest) + " FROM tblAddOn WHERE lower(AddOnGuid) = lower(@guid)", "@guid", guid);
            return ds;
        }

        public static AddOn AddOnGetById(int id, bool includeSDBX, bool includeManifest)
        {
            AddOn ds = new AddOn();
            AddOnStore.Load(DatabaseFactory.CreateDefault(), null, ds, ds.tblAddOn.TableName,
                "SELECT " + Columns(includeSDBX, includeManifest) + " FROM tblAddOn WHERE AddOnID = @id", "@id", id);
            return ds;
        }

        /// <summary>Records a new add-on with its features, targets and accepted conflicts; sets the row's AddOnID.</summary>
        public static void AddOnAdd(AddOn addOn, AddOnFeatures features, RequirementConflicts requirementConflicts,
            FileNameConflicts fileConflicts, FeatureConflicts featureConflicts, int adminUserID)
        {
            // Only the first row of the data set is recorded.
            AddOn.tblAddOnRow row = addOn.tblAddOn[0];
            AddOnStore.InTransaction((db, tran) =>
            {
                // RETURNING hands back the new AddOnID inside the same transaction. It is set on
                // the row before the features and conflicts are written, because they reference
                // it.
                row.AddOnID = Convert.ToInt32(AddOnStore.Scalar(db, tran, @"
INSERT INTO tblAddOn (AddOnTitle, AddOnGuid, AddOnDateOfPackaging, AddOnAuthor, AddOnVersion, AddOnDescription,
 AddOnManifest, AddOnSDBX, AddOnIsCyraliaCoreComponent, AddOnInstalledBy)
VALUES (@title, @guid, @date, @author, @version, @description, @manifest, @sdbx, @core, @user)
RETURNING AddOnID", RowValues(row, adminUserID)));
                AddFeatures(db, tran, row.AddOnID, features);
                SaveConflicts(db, tran, row.AddOnID, requirementConflicts, fileConflicts, featureConflicts);
            });
        }

        /// <summary>Writes the new version of an installed add-on over it: its row, features, targets and accepted conflicts.</summary>
        public static void AddOnUpdateAll(AddOn addOn, AddOn installed, RequirementConflicts requirementConflicts,
            FileNameConflicts fileConflicts, AddOnFeatures features, FeatureConflicts featureConflicts, int adminUserID)
        {
            AddOn.tblAddOnRow row = addOn.tblAddOn[0];
            AddOn.tblAddOnRow old = installed.tblAddOn[0];
            AddOnStore.InTransaction((db, tran) =>
            {
                // The list holds the ten pairs from RowValues with @id and @opLock appended, which
                // makes 24 entries.
                List<object> values = new List<object>(RowValues(row, adminUserID)) { "@id", old.AddOnID, "@opLock", old.OpLock };
                int changed = AddOnStore.NonQuery(db, tran, @"
UPDATE tblAddOn SET AddOnTitle = @title, AddOnGuid = @guid, AddOnDateOfPackaging = @date, AddOnAuthor = @author,
 AddOnVersion = @version, AddOnDescription = @description, AddOnManifest = @manifest, AddOnSDBX = @sdbx,
 AddOnIsCyraliaCoreComponent = @core, AddOnInstalledBy = @user
WHERE AddOnID = @id AND OpLock = @opLock", values.ToArray());
                // No row changed means the ID is gone or its OpLock no longer matches. Throwing
                // here rolls the whole transaction back.
                if (changed == 0)
                    throw new DBConcurrencyException("Add-on " + old.AddOnTitle + " was changed or removed by someone else.");
                row.AddOnID = old.AddOnID;
                // The add-on's own features are removed first, so AddFeatures inserts the new set
                // afresh instead of reusing the old rows through their GUIDs.
                AddOnStore.NonQuery(db, tran, "DELETE FROM tblFeature WHERE FeatureAddOnID = @id", "@id", old.AddOnID);
                AddFeatures(db, tran, old.AddOnID, features);
                SaveConflicts(db, tran, old.AddOnID, requirementConflicts, fileConflicts, featureConflicts);
            });
        }

        /// <summary>Removes an add-on and the features (with their targets) whose GUIDs are listed.</summary>
        public static void AddOnDelete(AddOn addOn, List<string> featureGuids, RequirementConflicts requirementConflicts,
            FileNameConflicts fileConflicts, FeatureConflicts featureConflicts, int adminUserID)
        {
            AddOn.tblAddOnRow row = addOn.tblAddOn[0];
            AddOnStore.InTransaction((db, tran) =>
            {
                // Features are removed one GUID at a time, case-insensitively, before the add-on
                // row itself. An empty list removes only the add-on.
                foreach (string guid in featureGuids)
                    AddOnStore.NonQuery(db, tran, "DELETE FROM tblFeature WHERE lower(FeatureGUID) = lower(@guid)", "@guid", guid);
                AddOnStore.NonQuery(db, tran, "DELETE FROM tblAddOn WHERE AddOnID = @id", "@id", row.AddOnID);
            });
        }

        /// <summary>Stores the row's date of packaging (core components get it once installed).</summary>
        public static void AddOnUpdateTimestamp(AddOn addOn, int adminUserID)
        {
            AddOn.tblAddOnRow row = addOn.tblAddOn[0];
            // This runs without a transaction. A GUID matching no row updates nothing and raises
            // no error.
            AddOnStore.NonQuery(DatabaseFactory.CreateDefault(), null,
                "UPDATE tblAddOn SET AddOnDateOfPackaging = @date, AddOnInstalledBy = @user WHERE lower(AddOnGuid) = lower(@guid)",
                "@date", row.AddOnDateOfPackaging, "@user", adminUserID, "@guid", row.AddOnGuid);
        }

        /// <summary>
        /// Builds the ten name and value pairs shared by the INSERT and the UPDATE. Nullable
        /// columns go through AddOnStore.Value, so they bind as DBNull.
        /// </summary>
        private static object[] RowValues(AddOn.tblAddOnRow row, int adminUserID)
        {
            return new object[]
            {
                "@title", AddOnStore.Value(row, "AddOnTitle"), "@guid", AddOnStore.Value(row, "AddOnGuid"),
                "@date", AddOnStore.Value(row, "AddOnDateOfPackaging"), "@author", AddOnStore.Value(row, "AddOnAuthor"),
                "@version", AddOnStore.Value(row, "AddOnVersion"), "@description", AddOnStore.Value(row, "AddOnDescription"),
                "@manifest", AddOnStore.Value(row, "AddOnManifest"), "@sdbx", AddOnStore.Value(row, "AddOnSDBX"),
                "@core", AddOnStore.Value(row, "AddOnIsCyraliaCoreComponent"), "@user", adminUserID
            };
        }

        private static void AddFeatures(Database db, DbTransaction tran, int addOnID, AddOnFeatures features)
        {
            // Maps each feature's FeatureID in the data set to its ID in the database. Targets are
            // linked through this map, so every target's FeatureTargetFeatureID must name a
            // feature in the same data set, or the lookup throws KeyNotFoundException.
            Dictionary<int, int> featureIDs = new Dictionary<int, int>();
            foreach (AddOnFeatures.tblFeatureRow f in features.tblFeature)
            {
                // A feature already recorded (by another add-on or as a core feature) keeps its row.
                object existing = AddOnStore.Scalar(db, tran, "SELECT FeatureID FROM tblFeature WHERE lower(FeatureGUID) = lower(@guid)", "@guid", f.FeatureGUID);
                // A feature with no source set is recorded with source 3. For example, a feature
                // new to the database with a null FeatureFeatureSourceID gets a fresh FeatureID
                // from RETURNING and FeatureFeatureSourceID 3.
                featureIDs[f.FeatureID] = existing != null ? Convert.ToInt32(existing) : Convert.ToInt32(AddOnStore.Scalar(db, tran, @"
INSERT INTO tblFeature (FeatureGUID, FeatureName, FeatureFeatureSourceID, FeatureFeatureGroupPath, FeatureAddOnID)
VALUES (@guid, @name, @source, @groupPath, @addOnID) RETURNING FeatureID",
                    "@guid", f.FeatureGUID, "@name", AddOnStore.Value(f, "FeatureName"),
                    "@source", f.IsFeatureFeatureSourceIDNull() ? ADDON_FEATURE_SOURCE_ID : f.FeatureFeatureSourceID,
                    "@groupPath", AddOnStore.Value(f, "FeatureFeatureGroupPath"), "@addOnID", addOnID));
            }
            // This loop runs only after every feature is mapped, because each target needs its
            // feature's database ID.
            foreach (AddOnFeatures.tblFeatureTargetRow t in features.tblFeatureTarget)
            {
                // Any target with the same GUID is deleted first, so installing again replaces a
                // target instead of adding a second one.
                AddOnStore.NonQuery(db, tran, "DELETE FROM tblFeatureTarget WHERE lower(FeatureTargetGUID) = lower(@guid)", "@guid", t.FeatureTargetGUID);
                AddOnStore.NonQuery(db, tran, @"
INSERT INTO tblFeatureTarget (FeatureTargetFeatureID, FeatureTargetFeatureTargetType, FeatureTargetGUID, FeatureTargetName,
 FeatureTargetAction, FeatureTargetLauncher, FeatureTargetWebURL, FeatureTargetDescription, FeatureTargetSearchTag)
VALUES (@featureID, @type, @guid, @name, @action, @launcher, @webURL, @description, @searchTag)",
                    "@featureID", featureIDs[t.FeatureTargetFeatureID], "@type", t.FeatureTargetFeatureTargetType,
                    "@guid", t.FeatureTargetGUID, "@name", AddOnStore.Value(t, "FeatureTargetName"),
                    "@action", AddOnStore.Value(t, "FeatureTargetAction"), "@launcher", AddOnStore.Value(t, "FeatureTargetLauncher"),
                    "@webURL", AddOnStore.Value(t, "FeatureTargetWebURL"), "@description", AddOnStore.Value(t, "FeatureTargetDescription"),
                    "@searchTag", AddOnStore.Value(t, "FeatureTargetSearchTag"));
            }
        }

        private static void SaveConflicts(Database db, DbTransaction tran, int addOnID, params DataSet[] conflicts)
        {
            // All conflicts stored for the add-on are cleared first, so each save replaces them
            // rather than adding to them.
            AddOnStore.NonQuery(db, tran, "DELETE FROM tblAddOnConflict WHERE AddOnID = @id", "@id", addOnID);
            foreach (DataSet ds in conflicts)
            {
                if (ds == null)
                    continue;
                // Each non-null data set becomes one row, with its DataSetName as the kind and its
                // whole contents as XML. Three sets with one null give two rows.
                AddOnStore.NonQuery(db, tran, "INSERT INTO tblAddOnConflict (AddOnID, ConflictKind, ConflictXml) VALUES (@id, @kind, @xml)",
                    "@id", addOnID, "@kind", ds.DataSetName, "@xml", ds.GetXml());
            }
        }
    }
}
