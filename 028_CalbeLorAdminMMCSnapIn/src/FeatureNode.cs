using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Others;
using Action = Microsoft.ManagementConsole.Action;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// A feature under the features node: its list shows its targets (FeatureTargetsMMCListView); the feature is edited
    /// (AddEditFeatureManualForm) and its roles chosen (ManageRolesForFeature) from here.
    /// </summary>
    public class FeatureNode : BaseNode
    {
        private const string EDIT_FEATURE = "EditFeature";
        private const string AUTHORISE_ROLES = "AuthoriseRoles";

        public FeatureNode(int featureID)
            : base(IconEnumeration.FeatureNew)
        {
            this.FeatureID = featureID;
            this.Tag = featureID;
            this.EnabledStandardVerbs = StandardVerbs.Refresh;
            this.ActionsPaneItems.Add(new Action("Feature Properties...", "Edit the feature's name and GUID", (int)IconEnumeration.Update, EDIT_FEATURE));
            this.ActionsPaneItems.Add(new Action("Authorise Roles...", "Choose the roles that may use the feature", (int)IconEnumeration.Role, AUTHORISE_ROLES));
            MmcListViewDescription view = new MmcListViewDescription();
            view.DisplayName = "Targets";
            view.ViewType = typeof(FeatureTargetsMMCListView);
            this.ViewDescriptions.Add(view);
            this.ViewDescriptions.DefaultIndex = 0;
        }

        public int FeatureID { get; private set; }

        /// <summary>The node of all features, which holds the data.</summary>
        public FeaturesNode Features
        {
            get { return (FeaturesNode)this.Parent; }
        }

        public FeatureTree.tblFeatureRow Feature
        {
            get { return Features.Data.tblFeature.FindByFeatureID(FeatureID); }
        }

        /// <summary>
        /// The feature's tag as the target form reads it: FC a core feature, FM a user defined one, FA an add-on's.
        /// </summary>
        public string FeatureTag
        {
            get
            {
                switch ((FeatureSourceEnum)Feature.FeatureFeatureSourceID)
                {
                    case FeatureSourceEnum.User2: return "FM";
                    case FeatureSourceEnum.AddOn3: return "FA";
                    default: return "FC";
                }
            }
        }

        /// <summary>Shows the feature as read; its targets list reloads.</summary>
        public void Show(FeatureTree.tblFeatureRow row)
        {
            if (this.DisplayName != row.FeatureName)
                this.DisplayName = row.FeatureName;
            RefreshList();
        }

        protected override void OnRefresh(AsyncStatus status)
        {
            Features.LoadFeatures();
        }

        protected override void OnAction(Action action, AsyncStatus status)
        {
            Form form;
            switch ((string)action.Tag)
            {
                case EDIT_FEATURE:
                    form = new AddEditFeatureManualForm(Features.Data, FeatureID);
                    break;
                case AUTHORISE_ROLES:
                    form = new ManageRolesForFeature(FeatureID, Feature.FeatureName);
                    break;
                default:
                    return;
            }
            using (form)
            {
                if (this.SnapIn.Console.ShowDialog(form) == DialogResult.OK)
                    Features.LoadFeatures();
            }
        }
    }
}
