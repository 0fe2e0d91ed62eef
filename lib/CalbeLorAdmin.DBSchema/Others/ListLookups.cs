using System;
using System.Linq;

namespace CalbeLorAdmin.DBSchema.Others
{
    public partial class FeatureList
    {
        /// <summary>The feature with this GUID (case ignored), or null.</summary>
        public tblFeatureRow GetRowByGuid(string guid)
        {
            return tblFeature.Cast<tblFeatureRow>().FirstOrDefault(r => !r.IsFeatureGUIDNull() && string.Equals(r.FeatureGUID, guid, StringComparison.OrdinalIgnoreCase));
        }
    }

    public partial class TargetList
    {
        /// <summary>The target with this GUID (case ignored), or null.</summary>
        public tblFeatureTargetRow GetRowByGuid(string guid)
        {
            return tblFeatureTarget.Cast<tblFeatureTargetRow>().FirstOrDefault(r => !r.IsFeatureTargetGUIDNull() && string.Equals(r.FeatureTargetGUID, guid, StringComparison.OrdinalIgnoreCase));
        }
    }
}
