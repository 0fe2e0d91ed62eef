/*
 * Hosts the AlertPropertiesGeneral form as the general properties page of an alert and writes its
 * edits on Apply or OK. The constructor titles the form label from the alert's configuration name
 * and embeds the form as a borderless filling child. After a successful UpdateAlertGeneral, both
 * handlers refresh the result node through the form and clear the dirty flag.
 */
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Alerts;

namespace CalbeLorAdmin.MMCSnapIn {
    public class AlertPropertiesPropertyPage : PropertyPage {
        private AlertPropertiesGeneral form;
        private AlertForEdit AlertForEdit;
        private ResultNode ResultNode;
        private AlertsMMCListView ListView;
        public AlertPropertiesPropertyPage(AlertForEdit ds, ResultNode rn, AlertsMMCListView lv, string title) {
            this.Title = title;
            this.AlertForEdit = ds;
            this.ResultNode = rn;
            this.ListView = lv;
            form = new AlertPropertiesGeneral(AlertForEdit, this);
            this.Control = form;
            // Reads row 0 of tblAlertConfiguration, so the dataset must already hold at least one
            // configuration row when the page is built.
            form.lblTitle.Text = "Properties of " + AlertForEdit.tblAlertConfiguration[0].AlertConfigurationName;
            form.TopLevel = false;
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            form.ControlBox = false;
            form.Dock = DockStyle.Fill;
            HelpTopic = form.HelpTopic.FullPath;
            form.Show();
        }

        protected override bool OnApply() {
            if (!this.Dirty) return true;
            // On success the node is refreshed and Dirty cleared, so pressing OK after Apply with
            // no further edits returns at the dirty check instead of saving twice; on failure the
            // page stays dirty.
            bool retValue = form.UpdateAlertGeneral();
            if (retValue) {
                form.UpdateNode(ResultNode);
                Dirty = false;
            }
            return retValue;
        }

        protected override bool OnOK() {
            if (!this.Dirty) return true;
            bool retValue = form.UpdateAlertGeneral();
            if (retValue) {
                form.UpdateNode(ResultNode);
                Dirty = false;
            }
            return retValue;
        }
    }
}
