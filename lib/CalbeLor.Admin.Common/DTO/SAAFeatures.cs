using System.Collections.Generic;
using Sage.Common.Contracts;

namespace CalbeLor.Admin.Common.DTO
{
    /// <summary>A role of the site (tblRole).</summary>
    public class SAARole
    {
        public int RoleID { get; set; }

        public string RoleName { get; set; }
    }

    /// <summary>A feature (tblFeature) and, where asked for, the targets that launch it.</summary>
    public class SAAFeature
    {
        public int FeatureID { get; set; }

        public string FeatureGUID { get; set; }

        public string FeatureName { get; set; }

        public int FeatureSourceID { get; set; }

        public List<SAATarget> Targets { get; set; }
    }

    /// <summary>A feature target (tblFeatureTarget): what the client launches, and how.</summary>
    public class SAATarget
    {
        public int TargetID { get; set; }

        public string TargetGUID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Action { get; set; }

        public string Launcher { get; set; }

        public TargetType TargetType { get; set; }

        public string WebURL { get; set; }

        public string SearchTag { get; set; }

        public int FeatureID { get; set; }

        public string FeatureGUID { get; set; }
    }

    /// <summary>A feature group (tblFeatureGroup); top-level groups have no parent.</summary>
    public class SAAGroup
    {
        public int GroupID { get; set; }

        public string GroupName { get; set; }

        public int? ParentGroupID { get; set; }
    }

    /// <summary>A feature's membership of a group (refFeatureGroupFeature).</summary>
    public class SAAGroupFeatureRelation
    {
        public int GroupID { get; set; }

        public int FeatureID { get; set; }
    }
}
