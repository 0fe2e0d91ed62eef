/*
 * Lets an alert configuration row look up the roles and users it notifies for one notification
 * type. Each lookup follows the link rows in the same AlertForEdit data set to the role or user
 * rows they point to.
 */
using System.Linq;

namespace CalbeLorAdmin.DBSchema.Alerts
{
    /// <summary>
    /// The roles and users an alert notifies, by notification type (1 = e-mail).
    /// </summary>
    public partial class AlertForEdit
    {
        public partial class tblAlertConfigurationRow
        {
            public tblRoleRow[] FindRolesByNotificationType(int notificationType)
            {
                AlertForEdit ds = (AlertForEdit)Table.DataSet;
                // The RowState test comes first because reading a column of a Deleted row throws,
                // and it also hides pending removals. A link whose role is not loaded in tblRole
                // is dropped rather than returned as null. A type with no links gives an empty
                // array.
                return ds.refAlertConfigurationRole
                    .Where(r => r.RowState != System.Data.DataRowState.Deleted && r.AlertConfigurationID == AlertConfigurationID && r.AlertConfigurationRoleNotificationType == notificationType)
                    .Select(r => ds.tblRole.FindByRoleID(r.RoleID)).Where(r => r != null).ToArray();
            }

            public tblUserRow[] FindUsersByNotificationType(int notificationType)
            {
                AlertForEdit ds = (AlertForEdit)Table.DataSet;
                // Same rules as the role lookup: deleted links are skipped and users missing from
                // tblUser are dropped.
                return ds.refAlertConfigurationUser
                    .Where(r => r.RowState != System.Data.DataRowState.Deleted && r.AlertConfigurationID == AlertConfigurationID && r.AlertConfigurationUserNotificationType == notificationType)
                    .Select(r => ds.tblUser.FindByUserID(r.UserID)).Where(u => u != null).ToArray();
            }
        }
    }
}
