/*
 * Writes feature, target, role-assignment and user-flag changes to the database. The first three
 * methods run all their statements inside one AddOnStore.InTransaction call, which hands each
 * statement the same db and tran. Inserts read the generated ID and OpLock back through RETURNING.
 * That result is kept in a local inside the lambda and copied into the ref parameter only after
 * InTransaction returns. The marketing flag is a single ConfigDb update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Others;

namespace CalbeLorAdmin.DBLayer
{
    public static partial class Features
    {
        /// <summary>
        /// Records a new feature, in the feature group given (none where 0); <paramref name="lockingInfo"/> gets its ID
        /// and version stamp.
        /// </summary>
        public static void FeatureAdd(string name, string guid, int featureGroupID, FeatureSourceEnum source, int adminUserID, ref LockingInfo lockingInfo)
        {
            // A lambda cannot capture a ref parameter, so the result goes through this local and
            // is copied out afterwards.
            LockingInfo added = null;
            AddOnStore.InTransaction((db, tran) =>
            {
                using (IDataReader reader = AddOnStore.Command(db, tran, @"INSERT INTO tblFeature (FeatureGUID, FeatureName, FeatureFeatureSourceID)
VALUES (@guid, @name, @source) RETURNING FeatureID, OpLock", "@guid", guid, "@name", name, "@source", (int)source).ExecuteReader())
                {
                    // A single-row insert with RETURNING yields one row, so Read's result is not
                    // checked. Column 0 is the new FeatureID and column 1 its OpLock bytes.
                    reader.Read();
                    added = new LockingInfo(reader.GetInt32(0), (byte[])reader[1]);
                }
                // A featureGroupID of 0 or less puts the feature in no group. The link uses the ID
                // just returned, so it can only run after the reader above has been read and
                // disposed.
                if (featureGroupID > 0)
                {
                    AddOnStore.NonQuery(db, tran, "INSERT INTO refFeatureGroupFeature (FeatureGroupID, FeatureID) VALUES (@group, @feature)",
                        "@group", featureGroupID, "@feature", added.Id);
                }
            });
            lockingInfo = added;
        }
    }

    public static partial class Targets
    {
        /// <summary>Records the list's new targets; <paramref name="lockingInfo"/> gets the ID and version stamp of the last.</summary>
        public static void TargetAdd(TargetList targetList, int adminUserID, ref LockingInfo lockingInfo)
        {
            LockingInfo added = null;
            AddOnStore.InTransaction((db, tran) =>
            {
                // Each row is inserted in turn and added is overwritten each time. Only the last
                // row's ID and OpLock reach lockingInfo, and an empty list leaves it null.
                foreach (TargetList.tblFeatureTargetRow row in targetList.tblFeatureTarget)
                {
                    // The feature ID, type and GUID come from typed row properties; the remaining
                    // columns are read through AddOnStore.Value by column name.
                    using (IDataReader reader = AddOnStore.Command(db, tran, @"INSERT INTO tblFeatureTarget (FeatureTargetFeatureID, FeatureTargetFeatureTargetType,
 FeatureTargetGUID, FeatureTargetName, FeatureTargetAction, FeatureTargetLauncher, FeatureTargetWebURL, FeatureTargetDescription, FeatureTargetSearchTag)
VALUES (@featureID, @type, @guid, @name, @action, @launcher, @webURL, @description, @searchTag) RETURNING FeatureTargetID, OpLock",
                        "@featureID", row.FeatureTargetFeatureID, "@type", row.FeatureTargetFeatureTargetType, "@guid", row.FeatureTargetGUID,
                        "@name", AddOnStore.Value(row, "FeatureTargetName"), "@action", AddOnStore.Value(row, "FeatureTargetAction"),
                        "@launcher", AddOnStore.Value(row, "FeatureTargetLauncher"), "@webURL", AddOnStore.Value(row, "FeatureTargetWebURL"),
                        "@description", AddOnStore.Value(row, "FeatureTargetDescription"), "@searchTag", AddOnStore.Value(row, "FeatureTargetSearchTag")).ExecuteReader())
                    {
                        reader.Read();
                        added = new LockingInfo(reader.GetInt32(0), (byte[])reader[1]);
                    }
                }
            });
            lockingInfo = added;
        }
    }

    /// <summary>The roles (tblRole) and the features each is assigned to (refRoleFeature).</summary>
    public static partial class Roles
    {
        /// <summary>Makes the roles given the ones, and the only ones, the feature is assigned to.</summary>
        public static void RoleUpdateRolesAssignmentForFeature(List<int> roleIDs, int featureID, int adminUserID)
        {
            AddOnStore.InTransaction((db, tran) =>
            {
                // Deleting first and then inserting replaces the whole set. An empty roleIDs
                // leaves the feature assigned to no role, and a repeated ID is inserted twice.
                AddOnStore.NonQuery(db, tran, "DELETE FROM refRoleFeature WHERE FeatureID = @feature", "@feature", featureID);
                foreach (int roleID in roleIDs)
                {
                    AddOnStore.NonQuery(db, tran, "INSERT INTO refRoleFeature (RoleID, FeatureID) VALUES (@role, @feature)", "@role", roleID, "@feature", featureID);
                }
            });
        }
    }

    /// <summary>The users of the site (tblUser).</summary>
    public static partial class Users
    {
        /// <summary>Sets whether the user receives marketing (1) or not (0).</summary>
        public static void UserChangeIsMarketingEnabledFlag(int userID, int enabled)
        {
            // The affected-row count is ignored, so an unknown userID changes nothing and raises
            // no error.
            ConfigDb.NonQuery("UPDATE tblUser SET UserIsMarketingEnabled = @enabled WHERE UserID = @userID", "@enabled", enabled, "@userID", userID);
        }
    }
}
