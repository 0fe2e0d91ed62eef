using System;
using System.Collections.Generic;
using System.Data;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.DBSchema.Roles;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>
    /// What the admin console edits of the roles, features and targets: a role's features, a feature's roles, the
    /// features with their targets. An update carries the OpLock read with the row; a row changed since is not
    /// overwritten (DBConcurrencyException).
    /// </summary>
    public static partial class Roles
    {
        private const string ROLE_COLUMNS = @"r.RoleID AS ""RoleID"", r.RoleName AS ""RoleName"",
 (SELECT COUNT(*) FROM refUserRole u WHERE u.RoleID = r.RoleID)::int AS ""UserCount"", r.OpLock AS ""OpLock""";

        /// <summary>Every role, with the number of users in it.</summary>
        public static RoleList RoleGetList()
        {
            RoleList ds = new RoleList();
            ConfigDb.Load(ds, ds.tblRole.TableName, "SELECT " + ROLE_COLUMNS + " FROM tblRole r ORDER BY r.RoleName");
            return ds;
        }

        /// <summary>The roles the feature is assigned to.</summary>
        public static Role4Edit RoleGetRoleListForFeature(int featureID)
        {
            Role4Edit ds = new Role4Edit();
            ConfigDb.Load(ds, ds.tblRole.TableName, "SELECT " + ROLE_COLUMNS
                + " FROM tblRole r WHERE r.RoleID IN (SELECT RoleID FROM refRoleFeature WHERE FeatureID = @feature) ORDER BY r.RoleName", "@feature", featureID);
            return ds;
        }

        /// <summary>
        /// The role, every feature and feature group (with the groups' features), and the features the role is assigned
        /// to; no role row where there is no such role.
        /// </summary>
        public static RoleForEdit RoleGetForEditByID(int roleID)
        {
            RoleForEdit ds = new RoleForEdit();
            ConfigDb.Load(ds, ds.tblRole.TableName, @"SELECT RoleID AS ""RoleID"", RoleName AS ""RoleName"", OpLock AS ""OpLock"" FROM tblRole WHERE RoleID = @role",
                "@role", roleID);
            ConfigDb.Load(ds, ds.tblFeature.TableName, @"SELECT FeatureID AS ""FeatureID"", FeatureGUID AS ""FeatureGUID"", COALESCE(FeatureName, '') AS ""FeatureName"",
 FeatureFeatureSourceID AS ""FeatureFeatureSourceID"" FROM tblFeature ORDER BY FeatureName");
            ConfigDb.Load(ds, ds.tblFeatureGroup.TableName, @"SELECT FeatureGroupID AS ""FeatureGroupID"", FeatureGroupName AS ""FeatureGroupName"",
 FeatureGroupParentGroupID AS ""FeatureGroupParentGroupID"" FROM tblFeatureGroup ORDER BY FeatureGroupID");
            ConfigDb.Load(ds, ds.refFeatureGroupFeature.TableName, @"SELECT FeatureGroupID AS ""FeatureGroupID"", FeatureID AS ""FeatureID"" FROM refFeatureGroupFeature");
            ConfigDb.Load(ds, ds.refRoleFeature.TableName, @"SELECT RoleID AS ""RoleID"", FeatureID AS ""FeatureID"" FROM refRoleFeature WHERE RoleID = @role",
                "@role", roleID);
            return ds;
        }
    }

    public static partial class Features
    {
        /// <summary>Makes the features given the ones, and the only ones, the role is assigned to.</summary>
        public static void FeatureUpdateFeaturesAssignmentForRole(int roleID, List<int> featureIDs)
        {
            AddOnStore.InTransaction((db, tran) =>
            {
                AddOnStore.NonQuery(db, tran, "DELETE FROM refRoleFeature WHERE RoleID = @role", "@role", roleID);
                foreach (int featureID in new HashSet<int>(featureIDs))
                {
                    AddOnStore.NonQuery(db, tran, "INSERT INTO refRoleFeature (RoleID, FeatureID) VALUES (@role, @feature)", "@role", roleID, "@feature", featureID);
                }
            });
        }

        /// <summary>Renames the feature and sets its GUID; the new version stamp comes back.</summary>
        public static LockingInfo FeatureUpdate(string name, string guid, int featureID, byte[] opLock)
        {
            object stamp = ConfigDb.Scalar("UPDATE tblFeature SET FeatureName = @name, FeatureGUID = @guid WHERE FeatureID = @id AND OpLock = @lock::bytea RETURNING OpLock",
                "@name", name, "@guid", guid, "@id", featureID, "@lock", opLock);
            if (stamp == null)
            {
                throw new DBConcurrencyException("The feature was changed or deleted by another user.");
            }
            return new LockingInfo(featureID, (byte[])stamp);
        }

        /// <summary>Whether no feature but the one given (0: none) has this GUID.</summary>
        public static bool IsFeatureGuidUnique(string guid, int featureID)
        {
            return Convert.ToInt32(ConfigDb.Scalar("SELECT COUNT(*) FROM tblFeature WHERE lower(FeatureGUID) = lower(@guid) AND FeatureID <> @id",
                "@guid", guid, "@id", featureID)) == 0;
        }

        /// <summary>The launchers the site's targets name.</summary>
        public static string[] FeatureLaunchersList()
        {
            return ConfigDb.List("SELECT DISTINCT FeatureTargetLauncher FROM tblFeatureTarget WHERE COALESCE(FeatureTargetLauncher, '') <> '' ORDER BY 1",
                r => r.GetString(0)).ToArray();
        }

        /// <summary>Every feature with its groups' links and its targets.</summary>
        public static FeatureTree FeatureGetTree()
        {
            FeatureTree ds = new FeatureTree();
            ConfigDb.Load(ds, ds.tblFeature.TableName, @"SELECT FeatureID AS ""FeatureID"", FeatureGUID AS ""FeatureGUID"", COALESCE(FeatureName, '') AS ""FeatureName"",
 FeatureFeatureSourceID AS ""FeatureFeatureSourceID"", OpLock AS ""OpLock"" FROM tblFeature ORDER BY FeatureName, FeatureID");
            ConfigDb.Load(ds, ds.refFeatureGroupFeature.TableName, @"SELECT FeatureGroupID AS ""FeatureGroupID"", FeatureID AS ""FeatureID"" FROM refFeatureGroupFeature");
            ConfigDb.Load(ds, ds.tblFeatureTarget.TableName, @"SELECT FeatureTargetID AS ""FeatureTargetID"", FeatureTargetGUID AS ""FeatureTargetGUID"",
 COALESCE(FeatureTargetName, '') AS ""FeatureTargetName"", COALESCE(FeatureTargetAction, '') AS ""FeatureTargetAction"",
 COALESCE(FeatureTargetDescription, '') AS ""FeatureTargetDescription"", FeatureTargetFeatureID AS ""FeatureTargetFeatureID"",
 FeatureTargetFeatureTargetType AS ""FeatureTargetFeatureTargetType"", COALESCE(FeatureTargetLauncher, '') AS ""FeatureTargetLauncher"", OpLock AS ""OpLock""
FROM tblFeatureTarget ORDER BY FeatureTargetName, FeatureTargetID");
            return ds;
        }
    }

    public static partial class Targets
    {
        /// <summary>Stores the list's targets as changed; the version stamp of the last comes back.</summary>
        public static LockingInfo TargetUpdate(TargetList targetList)
        {
            LockingInfo updated = null;
            AddOnStore.InTransaction((db, tran) =>
            {
                foreach (TargetList.tblFeatureTargetRow row in targetList.tblFeatureTarget)
                {
                    object stamp = AddOnStore.Scalar(db, tran, @"UPDATE tblFeatureTarget SET FeatureTargetGUID = @guid, FeatureTargetFeatureTargetType = @type,
 FeatureTargetName = @name, FeatureTargetAction = @action, FeatureTargetLauncher = @launcher, FeatureTargetDescription = @description,
 FeatureTargetWebURL = @webURL WHERE FeatureTargetID = @id AND OpLock = @lock::bytea RETURNING OpLock",
                        "@guid", row.FeatureTargetGUID, "@type", row.FeatureTargetFeatureTargetType, "@name", AddOnStore.Value(row, "FeatureTargetName"),
                        "@action", AddOnStore.Value(row, "FeatureTargetAction"), "@launcher", AddOnStore.Value(row, "FeatureTargetLauncher"),
                        "@description", AddOnStore.Value(row, "FeatureTargetDescription"), "@webURL", AddOnStore.Value(row, "FeatureTargetWebURL"),
                        "@id", row.FeatureTargetID, "@lock", AddOnStore.Value(row, "OpLock"));
                    if (stamp == null)
                    {
                        throw new DBConcurrencyException("The target was changed or deleted by another user.");
                    }
                    updated = new LockingInfo(row.FeatureTargetID, (byte[])stamp);
                }
            });
            return updated;
        }
    }
}
