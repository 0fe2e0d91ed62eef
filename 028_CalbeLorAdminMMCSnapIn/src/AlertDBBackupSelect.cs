using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.Alerts;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The database backup alert's page: who is told when a backup completes. UpdateDatabaseNotification stores
    /// the alert's receivers.
    /// </summary>
    public class AlertDBBackupSelect : SAABaseForm
    {
        private readonly AlertForEdit alert;
        private readonly AlertDBBackupPropertyPage page;

        public AlertDBBackupSelect(AlertForEdit alertForEdit, AlertDBBackupPropertyPage page)
        {
            this.alert = alertForEdit;
            this.page = page;
            Controls.Add(new Label { Text = txtres.Page_Alerts_AlertTypeDBBackupCompleted, Location = new Point(12, 12), AutoSize = true });
        }

        /// <summary>Stores the alert's receivers; false where they could not be stored.</summary>
        public bool UpdateDatabaseNotification()
        {
            if (SrvcAcc.AlertUpdateNotification(this, alert))
                return false;
            page.Dirty = false;
            return true;
        }
    }
}
