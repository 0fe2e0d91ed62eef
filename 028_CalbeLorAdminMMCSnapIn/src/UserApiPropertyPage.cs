/*
 * Edits, with one check box, whether a user is an API user. Saving sends the flag to the admin
 * service and, on success, updates the user and the list row.
 */
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Users;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>A user's access to the site's API, as the list's API User column shows it.</summary>
    public class UserApiPropertyPage : UserEditPage
    {
        private readonly CheckBox apiUser;

        public UserApiPropertyPage(UserForEdit user, ResultNode rn, UsersMMCListView lv, string title)
            : base(user, rn, lv, title)
        {
            apiUser = Add(new CheckBox { Text = "&API user: may work with the site's API", AutoSize = true, Checked = User.IsAPIUser != 0 });
            apiUser.CheckedChanged += (s, e) => Changed();
        }

        protected override bool Save()
        {
            // The flag is stored as an integer: checked is 1 and unchecked is 0, and any non-zero
            // value loads as checked.
            int isAPIUser = apiUser.Checked ? 1 : 0;
            LockingInfo info;
            if (SrvcAcc.UserChangeAPIUserFlag(this.Control, User.UserID, isAPIUser, User.OpLock, out info))
                return false;
            Saved(info);
            User.IsAPIUser = isAPIUser;
            if (Row != null)
                Row.SubItemDisplayNames[6] = apiUser.Checked ? "Yes" : "No";
            return true;
        }
    }
}
