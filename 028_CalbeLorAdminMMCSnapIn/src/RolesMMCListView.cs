/*
 * Fills the roles node's result pane from the admin service. When exactly one role is selected, it
 * offers an action that opens ManageFeaturesForRoleForm. The list is loaded when the view
 * initialises, again whenever the scope node raises Refreshed, and again after the dialog closes
 * with OK. The Refreshed handler is hooked in OnInitialize and unhooked in OnShutdown, so a closed
 * view is never refilled.
 */
using System;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Roles;
using CalbeLorAdmin.Kernel;
using Action = Microsoft.ManagementConsole.Action;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The roles node's list: one row per role (RoleExtensions.CreateNode) with its ID and number of users. The selected
    /// role's features are authorised with ManageFeaturesForRoleForm.
    /// </summary>
    public class RolesMMCListView : MmcListView
    {
        /// <summary>
        /// Tag carried by the action; OnSelectionAction compares against it to recognise the
        /// action.
        /// </summary>
        private const string AUTHORISE_FEATURES = "AuthoriseFeatures";

        protected override void OnInitialize(AsyncStatus status)
        {
            base.OnInitialize(status);
            this.Columns[0].Title = "Role";
            this.Columns[0].SetWidth(250);
            this.Columns.Add(new MmcListViewColumn("ID", 60));
            this.Columns.Add(new MmcListViewColumn("Users", 60));
            ((BaseNode)this.ScopeNode).Refreshed += RolesNode_Refreshed;
            FillRolesList();
        }

        protected override void OnShutdown(SyncStatus status)
        {
            ((BaseNode)this.ScopeNode).Refreshed -= RolesNode_Refreshed;
        }

        private void RolesNode_Refreshed(object sender, EventArgs e)
        {
            FillRolesList();
        }

        /// <summary>Loads the roles afresh; the list stays empty where they cannot be read.</summary>
        public void FillRolesList()
        {
            // Cleared first, so when the read fails the list is left empty rather than showing
            // stale roles.
            this.ResultNodes.Clear();
            RoleList roles;
            if (SrvcAcc.RoleGetList(null, out roles))
                return;
            foreach (RoleList.tblRoleRow role in roles.tblRole)
                this.ResultNodes.Add(role.CreateNode());
        }

        protected override void OnSelectionChanged(SyncStatus status)
        {
            // The action needs exactly one role; with none or several selected, the selection data
            // is cleared.
            if (this.SelectedNodes.Count != 1)
            {
                this.SelectionData.Clear();
                return;
            }
            ResultNode selected = this.SelectedNodes[0];
            this.SelectionData.Update(selected, false, null, selected.DisplayName);
            // Cleared before adding, so repeated selections do not stack copies of the action.
            this.SelectionData.ActionsPaneItems.Clear();
            this.SelectionData.ActionsPaneItems.Add(new Action("Authorise Features...", "Choose the features the role may use", (int)IconEnumeration.FeatureNew, AUTHORISE_FEATURES));
        }

        protected override void OnSelectionAction(Action action, AsyncStatus status)
        {
            if ((string)action.Tag != AUTHORISE_FEATURES)
                return;
            RoleForEdit role;
            // The selected node's Tag is read as the role's ID. If the role cannot be loaded for
            // editing, no dialog opens.
            if (SrvcAcc.RoleGetForEditByID(null, (int)this.SelectedNodes[0].Tag, out role))
                return;
            using (ManageFeaturesForRoleForm form = new ManageFeaturesForRoleForm(role, null))
            {
                if (this.SnapIn.Console.ShowDialog(form) == DialogResult.OK)
                    FillRolesList();
            }
        }
    }
}
