/*
 * Edits a user's name in one text box. Saving sends the trimmed name to the admin service and, on
 * success, updates the user and the list's name column.
 */
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Users;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>A user's details page: the user's name, as the list's Name column shows it.</summary>
    public class UserDetailsPropertyPage : UserEditPage
    {
        private readonly TextBox name;

        public UserDetailsPropertyPage(UserForEdit user, ResultNode rn, UsersMMCListView lv, string title)
            : base(user, rn, lv, title)
        {
            Add(new Label { Text = "&Name:", AutoSize = true });
            // A null name loads as an empty box.
            name = Add(new TextBox { Width = 300, Text = User.IsUserNameNull() ? string.Empty : User.UserName });
            name.TextChanged += (s, e) => Changed();
        }

        protected override bool Save()
        {
            // Trimmed, so a name of two spaces is saved as an empty string.
            string userName = name.Text.Trim();
            LockingInfo info;
            if (SrvcAcc.UserChangeName(this.Control, User.UserID, userName, User.OpLock, out info))
                return false;
            Saved(info);
            User.UserName = userName;
            if (Row != null)
                Row.SubItemDisplayNames[1] = userName;
            return true;
        }
    }
}
