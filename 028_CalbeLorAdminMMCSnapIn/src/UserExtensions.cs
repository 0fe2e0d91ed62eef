/*
 * Builds MMC result-pane nodes for user rows and chooses each user's icon. ImageIndex picks an
 * icon in a fixed precedence: disabled, then system account, then administrator, otherwise a plain
 * user. The UserForEdit overload hands its first tblUser row to the row overload. CreateNode adds
 * sub-items in a fixed order (ID, name, roles, admin, availability, web, API) and sets the icon
 * through the list-row ImageIndex.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    public static class UserExtensions
    {
        /// <summary>
        /// Text for the availability column; CreateNode writes Disabled when the Disabled field is
        /// 1 and Enabled otherwise.
        /// </summary>
        public const string AvailabilityEnabledStatus = "Enabled";
        public const string AvailabilityDisabledStatus = "Disabled";

        private const int ManagerDbKey = 1;

        public static IconEnumeration ImageIndex(this CalbeLorAdmin.DBSchema.Users.UserList.tblUserRow user)
        {
            var imageIndex = IconEnumeration.User;

            // A null row gets the plain User icon.
            if (user == null) return imageIndex;

            // The first matching check wins, so a user with Disabled=1 and IsAdministrator=1 gets
            // UserDisabled, not AdminUser.
            if (user.Disabled == 1)
                imageIndex = IconEnumeration.UserDisabled;
            else if (user.IsSystemAccount)
                imageIndex = IconEnumeration.Locked;
            else if (user.IsAdministrator == 1)
                imageIndex = IconEnumeration.AdminUser;
            else
                imageIndex = IconEnumeration.User;

            return imageIndex;
        }

        public static IconEnumeration ImageIndex(this CalbeLorAdmin.DBSchema.Users.UserForEdit user)
        {
            var imageIndex = IconEnumeration.User;

            if (user != null && user.tblUser[0] != null)
                imageIndex = user.tblUser[0].ImageIndex();

            return imageIndex;
        }

        public static IconEnumeration ImageIndex(this CalbeLorAdmin.DBSchema.Users.UserForEdit.tblUserRow user)
        {
            var imageIndex = IconEnumeration.User;

            // This overload has no null guard, so the row passed in must be non-null; the
            // precedence is the same as in the list-row overload.
            if (user.Disabled == 1)
                imageIndex = IconEnumeration.UserDisabled;
            else if (user.IsSystemAccount)
                imageIndex = IconEnumeration.Locked;
            else if (user.IsAdministrator == 1)
                imageIndex = IconEnumeration.AdminUser;
            else
                imageIndex = IconEnumeration.User;
            return imageIndex;
        }

        public static ResultNode CreateNode(this CalbeLorAdmin.DBSchema.Users.UserList.tblUserRow user)
        {
            // mimer functionality, create a result pane node
            ResultNode resultNode = new ResultNode()
            {
                DisplayName = user.UserLoginName
            };

            NodeSubItemDisplayNameCollection nodeSubItemDisplayNames = resultNode.SubItemDisplayNames;

            nodeSubItemDisplayNames.Add(user.UserID.ToString());

            // A null UserName still adds an empty entry, so the later values keep their column
            // positions.
            if (!user.IsUserNameNull())
                nodeSubItemDisplayNames.Add(user.UserName.ToString());
            else
                nodeSubItemDisplayNames.Add(String.Empty); 

            // An empty role list shows a placeholder instead of a blank column.
            if (user.ListOfRoles.Length == 0)
                nodeSubItemDisplayNames.Add("No roles assigned");
            else
            {
                // Commas become spaces, and a trailing space is left: "Admin,Editor" becomes
                // "Admin Editor ".
                var roles = user.ListOfRoles.Split(',');

                var sb = new StringBuilder();

                foreach (string r in roles)
                {
                    sb.Append(r + " ");
                }

                nodeSubItemDisplayNames.Add(sb.ToString());
            }

            var isAdmin = user.IsAdministrator == 1 ? "Yes" : "No";

            nodeSubItemDisplayNames.Add(isAdmin);

            var isAvailable = user.Disabled == 1 ? AvailabilityDisabledStatus : AvailabilityEnabledStatus;

            nodeSubItemDisplayNames.Add(isAvailable);

            resultNode.ImageIndex = Convert.ToInt32(user.ImageIndex());

            // Only a value of 1 shows Yes; any other value shows No, and the API flag below
            // follows the same rule.
            var isWeb = user.UserIsWebUser == 1 ? "Yes" : "No";

            nodeSubItemDisplayNames.Add(isWeb);

            var isApi = user.IsAPIUser == 1 ? "Yes" : "No";

            nodeSubItemDisplayNames.Add(isApi);

            return resultNode;
        }
    }
}
