/*
 * Answers feature, target and access questions through two helpers, TargetsWhere and
 * FeaturesWhere. Each appends a caller-given WHERE condition to a fixed column list and maps rows
 * to DTOs by ordinal. Most public methods differ only in that condition and its parameters. They
 * often add USER_FEATURES or ROLE_FEATURES, so only features reached through roles are returned.
 * List arguments are flattened by ConfigDb.Join into one comma-separated parameter that
 * string_to_array splits in SQL. The grouped methods also return the group tree and the returned
 * features' group links.
 */
using System.Collections.Generic;
using System.Linq;
using CalbeLor.Admin.Common.DTO;
using Sage.Common.Contracts;

namespace CalbeLorAdmin.DBLayer.SAA
{
    /// <summary>
    /// Features, their targets and their groups, and who may use them: a user may use a feature (and each of its
    /// targets) when one of the user's roles is assigned to it (refUserRole, refRoleFeature).
    /// </summary>
    public static partial class SAAAPI
    {
        /// <summary>
        /// The column order fixes the ordinals TargetsWhere reads: 0 is FeatureTargetID and 10 is
        /// the joined FeatureGUID. Adding or moving a column means updating those indexes.
        /// </summary>
        private const string TARGET_COLUMNS = @"t.FeatureTargetID, t.FeatureTargetGUID, t.FeatureTargetName, t.FeatureTargetDescription,
 t.FeatureTargetAction, t.FeatureTargetLauncher, t.FeatureTargetFeatureTargetType, t.FeatureTargetWebURL, t.FeatureTargetSearchTag,
 t.FeatureTargetFeatureID, f.FeatureGUID";

        /// <summary>The features a user's roles are assigned to, as a condition on a feature ID.</summary>
        private const string USER_FEATURES = "IN (SELECT rf.FeatureID FROM refRoleFeature rf JOIN refUserRole ur ON ur.RoleID = rf.RoleID WHERE ur.UserID = @userID)";

        /// <summary>The features the named roles are assigned to, as a condition on a feature ID.</summary>
        private const string ROLE_FEATURES = "IN (SELECT rf.FeatureID FROM refRoleFeature rf JOIN tblRole r ON r.RoleID = rf.RoleID WHERE r.RoleName = ANY (string_to_array(@roles, ',')))";

        private static List<SAATarget> TargetsWhere(string condition, params object[] nameValuePairs)
        {
            return ConfigDb.List("SELECT " + TARGET_COLUMNS + " FROM tblFeatureTarget t JOIN tblFeature f ON f.FeatureID = t.FeatureTargetFeatureID WHERE "
                + condition + " ORDER BY t.FeatureTargetID", r => new SAATarget
                {
                    TargetID = r.GetInt32(0),
                    TargetGUID = r.GetString(1),
                    Name = ConfigDb.Text(r, 2),
                    Description = ConfigDb.Text(r, 3),
                    Action = ConfigDb.Text(r, 4),
                    Launcher = ConfigDb.Text(r, 5),
                    TargetType = (TargetType)r.GetInt32(6),
                    WebURL = ConfigDb.Text(r, 7),
                    SearchTag = ConfigDb.Text(r, 8),
                    FeatureID = r.GetInt32(9),
                    FeatureGUID = r.GetString(10)
                }, nameValuePairs);
        }

        /// <summary>
        /// Same pattern as TargetsWhere, with ordinals 0 to 3 matching the four selected columns.
        /// </summary>
        private static List<SAAFeature> FeaturesWhere(string condition, params object[] nameValuePairs)
        {
            return ConfigDb.List("SELECT f.FeatureID, f.FeatureGUID, f.FeatureName, f.FeatureFeatureSourceID FROM tblFeature f WHERE "
                + condition + " ORDER BY f.FeatureID", r => new SAAFeature
                {
                    FeatureID = r.GetInt32(0),
                    FeatureGUID = r.GetString(1),
                    FeatureName = ConfigDb.Text(r, 2),
                    FeatureSourceID = r.GetInt32(3)
                }, nameValuePairs);
        }

        public static SAAFeature FeatureGetByID(int featureID)
        {
            // FirstOrDefault gives null when no feature has this ID.
            return FeaturesWhere("f.FeatureID = @id", "@id", featureID).FirstOrDefault();
        }

        /// <summary>The target with this GUID, or null.</summary>
        public static SAATarget FeatureTargetGetByGuid(string targetGuid)
        {
            // lower() on both sides makes the match ignore case; for example, "ABC" finds a stored
            // "abc".
            return TargetsWhere("lower(t.FeatureTargetGUID) = lower(@guid)", "@guid", targetGuid).FirstOrDefault();
        }

        public static IEnumerable<SAATarget> FeatureTargetsGetByGuidList(List<string> targetGuids)
        {
            // The joined string is lowered before it is split, so every GUID in the list matches
            // regardless of case.
            return TargetsWhere("lower(t.FeatureTargetGUID) = ANY (string_to_array(lower(@guids), ','))", "@guids", ConfigDb.Join(targetGuids));
        }

        /// <summary>The features that the targets (by GUID) launch.</summary>
        public static IEnumerable<SAAFeature> FeaturesGetByTargetGuidList(List<string> targetGuids)
        {
            // Returns each launching feature once, because IN collapses repeats: two matching
            // targets of the same feature give one feature.
            return FeaturesWhere("f.FeatureID IN (SELECT FeatureTargetFeatureID FROM tblFeatureTarget WHERE lower(FeatureTargetGUID) = ANY (string_to_array(lower(@guids), ',')))",
                "@guids", ConfigDb.Join(targetGuids));
        }

        public static IEnumerable<SAATarget> TargetGetListOfGivenType(TargetType targetType)
        {
            return TargetsWhere("t.FeatureTargetFeatureTargetType = @type", "@type", targetType);
        }

        public static IEnumerable<SAATarget> TargetGetListOfGivenTypeForRoles(TargetType targetType, string[] roleNames)
        {
            // Keeps targets of the given type whose feature is assigned to at least one of the
            // named roles.
            return TargetsWhere("t.FeatureTargetFeatureTargetType = @type AND f.FeatureID " + ROLE_FEATURES,
                "@type", targetType, "@roles", ConfigDb.Join(roleNames));
        }

        public static List<SAATarget> GetFeatureTargetsForUser(int userID)
        {
            return TargetsWhere("f.FeatureID " + USER_FEATURES, "@userID", userID);
        }

        public static List<SAATarget> GetFeatureTargetsForRoles(List<string> roleNames)
        {
            return TargetsWhere("f.FeatureID " + ROLE_FEATURES, "@roles", ConfigDb.Join(roleNames));
        }

        public static List<SAATarget> GetFeatureTargetsForRole(string roleName, TargetType targetType)
        {
            // The single roleName is passed as the whole @roles string, so it is split on commas
            // just as a joined list would be.
            return TargetsWhere("t.FeatureTargetFeatureTargetType = @type AND f.FeatureID " + ROLE_FEATURES,
                "@type", targetType, "@roles", roleName);
        }

        /// <summary>Whether the user may use the feature with this GUID.</summary>
        public static bool HasUserAccessToFeature(int userID, string featureGuid)
        {
            // True when any row matches. The GUID comparison ignores case, and access comes only
            // through the user's roles.
            return FeaturesWhere("lower(f.FeatureGUID) = lower(@guid) AND f.FeatureID " + USER_FEATURES, "@guid", featureGuid, "@userID", userID).Count > 0;
        }

        /// <summary>Whether the user may use the target with this GUID.</summary>
        public static bool HasUserAccessToTarget(int userID, string targetGuid)
        {
            return TargetsWhere("lower(t.FeatureTargetGUID) = lower(@guid) AND f.FeatureID " + USER_FEATURES, "@guid", targetGuid, "@userID", userID).Count > 0;
        }

        /// <summary>Whether the user may use a target of this type with this action.</summary>
        public static bool HasUserAccessToTarget(int userID, TargetType targetType, string action)
        {
            // Type and action must both match, with the action ignoring case. One matching target
            // is enough.
            return TargetsWhere("t.FeatureTargetFeatureTargetType = @type AND lower(t.FeatureTargetAction) = lower(@action) AND f.FeatureID " + USER_FEATURES,
                "@type", targetType, "@action", action, "@userID", userID).Count > 0;
        }

        /// <summary>The features the named roles are assigned to, with all feature groups and those features' places in them.</summary>
        public static List<SAAFeature> GetGroupedFeaturesForRoles(string[] roleNames, out List<SAAGroup> groups, out List<SAAGroupFeatureRelation> relations)
        {
            List<SAAFeature> features = FeaturesWhere("f.FeatureID " + ROLE_FEATURES, "@roles", ConfigDb.Join(roleNames));
            // groups holds every group, including groups that contain none of these features. Only
            // relations is limited to the returned features.
            groups = GetFeatureGroups();
            relations = GetGroupRelations(features);
            return features;
        }

        /// <summary>Every feature with its targets, with all feature groups and the features' places in them.</summary>
        public static List<SAAFeature> GetGroupedFeaturesWithTargets(out List<SAAGroup> groups, out List<SAAGroupFeatureRelation> relations)
        {
            List<SAAFeature> features = FeaturesWhere("TRUE");
            // Targets are loaded in one query and grouped by FeatureID. The lookup yields an empty
            // sequence for a feature without targets, so every Targets list is non-null.
            ILookup<int, SAATarget> targets = TargetsWhere("TRUE").ToLookup(t => t.FeatureID);
            features.ForEach(f => f.Targets = targets[f.FeatureID].ToList());
            groups = GetFeatureGroups();
            relations = GetGroupRelations(features);
            return features;
        }

        private static List<SAAGroup> GetFeatureGroups()
        {
            return ConfigDb.List("SELECT FeatureGroupID, FeatureGroupName, FeatureGroupParentGroupID FROM tblFeatureGroup ORDER BY FeatureGroupID", r => new SAAGroup
            {
                GroupID = r.GetInt32(0),
                GroupName = r.GetString(1),
                ParentGroupID = r.IsDBNull(2) ? (int?)null : r.GetInt32(2)
            });
        }

        private static List<SAAGroupFeatureRelation> GetGroupRelations(List<SAAFeature> features)
        {
            // The feature IDs are joined into one string and cast to int[] in SQL, which limits
            // the links to the features just returned.
            return ConfigDb.List("SELECT FeatureGroupID, FeatureID FROM refFeatureGroupFeature WHERE FeatureID = ANY (string_to_array(@ids, ',')::int[]) ORDER BY FeatureGroupID, FeatureID",
                r => new SAAGroupFeatureRelation { GroupID = r.GetInt32(0), FeatureID = r.GetInt32(1) }, "@ids", ConfigDb.Join(features.Select(f => f.FeatureID)));
        }
    }
}
