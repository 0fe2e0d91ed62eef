/*
 * Builds MMC result-pane nodes for roles. Both role-row overloads pass name, ID and user count to
 * the public string/int overload. That overload sets the role icon, stores the role ID in Tag, and
 * adds the ID and the user count as sub-item columns.
 */
using System;
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Extensions for convenience routines related to roles.
    /// </summary>
    public static class RoleExtensions
    {
        public static ResultNode CreateNode(this CalbeLorAdmin.DBSchema.Roles.RoleList.tblRoleRow role)
        {
            // A null UserCount is shown as 0 rather than read from the row.
            return CreateNode(role.RoleName, role.RoleID, role.IsUserCountNull() ? 0 : role.UserCount);
        }
        public static ResultNode CreateNode(this CalbeLorAdmin.DBSchema.Roles.Role4Edit.tblRoleRow role)
	    {
            return CreateNode(role.RoleName, role.RoleID, role.IsUserCountNull() ? 0 : role.UserCount);
	    }

        public static ResultNode CreateNode(string roleName, int roleID, int userCount)
	    {
		    // mimer functionality, create a result pane node
		    ResultNode resultNode = new ResultNode()
		    {
			    DisplayName = roleName,
			    ImageIndex = Convert.ToInt32(IconEnumeration.Role),
			    Tag = roleID
		    };

		    NodeSubItemDisplayNameCollection nodeSubItemDisplayNames = resultNode.SubItemDisplayNames;
            // The order of these Add calls sets which column each value fills: ID first, then user
            // count.
            nodeSubItemDisplayNames.Add(roleID.ToString());
            nodeSubItemDisplayNames.Add(userCount.ToString());
		    return resultNode;
	    }
    }
}
