using System;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Alerts;

namespace CalbeLorAdmin.Kernel
{
    /// <summary>
    /// The admin service's calls on the site's alerts and the alert monitor, made in process through the data layer.
    /// The monitor's intervals (minutes) are the site parameters AlertPollingInterval and ConfigurationPollingInterval.
    /// </summary>
    public static partial class SrvcAcc
    {
        public const string ALERT_POLLING_INTERVAL_PARAMETER = "AlertPollingInterval";
        public const string CONFIGURATION_POLLING_INTERVAL_PARAMETER = "ConfigurationPollingInterval";

        /// <summary>Every alert, without its receivers.</summary>
        public static bool AlertGetList(IWin32Window owner, out AlertForEdit alerts)
        {
            alerts = null;
            try
            {
                alerts = DBLayer.Alerts.AlertGetList();
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the alerts failed.", ex);
            }
        }

        /// <summary>
        /// The alert with its receivers and the users and roles it may tell; for <paramref name="alertID"/> 0 (a new
        /// alert) the users and roles only.
        /// </summary>
        public static bool AlertGetForEditByID(IWin32Window owner, int alertID, out AlertForEdit alert)
        {
            alert = null;
            try
            {
                alert = DBLayer.Alerts.AlertGetForEditByID(alertID);
                return alertID > 0 && alert.tblAlertConfiguration.Count == 0 && Failed(owner, "The alert does not exist.", null);
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the alert failed.", ex);
            }
        }

        /// <summary>
        /// Stores the alert the data set holds: a new alert (its row Added) is recorded, and then carries the ID it was
        /// given, as do its receivers; a changed one is stored unless it changed since its OpLock was read.
        /// </summary>
        public static bool AlertUpdateGeneral(IWin32Window owner, AlertForEdit alert, out LockingInfo info)
        {
            info = null;
            try
            {
                AlertForEdit.tblAlertConfigurationRow row = alert.tblAlertConfiguration[0];
                bool added = row.RowState == System.Data.DataRowState.Added;
                info = DBLayer.Alerts.AlertUpdateGeneral(row);
                if (added)
                {
                    // The receivers of a new alert were given its temporary ID.
                    foreach (System.Data.DataTable table in alert.Tables)
                        if (table != alert.tblAlertConfiguration && table.Columns.Contains("AlertConfigurationID"))
                            foreach (System.Data.DataRow receiver in table.Rows)
                                if (receiver.RowState != System.Data.DataRowState.Deleted)
                                    receiver["AlertConfigurationID"] = info.Id;
                    row.AlertConfigurationID = info.Id;
                    row.AcceptChanges();
                }
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the alert failed.", ex);
            }
        }

        /// <summary>Makes the receivers the data set holds the alert's receivers.</summary>
        public static bool AlertUpdateNotification(IWin32Window owner, AlertForEdit alert)
        {
            try
            {
                DBLayer.Alerts.AlertUpdateNotification(alert.tblAlertConfiguration[0].AlertConfigurationID, alert);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the alert's receivers failed.", ex);
            }
        }

        public static bool AlertDelete(IWin32Window owner, int alertID)
        {
            try
            {
                DBLayer.Alerts.AlertDelete(alertID);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Deleting the alert failed.", ex);
            }
        }

        /// <summary>How often (minutes) the alert monitor checks the alerts and reads their configuration again.</summary>
        public static bool AlertUpdateMonitorProperties(IWin32Window owner, int alertPollingInterval, int configurationPollingInterval)
        {
            try
            {
                SaveParameter(ALERT_POLLING_INTERVAL_PARAMETER, alertPollingInterval.ToString());
                SaveParameter(CONFIGURATION_POLLING_INTERVAL_PARAMETER, configurationPollingInterval.ToString());
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the alert monitor's intervals failed.", ex);
            }
        }
    }
}
