using System.Linq;

namespace CalbeLorAdmin.DBSchema.Roles
{
    /// <summary>
    /// Walks the feature-group tree of a role being edited: groups hang under their parent group, and
    /// features sit in groups through refFeatureGroupFeature.
    /// </summary>
    public partial class RoleForEdit
    {
        public partial class tblFeatureGroupDataTable
        {
            /// <summary>The groups with no parent group.</summary>
            public tblFeatureGroupRow[] GetRootGroups()
            {
                return this.Where(g => g.IsFeatureGroupParentGroupIDNull()).ToArray();
            }
        }

        public partial class tblFeatureRow
        {
            /// <summary>The groups this feature sits in.</summary>
            public tblFeatureGroupRow[] GetRelatedGroups()
            {
                return GetrefFeatureGroupFeatureRows().Select(r => r.tblFeatureGroupRow).Where(g => g != null).ToArray();
            }
        }

        public partial class tblFeatureGroupRow
        {
            /// <summary>The group above this one, or null at the top.</summary>
            public tblFeatureGroupRow GetParentGroup()
            {
                return tblFeatureGroupRowParent;
            }

            /// <summary>The groups directly under this one.</summary>
            public tblFeatureGroupRow[] GetChildGroups()
            {
                return GettblFeatureGroupRows();
            }

            /// <summary>The features in this group.</summary>
            public tblFeatureRow[] GetRelatedFeatures()
            {
                return GetrefFeatureGroupFeatureRows().Select(r => r.tblFeatureRow).Where(f => f != null).ToArray();
            }
        }
    }
}
