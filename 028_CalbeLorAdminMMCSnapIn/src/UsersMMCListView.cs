using System;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Users;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The users node's list: one row per user with their name and roles. The selected user is the one the node's
    /// property sheet opens.
    /// </summary>
    public class UsersMMCListView : MmcListView
    {
        /// <summary>The users the list shows.</summary>
        public UserList Users { get; private set; }

        protected override void OnInitialize(AsyncStatus status)
        {
            base.OnInitialize(status);
            this.Columns[0].Title = "Login Name";
            this.Columns[0].SetWidth(200);
            this.Columns.Add(new MmcListViewColumn("Name", 200));
            this.Columns.Add(new MmcListViewColumn("Roles", 300));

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
                ResultNode node = new ResultNode { DisplayName = row.UserLoginName, Tag = row.UserID };
                node.SubItemDisplayNames.Add(row.IsUserNameNull() ? string.Empty : row.UserName);
                node.SubItemDisplayNames.Add(row.IsListOfRolesNull() ? string.Empty : row.ListOfRoles);
                this.ResultNodes.Add(node);
            }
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
        }
    }
}
