/*
 * Lists, loads, saves and deletes alert configurations and their receivers. AlertGetForEditByID
 * fills one data set with the alert, its three receiver tables, and every user and role to choose
 * from. AlertUpdateGeneral inserts new alerts or updates existing ones under an OpLock check and
 * returns the new ID and stamp. AlertUpdateNotification replaces all receivers in one transaction.
 */
using System.Data;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Alerts;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>
    /// The site's alerts (tblAlertConfiguration) and who each tells (refAlertConfigurationUser, refAlertConfigurationRole,
    /// tblAlertConfigurationEmail), as the admin console edits them.
    /// </summary>
    public static class Alerts
    {
        /// <summary>
        /// The constant already ends with its FROM clause, so callers append only WHERE or ORDER
        /// BY. COALESCE turns a NULL message into an empty string.
        /// </summary>
        private const string ALERT_COLUMNS = @"AlertConfigurationID AS ""AlertConfigurationID"", AlertConfigurationName AS ""AlertConfigurationName"",
 AlertConfigurationAlertType AS ""AlertConfigurationAlertType"", COALESCE(AlertConfigurationMessage, '') AS ""AlertConfigurationMessage"",
 AlertConfigurationIsEnabled AS ""AlertConfigurationIsEnabled"", AlertConfigurationPollingTimeInSec AS ""AlertConfigurationPollingTimeInSec"",
 AlertConfigurationRunOnlyOnce AS ""AlertConfigurationRunOnlyOnce"", OpLock AS ""OpLock"" FROM tblAlertConfiguration";

        /// <summary>Every alert (no receivers).</summary>
        public static AlertForEdit AlertGetList()
        {
            AlertForEdit ds = new AlertForEdit();
            // The ID follows the name in the sort, so alerts with equal names keep a fixed order.
            ConfigDb.Load(ds, ds.tblAlertConfiguration.TableName, "SELECT " + ALERT_COLUMNS + " ORDER BY AlertConfigurationName, AlertConfigurationID");
            return ds;
        }

        /// <summary>The alert and its receivers, with the users and roles it may tell; no alert row where there is none.</summary>
        public static AlertForEdit AlertGetForEditByID(int alertID)
        {
            AlertForEdit ds = new AlertForEdit();
            // The same @id filters the alert and its three receiver tables.
            ConfigDb.Load(ds, ds.tblAlertConfiguration.TableName, "SELECT " + ALERT_COLUMNS + " WHERE AlertConfigurationID = @id", "@id", alertID);
            ConfigDb.Load(ds, ds.tblAlertConfigurationEmail.TableName, @"SELECT AlertConfigurationEmailID AS ""AlertConfigurationEmailID"",
 AlertConfigurationID AS ""AlertConfigurationID"", AlertConfigurationEmail AS ""AlertConfigurationEmail"" FROM tblAlertConfigurationEmail WHERE AlertConfigurationID = @id",
                "@id", alertID);
            ConfigDb.Load(ds, ds.refAlertConfigurationUser.TableName, @"SELECT AlertConfigurationID AS ""AlertConfigurationID"", UserID AS ""UserID"",
 AlertConfigurationUserNotificationType AS ""AlertConfigurationUserNotificationType"" FROM refAlertConfigurationUser WHERE AlertConfigurationID = @id", "@id", alertID);
            ConfigDb.Load(ds, ds.refAlertConfigurationRole.TableName, @"SELECT AlertConfigurationID AS ""AlertConfigurationID"", RoleID AS ""RoleID"",
 AlertConfigurationRoleNotificationType AS ""AlertConfigurationRoleNotificationType"" FROM refAlertConfigurationRole WHERE AlertConfigurationID = @id", "@id", alertID);
            // Users and roles are loaded unfiltered, as the full choice for the editor, even when
            // no alert row was found.
            ConfigDb.Load(ds, ds.tblUser.TableName, @"SELECT UserID AS ""UserID"", UserLoginName AS ""UserLoginName"" FROM tblUser ORDER BY UserLoginName");
            ConfigDb.Load(ds, ds.tblRole.TableName, @"SELECT RoleID AS ""RoleID"", RoleName AS ""RoleName"" FROM tblRole ORDER BY RoleName");
            return ds;
        }

        /// <summary>
        /// Stores the alert's name, message, flags and interval: a new row (RowState Added) is recorded, else the row is
        /// updated where its OpLock still stands. The alert's ID and new version stamp come back.
        /// </summary>
        public static LockingInfo AlertUpdateGeneral(AlertForEdit.tblAlertConfigurationRow alert)
        {
            // One parameter list serves both statements. The INSERT uses only the first six names,
            // and the UPDATE uses all eight.
            object[] values =
            {
                "@name", alert.AlertConfigurationName, "@type", alert.AlertConfigurationAlertType, "@message", AddOnStore.Value(alert, "AlertConfigurationMessage"),
                "@enabled", alert.AlertConfigurationIsEnabled, "@polling", alert.AlertConfigurationPollingTimeInSec, "@once", alert.AlertConfigurationRunOnlyOnce,
                "@id", alert.AlertConfigurationID, "@lock", AddOnStore.Value(alert, "OpLock")
            };
            if (alert.RowState == DataRowState.Added)
            {
                // The reader runs on a connection of its own, closed when the using block disposes
                // the reader. The single RETURNING row gives the generated ID and the first
                // OpLock.
                using (IDataReader reader = AddOnStore.Reader(@"INSERT INTO tblAlertConfiguration (AlertConfigurationName, AlertConfigurationAlertType,
 AlertConfigurationMessage, AlertConfigurationIsEnabled, AlertConfigurationPollingTimeInSec, AlertConfigurationRunOnlyOnce)
VALUES (@name, @type, @message, @enabled, @polling, @once) RETURNING AlertConfigurationID, OpLock", values))
                {
                    reader.Read();
                    return new LockingInfo(reader.GetInt32(0), (byte[])reader[1]);
                }
            }
            // The stored stamp is compared with @lock cast to bytea. RETURNING gives the new
            // stamp, or null when no row matched.
            object stamp = ConfigDb.Scalar(@"UPDATE tblAlertConfiguration SET AlertConfigurationName = @name, AlertConfigurationAlertType = @type,
 AlertConfigurationMessage = @message, AlertConfigurationIsEnabled = @enabled, AlertConfigurationPollingTimeInSec = @polling,
 AlertConfigurationRunOnlyOnce = @once WHERE AlertConfigurationID = @id AND OpLock = @lock::bytea RETURNING OpLock", values);
            if (stamp == null)
            {
                throw new DBConcurrencyException("The alert was changed or deleted by another user.");
            }
            return new LockingInfo(alert.AlertConfigurationID, (byte[])stamp);
        }

        /// <summary>Makes the receivers the data set holds (rows not deleted) the alert's receivers.</summary>
        public static void AlertUpdateNotification(int alertID, AlertForEdit receivers)
        {
            AddOnStore.InTransaction((db, tran) =>
            {
                // The table names come from this fixed list. Everything for the alert is cleared
                // first, so the inserts below become its whole set of receivers.
                foreach (string table in new[] { "tblAlertConfigurationEmail", "refAlertConfigurationUser", "refAlertConfigurationRole" })
                {
                    AddOnStore.NonQuery(db, tran, "DELETE FROM " + table + " WHERE AlertConfigurationID = @id", "@id", alertID);
                }
                // CurrentRows includes Added, Modified and Unchanged rows and leaves out Deleted
                // ones, so rows removed in the editor are not written back.
                foreach (AlertForEdit.tblAlertConfigurationEmailRow email in receivers.tblAlertConfigurationEmail.Select(null, null, DataViewRowState.CurrentRows))
                {
                    AddOnStore.NonQuery(db, tran, "INSERT INTO tblAlertConfigurationEmail (AlertConfigurationID, AlertConfigurationEmail) VALUES (@id, @email)",
                        "@id", alertID, "@email", email.AlertConfigurationEmail);
                }
                foreach (AlertForEdit.refAlertConfigurationUserRow user in receivers.refAlertConfigurationUser.Select(null, null, DataViewRowState.CurrentRows))
                {
                    AddOnStore.NonQuery(db, tran, @"INSERT INTO refAlertConfigurationUser (AlertConfigurationID, UserID, AlertConfigurationUserNotificationType)
VALUES (@id, @user, @type)", "@id", alertID, "@user", user.UserID, "@type", user.AlertConfigurationUserNotificationType);
                }
                foreach (AlertForEdit.refAlertConfigurationRoleRow role in receivers.refAlertConfigurationRole.Select(null, null, DataViewRowState.CurrentRows))
                {
                    AddOnStore.NonQuery(db, tran, @"INSERT INTO refAlertConfigurationRole (AlertConfigurationID, RoleID, AlertConfigurationRoleNotificationType)
VALUES (@id, @role, @type)", "@id", alertID, "@role", role.RoleID, "@type", role.AlertConfigurationRoleNotificationType);
                }
            });
        }

        /// <summary>Deletes the alert with its receivers.</summary>
        public static void AlertDelete(int alertID)
        {
            // This statement deletes only the tblAlertConfiguration row. No receiver table is
            // named here.
            ConfigDb.NonQuery("DELETE FROM tblAlertConfiguration WHERE AlertConfigurationID = @id", "@id", alertID);
        }
    }
}
