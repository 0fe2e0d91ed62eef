/*
 * Adds one e-mail receiver to an alert being edited, through a small modal dialog built in code.
 * On OK the typed address is trimmed and checked by parsing it as a mail address. It becomes a new
 * row in the alert's e-mail table with a temporary negative ID, and then an "E-Mail" entry on the
 * receivers form's list, which carries the same ID. Nothing is saved here: both the alert dataset
 * and the list belong to the caller.
 */
using System;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.Alerts;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Adds an e-mail address an alert notifies: to the alert's addresses and to the receivers' list (type "E-Mail").
    /// </summary>
    public class AddNewEmailForm : SAABaseForm
    {
        private readonly AlertForEdit alert;
        private readonly AlertNotificationReceivers receivers;
        /// <summary>
        /// The only input, read once on OK. It is trimmed before it is checked, so leading or
        /// trailing blanks never reach the row.
        /// </summary>
        private readonly TextBox txtEmail = new TextBox { Location = new Point(12, 32), Size = new Size(336, 20) };

        public AddNewEmailForm(AlertForEdit alertForEdit, AlertNotificationReceivers receivers)
        {
            this.alert = alertForEdit;
            this.receivers = receivers;
            Text = txtres.Page_Alert_Email;
            ClientSize = new Size(360, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Label label = new Label { Text = "E-Mail address:", Location = new Point(12, 12), AutoSize = true };
            Button ok = new Button { Text = "OK", Location = new Point(192, 65), Size = new Size(75, 23) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 65), Size = new Size(75, 23) };
            ok.Click += ok_Click;
            Controls.AddRange(new Control[] { label, txtEmail, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            string address = txtEmail.Text.Trim();
            try
            {
                // Only the parse matters. A FormatException shows a message and returns, which
                // leaves the dialog open with nothing added.
                new MailAddress(address);
            }
            catch (FormatException)
            {
                MsgBox.Exclamation(this, "The e-mail address is not valid.");
                return;
            }
            AlertForEdit.tblAlertConfigurationEmailRow row = alert.tblAlertConfigurationEmail.NewtblAlertConfigurationEmailRow();
            // A new address has no ID yet: it takes a negative one until the alert is saved.
            int id = 0;
            // Takes the lowest ID present, never above 0, so the new ID is one below every ID
            // already in the table. With IDs 4 and 9 it gets -1; with -1 and -3 already there it
            // gets -4.
            foreach (AlertForEdit.tblAlertConfigurationEmailRow existing in alert.tblAlertConfigurationEmail)
                id = System.Math.Min(id, existing.AlertConfigurationEmailID);
            row.AlertConfigurationEmailID = id - 1;
            // Links the address to the first configuration row of the alert, so the dataset must
            // already hold that row.
            row.AlertConfigurationID = alert.tblAlertConfiguration[0].AlertConfigurationID;
            row.AlertConfigurationEmail = address;
            alert.tblAlertConfigurationEmail.AddtblAlertConfigurationEmailRow(row);

            // The list item's tag is the same temporary ID, which lets the list entry be matched
            // to this row later.
            ListViewItem receiver = new ListViewItem(address) { Tag = row.AlertConfigurationEmailID };
            receiver.SubItems.Add("E-Mail");
            receivers.lvNotification.Items.Add(receiver);
            DialogResult = DialogResult.OK;
        }
    }
}
