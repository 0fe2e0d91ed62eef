using System.Data;

namespace CalbeLorAdmin.DBSchema.AddOns
{
    // NewMerged: the conflict lists of one kind taken out of a DataSet that holds all conflict tables
    // (what the installer hands back after checking an add-on).

    public partial class RequirementConflicts
    {
        public static RequirementConflicts NewMerged(DataSet all)
        {
            RequirementConflicts conflicts = new RequirementConflicts();
            conflicts.Merge(all, false, MissingSchemaAction.Ignore);
            return conflicts;
        }
    }

    public partial class FileNameConflicts
    {
        public static FileNameConflicts NewMerged(DataSet all)
        {
            FileNameConflicts conflicts = new FileNameConflicts();
            conflicts.Merge(all, false, MissingSchemaAction.Ignore);
            return conflicts;
        }
    }

    public partial class FeatureConflicts
    {
        public static FeatureConflicts NewMerged(DataSet all)
        {
            FeatureConflicts conflicts = new FeatureConflicts();
            conflicts.Merge(all, false, MissingSchemaAction.Ignore);
            return conflicts;
        }
    }
}
