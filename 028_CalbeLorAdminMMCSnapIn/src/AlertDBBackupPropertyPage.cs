/*
 * Embeds the AlertDBBackupSelect form in an MMC property page for one alert and saves its setting
 * when the sheet applies or closes with OK. The constructor turns the form into a borderless child
 * that fills the page and takes the page's help topic from it. OnApply and OnOK both call
 * UpdateDatabaseNotification only when the page is dirty, and its result decides whether the sheet
 * accepts.
 */
using System.Windows.Forms;
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn {
    public class AlertDBBackupPropertyPage : PropertyPage {
        /// <summary>
        /// The form field belongs to each instance of this page, so every page keeps the form created by
        /// its own constructor.
        /// </summary>
        private CalbeLorAdmin.MMCSnapIn.AlertDBBackupSelect form;
        private CalbeLorAdmin.DBSchema.Alerts.AlertForEdit AlertForEdit;
        private ResultNode ResultNode;
        private AlertsMMCListView ListView;
        public AlertDBBackupPropertyPage(CalbeLorAdmin.DBSchema.Alerts.AlertForEdit ds, ResultNode rn, AlertsMMCListView lv, string title) {
            this.Title = title;
            AlertForEdit = ds;
            this.ListView = lv;
            this.ResultNode = rn;
            form = new AlertDBBackupSelect(AlertForEdit, this);
            this.Control = form;

            // A WinForms Form must stop being top-level before it can sit inside another control,
            // so this is set before the form is shown as the page's content.
            form.TopLevel = false;
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            form.ControlBox = false;
            form.Dock = DockStyle.Fill;
            form.BringToFront();
            HelpTopic = form.HelpTopic.FullPath;
            form.Show();
        }
        protected override bool OnApply() {
            // An unchanged page skips the save and reports success so the sheet can proceed.
            if (!this.Dirty) return true;
            return form.UpdateDatabaseNotification();

        }
        protected override bool OnOK() {
            if (!this.Dirty) return true;
            return form.UpdateDatabaseNotification();
        }
    }
}
