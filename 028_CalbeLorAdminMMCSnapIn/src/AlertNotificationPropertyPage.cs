/*
 * Embeds the AlertNotificationReceivers form in an MMC property page for an alert being edited and
 * saves the receiver settings on Apply or OK. The constructor prepares the form as a borderless
 * docked child, takes its help topic and shows it. Both handlers call UpdateAlertNotification only
 * for a dirty page and pass its result back to the sheet.
 */
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Alerts;

namespace CalbeLorAdmin.MMCSnapIn {
    public class AlertNotificationPropertyPage : PropertyPage {
        /// <summary>
        /// The form field holds the receivers form created for this page.
        /// </summary>
        private AlertNotificationReceivers form;
        private AlertForEdit AlertForEdit;
        private ResultNode ResultNode;
        private AlertsMMCListView ListView;
        public AlertNotificationPropertyPage(AlertForEdit ds, ResultNode rn, AlertsMMCListView lv, string title) {
            Title = title;
            AlertForEdit = ds;
            ListView = lv;
            ResultNode = rn;
            form = new AlertNotificationReceivers(AlertForEdit, this);
            this.Control = form;

            form.TopLevel = false;
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            form.ControlBox = false;
            form.Dock = DockStyle.Fill;
            form.BringToFront();
            // The form is brought to front and activated before Show, so it is already the active
            // child when it first appears.
            form.Activate();
            HelpTopic = form.HelpTopic.FullPath;
            form.Show();

        }
        protected override bool OnApply() {
            // An unchanged page returns true at once and no update call is made.
            if (!this.Dirty) return true;
            return form.UpdateAlertNotification();
        }

        protected override bool OnOK() {
            if (!this.Dirty) return true;
            return form.UpdateAlertNotification();
        }
    }
}
