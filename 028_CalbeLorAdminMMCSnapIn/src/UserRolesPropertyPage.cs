/*
 * Edits a user's role memberships as a checked list of all roles. Saving sends the checked role
 * IDs to the admin service. On success, the local links are rebuilt from those IDs and
 * UserRolesUpdate is raised with the page's list view, so listeners can refresh their nodes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Users;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>The roles a user is a member of; raises UserRolesUpdate once they change.</summary>
    public class UserRolesPropertyPage : UserEditPage
    {
        private readonly CheckedListBox roles;

        /// <summary>Raised after the user's roles have been saved.</summary>
        public event RefreshNodesEventHandler UserRolesUpdate;

        public UserRolesPropertyPage(UserForEdit user, ResultNode rn, UsersMMCListView lv, string title)
            : base(user, rn, lv, title)
        {
            Add(new Label { Text = "&Member of:", AutoSize = true });
            roles = Add(new CheckedListBox { Width = 300, Height = 250, CheckOnClick = true, DisplayMember = "RoleName" });
            foreach (UserForEdit.tblRoleRow role in user.tblRole)
                roles.Items.Add(role, user.refUserRole.Any(r => r.RoleID == role.RoleID));
            roles.ItemCheck += (s, e) => Changed();
        }

        protected override bool Save()
        {
            List<int> roleIDs = roles.CheckedItems.Cast<UserForEdit.tblRoleRow>().Select(r => r.RoleID).ToList();
            LockingInfo info;
            // A failed update returns false before any local change is made or the event is
            // raised.
            if (SrvcAcc.UserUpdateRolesAssignment(this.Control, User.UserID, roleIDs, User.OpLock, out info))
                return false;
            Saved(info);
            user.refUserRole.Clear();
            roleIDs.ForEach(id => user.refUserRole.AddrefUserRoleRow(User.UserID, id));
            OnUserRolesUpdate();
            return true;
        }

        protected virtual void OnUserRolesUpdate()
        {
            // Copied to a local first, so a handler removed between the check and the call cannot
            // leave it null.
            RefreshNodesEventHandler handler = UserRolesUpdate;
            if (handler != null)
                handler(this, new RefreshNodesEventArgs(listView));
        }
    }
}
