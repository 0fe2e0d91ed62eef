/*
 * Shows the alerts as a result list with columns for name, enabled and run-once. The list is
 * refilled from the service on initialise, on the node's Refreshed event, after an add and after a
 * delete. A row's tag holds the alert ID, which delete and the property pages cast back to int.
 * Each row of the alert-type table gives one action pane entry. Selecting exactly one row enables
 * Properties and a delete action. An add or a delete refills the list only when the service call
 * returns false.
 */
using System;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Alerts;
using CalbeLorAdmin.Kernel;
using Action = Microsoft.ManagementConsole.Action;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The alerts node's list: one row per alert (whether it is enabled and runs only once). A new alert of one of the
    /// three types starts disabled under its type's name; an alert's property sheet edits it (general settings,
    /// receivers, and for a database backup alert the backup page), and an alert is deleted from its row.
    /// </summary>
    public class AlertsMMCListView : MmcListView
    {
        private const string DELETE_ALERT = "DeleteAlert";

        /// <summary>The alert types: their code, the name a new alert takes and the action that adds one.</summary>
        private static readonly string[,] AlertTypes =
        {
            { "ual", "User account locked", "New User Locked Alert" },
            { "dbc", "Database backup completed", "New Database Backup Alert" },
            { "lds", "Low disk space", "New Low Disk Space Alert" }
        };

        protected override void OnInitialize(AsyncStatus status)
        {
            base.OnInitialize(status);
            // The first column exists by default, so it is renamed rather than added. The other
            // two columns line up with the two sub-items each row gets.
            this.Columns[0].Title = "Alert";
            this.Columns[0].SetWidth(300);
            this.Columns.Add(new MmcListViewColumn("Enabled", 80));
            this.Columns.Add(new MmcListViewColumn("Run Only Once", 100));
            for (int i = 0; i < AlertTypes.GetLength(0); i++)
                this.ActionsPaneItems.Add(new Action(AlertTypes[i, 2], "Add an alert of this type", (int)IconEnumeration.AddNew, AlertTypes[i, 0]));
            ((BaseNode)this.ScopeNode).Refreshed += AlertsNode_Refreshed;
            FillAlertsList();
        }

        protected override void OnShutdown(SyncStatus status)
        {
            ((BaseNode)this.ScopeNode).Refreshed -= AlertsNode_Refreshed;
        }

        private void AlertsNode_Refreshed(object sender, EventArgs e)
        {
            FillAlertsList();
        }

        /// <summary>
        /// Clears first, so when the service call returns true the list is left empty rather than
        /// stale.
        /// </summary>
        public void FillAlertsList()
        {
            this.ResultNodes.Clear();
            AlertForEdit alerts;
            if (SrvcAcc.AlertGetList(null, out alerts))
                return;
            foreach (AlertForEdit.tblAlertConfigurationRow alert in alerts.tblAlertConfiguration)
            {
                ResultNode node = new ResultNode { DisplayName = alert.AlertConfigurationName, Tag = alert.AlertConfigurationID };
                // Only the value 1 shows "Yes"; any other value shows "No". The same holds for
                // run-once below.
                node.SubItemDisplayNames.Add(alert.AlertConfigurationIsEnabled == 1 ? "Yes" : "No");
                node.SubItemDisplayNames.Add(alert.AlertConfigurationRunOnlyOnce == 1 ? "Yes" : "No");
                this.ResultNodes.Add(node);
            }
        }

        /// <summary>Adds a disabled alert of the type, named after it.</summary>
        protected override void OnAction(Action action, AsyncStatus status)
        {
            for (int i = 0; i < AlertTypes.GetLength(0); i++)
            {
                if ((string)action.Tag != AlertTypes[i, 0])
                    continue;
                AlertForEdit alert;
                if (SrvcAcc.AlertGetForEditByID(null, 0, out alert))
                    return;
                AlertForEdit.tblAlertConfigurationRow row = alert.tblAlertConfiguration.NewtblAlertConfigurationRow();
                row.AlertConfigurationID = -1;
                row.AlertConfigurationName = AlertTypes[i, 1];
                row.AlertConfigurationAlertType = AlertTypes[i, 0];
                row.AlertConfigurationMessage = string.Empty;
                row.AlertConfigurationIsEnabled = 0;
                row.AlertConfigurationPollingTimeInSec = 3600;
                row.AlertConfigurationRunOnlyOnce = 0;
                alert.tblAlertConfiguration.AddtblAlertConfigurationRow(row);
                LockingInfo info;
                if (!SrvcAcc.AlertUpdateGeneral(null, alert, out info))
                    FillAlertsList();
            }
        }

        protected override void OnSelectionChanged(SyncStatus status)
        {
            this.SelectionData.ActionsPaneItems.Clear();
            // Properties and delete are offered for exactly one selected row. Any other count
            // clears the selection data, which is what lets the selection handlers below read
            // SelectedNodes[0] alone.
            if (this.SelectedNodes.Count != 1)
            {
                this.SelectionData.Clear();
                return;
            }
            ResultNode selected = this.SelectedNodes[0];
            this.SelectionData.Update(selected, false, null, selected.DisplayName);
            this.SelectionData.EnabledStandardVerbs = StandardVerbs.Properties;
            this.SelectionData.ActionsPaneItems.Add(new Action("Delete Alert", "Delete the alert", (int)IconEnumeration.Delete, DELETE_ALERT));
        }

        protected override void OnSelectionAction(Action action, AsyncStatus status)
        {
            if ((string)action.Tag != DELETE_ALERT)
                return;
            ResultNode selected = this.SelectedNodes[0];
            // Nothing is deleted unless the user answers Yes to a message naming the alert.
            if (MsgBox.YesNo(null, "Delete the alert \"" + selected.DisplayName + "\"?") != DialogResult.Yes)
                return;
            if (!SrvcAcc.AlertDelete(null, (int)selected.Tag))
                FillAlertsList();
        }

        /// <summary>The selected alert's pages: its general settings, its receivers and, for a backup alert, the backup page.</summary>
        protected override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection)
        {
            ResultNode selected = this.SelectedNodes[0];
            AlertForEdit alert;
            if (SrvcAcc.AlertGetForEditByID(null, (int)selected.Tag, out alert))
                return;
            propertyPageCollection.Add(new AlertPropertiesPropertyPage(alert, selected, this, "General"));
            propertyPageCollection.Add(new AlertNotificationPropertyPage(alert, selected, this, "Receivers"));
            // "dbc" is the database-backup code from the alert-type table. Only alerts of that
            // type get the third page.
            if (alert.tblAlertConfiguration[0].AlertConfigurationAlertType == "dbc")
                propertyPageCollection.Add(new AlertDBBackupPropertyPage(alert, selected, this, "Database Backup"));
        }
    }
}
