/*
 * Reads the feature tree through SrvcAcc.FeatureGetTree, keeps it in Data and keeps one
 * FeatureNode child per feature in step with it. The tree is loaded in the constructor, on Refresh
 * and after a feature is added, and FeatureTargetsMMCListView calls LoadFeatures after changing
 * targets. Data is therefore the copy every feature view reads from.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using Action = Microsoft.ManagementConsole.Action;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The node of the site's features: one child node (FeatureNode) per feature, whose list shows its targets. A user
    /// defined feature is added here (AddEditFeatureManualForm).
    /// </summary>
    public class FeaturesNode : BaseNode
    {
        private const string ADD_FEATURE = "AddUserDefinedFeature";

        public FeaturesNode()
            : base(IconEnumeration.FeatureNew)
        {
            this.DisplayName = "Features";
            this.HelpTopic = new HelpTopic("FeaturesNode").FullPath;
            // Refresh is the only standard verb enabled; it reaches OnRefresh, which rereads the
            // tree.
            this.EnabledStandardVerbs = StandardVerbs.Refresh;
            this.ViewDescriptions.Add(new MessageViewDescription { DisplayName = "Features", IconId = MessageViewIcon.Information,
                BodyText = "Select a feature to see its targets; features are authorised for roles on the Roles node." });
            this.ViewDescriptions.DefaultIndex = 0;
            this.ActionsPaneItems.Add(new Action(txtres.Page_Features_AddUserDefinedFeature + "...", txtres.Page_Features_AddUserDefinedFeature, (int)IconEnumeration.AddNew, ADD_FEATURE));
            LoadFeatures();
        }

        /// <summary>The features with their targets, as last read.</summary>
        public FeatureTree Data { get; private set; }

        /// <summary>
        /// Reads the features again: a node per feature, kept where the feature stays, and the targets lists reloaded.
        /// </summary>
        public void LoadFeatures()
        {
            FeatureTree data;
            // A true result leaves both Data and the children as they were.
            if (SrvcAcc.FeatureGetTree(null, out data))
                return;
            Data = data;
            // Existing nodes are indexed by FeatureID before any are removed, so a feature that
            // remains keeps its node instead of getting a new one.
            Dictionary<int, FeatureNode> nodes = this.Children.OfType<FeatureNode>().ToDictionary(n => n.FeatureID);
            // Walking backwards keeps the indexes valid while RemoveAt drops the children whose
            // feature is missing from the new data.
            for (int i = this.Children.Count - 1; i >= 0; i--)
                if (data.tblFeature.FindByFeatureID(((FeatureNode)this.Children[i]).FeatureID) == null)
                    this.Children.RemoveAt(i);
            foreach (FeatureTree.tblFeatureRow row in data.tblFeature)
            {
                FeatureNode node;
                if (!nodes.TryGetValue(row.FeatureID, out node))
                {
                    node = new FeatureNode(row.FeatureID);
                    this.Children.Add(node);
                }
                // Every node, whether kept or new, is passed its current row.
                node.Show(row);
            }
        }

        protected override void OnRefresh(AsyncStatus status)
        {
            LoadFeatures();
        }

        protected override void OnAction(Action action, AsyncStatus status)
        {
            if ((string)action.Tag != ADD_FEATURE)
                return;
            // Opened with the last Data read and FeatureSourceEnum.User2; the tree is reread only
            // on OK.
            using (AddEditFeatureManualForm form = new AddEditFeatureManualForm(Data, FeatureSourceEnum.User2, 0))
            {
                if (this.SnapIn.Console.ShowDialog(form) == DialogResult.OK)
                    LoadFeatures();
            }
        }
    }
}
