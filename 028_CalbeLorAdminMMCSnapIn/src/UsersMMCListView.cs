using System;
using System.Linq;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Users;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The users node's list: one row per user as UserExtensions.CreateNode makes it. The selected user is the one the
    /// node's property sheet opens; the list links the identity provider's users to the site's (LinkUsersForm).
    /// </summary>
    public class UsersMMCListView : MmcListView
    {
        private const string PropertiesAction = "Properties";
        private const string LinkUsersAction = "LinkUsers";

        /// <summary>The users the list shows.</summary>
        public UserList Users { get; private set; }

        protected override void OnInitialize(AsyncStatus status)
        {
            base.OnInitialize(status);
            // The columns of the sub-items CreateNode gives a row, in their order.
            this.Columns[0].Title = "Login Name";
            this.Columns[0].SetWidth(150);
            this.Columns.AddRange(new[]
            {
                new MmcListViewColumn("ID", 50), new MmcListViewColumn("Name", 150), new MmcListViewColumn("Roles", 200),
                new MmcListViewColumn("Administrator", 80), new MmcListViewColumn("Status", 70), new MmcListViewColumn("Web User", 70),
                new MmcListViewColumn("API User", 70)
            });
            this.ActionsPaneItems.Add(new Microsoft.ManagementConsole.Action("Link Users...", "Links the identity provider's users to the site's users",
                (int)IconEnumeration.AddUser, LinkUsersAction));

            UsersNode node = (UsersNode)this.ScopeNode;
            node.ListView = this;
            node.Refreshed += UsersNode_Refreshed;
            FillUsersList();
        }

        protected override void OnShutdown(SyncStatus status)
        {
            ((BaseNode)this.ScopeNode).Refreshed -= UsersNode_Refreshed;
        }

        private void UsersNode_Refreshed(object sender, EventArgs e)
        {
            FillUsersList();
        }

        /// <summary>Loads the users afresh; the list stays empty where they cannot be read.</summary>
        public void FillUsersList()
        {
            this.ResultNodes.Clear();
            UserList users;
            if (SrvcAcc.UserGetList(null, out users))
                return;
            Users = users;
            foreach (UserList.tblUserRow row in users.tblUser)
            {
                ResultNode node = row.CreateNode();
                node.Tag = row.UserID;
                this.ResultNodes.Add(node);
            }
        }

        /// <summary>The row the list now shows for the user; null where it shows none.</summary>
        public ResultNode NodeOf(int userID)
        {
            return this.ResultNodes.FirstOrDefault(n => n.Tag is int && (int)n.Tag == userID);
        }

        protected override void OnSelectionChanged(SyncStatus status)
        {
            if (this.SelectedNodes.Count != 1)
            {
                this.SelectionData.Clear();
                return;
            }
            ResultNode selected = this.SelectedNodes[0];
            UsersNode node = (UsersNode)this.ScopeNode;
            node.userID = (int)selected.Tag;
            node.userLogin = selected.DisplayName;
            node.resultNode = selected;
            this.SelectionData.Update(selected, false, null, selected.DisplayName);
            RefreshContextMenuForSelectedNode();
        }

        /// <summary>The actions the selected user offers, after its row changed.</summary>
        public void RefreshContextMenuForSelectedNode()
        {
            this.SelectionData.ActionsPaneItems.Clear();
            if (this.SelectedNodes.Count == 1)
                this.SelectionData.ActionsPaneItems.Add(new Microsoft.ManagementConsole.Action("Properties", "Shows the user's properties",
                    (int)IconEnumeration.User, PropertiesAction));
        }

        /// <summary>Properties: the users node opens the selected user's sheet (it loads the user the selection named).</summary>
        protected override void OnSelectionAction(Microsoft.ManagementConsole.Action action, AsyncStatus status)
        {
            if ((string)action.Tag == PropertiesAction)
                this.ScopeNode.ShowPropertySheet(this.SelectedNodes[0].DisplayName + " Properties");
        }

        protected override void OnAction(Microsoft.ManagementConsole.Action action, AsyncStatus status)
        {
            if ((string)action.Tag != LinkUsersAction)
                return;
            using (LinkUsersForm form = new LinkUsersForm())
                this.SnapIn.Console.ShowDialog(form);
            FillUsersList();
        }
    }
}
