/*
 * Loads the full list of recorded features and the full list of feature targets into their typed
 * data sets. Both lists are ordered by ID and run on a connection of their own.
 */
using CalbeLorAdmin.DBSchema.Others;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>The features recorded in the configuration database (tblFeature).</summary>
    public static partial class Features
    {
        public static FeatureList FeatureGetList()
        {
            FeatureList ds = new FeatureList();
            // Every row is returned, core and add-on features alike. Each row carries its source
            // ID, so callers can tell the two apart.
            AddOnStore.Load(DatabaseFactory.CreateDefault(), null, ds, ds.tblFeature.TableName, @"
SELECT FeatureID AS ""FeatureID"", FeatureGUID AS ""FeatureGUID"", FeatureName AS ""FeatureName"",
 FeatureFeatureSourceID AS ""FeatureFeatureSourceID"", FeatureFeatureGroupPath AS ""FeatureFeatureGroupPath""
FROM tblFeature ORDER BY FeatureID");
            return ds;
        }
    }

    /// <summary>The feature targets recorded in the configuration database (tblFeatureTarget).</summary>
    public static partial class Targets
    {
        public static TargetList TargetGetList()
        {
            TargetList ds = new TargetList();
            // The inner join adds each target's feature source ID. Because it is an inner join, a
            // target whose FeatureTargetFeatureID matches no feature is left out.
            AddOnStore.Load(DatabaseFactory.CreateDefault(), null, ds, ds.tblFeatureTarget.TableName, @"
SELECT t.FeatureTargetID AS ""FeatureTargetID"", t.FeatureTargetGUID AS ""FeatureTargetGUID"", t.FeatureTargetName AS ""FeatureTargetName"",
 t.FeatureTargetAction AS ""FeatureTargetAction"", t.FeatureTargetDescription AS ""FeatureTargetDescription"",
 t.FeatureTargetFeatureID AS ""FeatureTargetFeatureID"", t.FeatureTargetFeatureTargetType AS ""FeatureTargetFeatureTargetType"",
 t.FeatureTargetLauncher AS ""FeatureTargetLauncher"", t.FeatureTargetWebURL AS ""FeatureTargetWebURL"",
 t.FeatureTargetSearchTag AS ""FeatureTargetSearchTag"", f.FeatureFeatureSourceID AS ""FeatureFeatureSourceID"", t.OpLock AS ""OpLock""
FROM tblFeatureTarget t JOIN tblFeature f ON f.FeatureID = t.FeatureTargetFeatureID ORDER BY t.FeatureTargetID");
            return ds;
        }
    }
}
