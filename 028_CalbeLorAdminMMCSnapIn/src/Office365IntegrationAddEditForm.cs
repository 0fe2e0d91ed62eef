/*
 * Serves as the UI behind an Office365IntegrationPropertyPage. It checks the fields, builds or
 * updates an Office365Integration row and saves it through SrvcAcc; on success it refills the
 * page's list view and closes with OK. The page's PageMode chooses between adding a new
 * integration and updating the first row of page.Data. Office365IntegrationID carries the ID of an
 * existing first row into an update, and holds the ID the add returns afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Adds or edits the site's Office 365 integration settings: the SharePoint address, the application's ID and
    /// secret and the context token.
    /// </summary>
    public class Office365IntegrationAddEditForm : SAABaseForm, IOffice365IntegrationPropertiesUI
    {
        private readonly Office365IntegrationPropertyPage page;
        private readonly TextBox txtSharePoint = new TextBox();
        private readonly TextBox txtApplicationID = new TextBox();
        private readonly TextBox txtSecret = new TextBox();
        private readonly TextBox txtToken = new TextBox();

        public Office365IntegrationAddEditForm(Office365Integration data, Office365IntegrationPropertyPage page)
        {
            this.page = page;
            Text = page.Title;
            ClientSize = new Size(460, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            // Fields stack 30 pixels apart from a top of 12, so the text boxes sit at 12, 42, 72
            // and 102, each label 3 pixels lower to line up with its box.
            int top = 12;
            foreach (Tuple<string, TextBox> field in new[] {
                Tuple.Create("SharePoint URL:", txtSharePoint), Tuple.Create("Application ID:", txtApplicationID),
                Tuple.Create("Application Secret:", txtSecret), Tuple.Create("Context Token:", txtToken) })
            {
                Controls.Add(new Label { Text = field.Item1, Location = new Point(12, top + 3), Size = new Size(120, 20) });
                field.Item2.Location = new Point(140, top);
                field.Item2.Size = new Size(308, 20);
                Controls.Add(field.Item2);
                top += 30;
            }
            Button ok = new Button { Text = "OK", Location = new Point(292, 165), Size = new Size(75, 23) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(373, 165), Size = new Size(75, 23) };
            ok.Click += ok_Click;
            Controls.AddRange(new Control[] { ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;

            // Only the first row is shown. With no data or no rows, the boxes stay empty and
            // Office365IntegrationID stays 0; null columns show as empty text.
            if (data != null && data.tblOffice365Integration.Count > 0)
            {
                Office365Integration.tblOffice365IntegrationRow row = data.tblOffice365Integration[0];
                Office365IntegrationID = row.Office365IntegrationID;
                txtSharePoint.Text = row.IsOffice365SharePointAddressNull() ? string.Empty : row.Office365SharePointAddress;
                txtApplicationID.Text = row.IsOffice365ApplicationIDNull() ? string.Empty : row.Office365ApplicationID;
                txtSecret.Text = row.IsOffice365ApplicationSecretNull() ? string.Empty : row.Office365ApplicationSecret;
                txtToken.Text = row.IsOffice365ApplicationContextTokenNull() ? string.Empty : row.Office365ApplicationContextToken;
            }
        }

        public int Office365IntegrationID { get; private set; }

        public bool CheckValues()
        {
            Uri uri;
            // The SharePoint address must be an absolute URI after trimming, and the application
            // ID must not be blank. The secret and token may be left empty.
            if (!Uri.TryCreate(txtSharePoint.Text.Trim(), UriKind.Absolute, out uri))
            {
                MsgBox.Exclamation(this, "Please enter the SharePoint address.");
                return false;
            }
            if (txtApplicationID.Text.Trim().Length == 0)
            {
                MsgBox.Exclamation(this, "Please enter the application ID.");
                return false;
            }
            return true;
        }

        /// <summary>Records the settings entered as a new integration.</summary>
        public bool AddNewOffice365Integration(ResultNode rn)
        {
            Office365Integration data = new Office365Integration();
            Office365Integration.tblOffice365IntegrationRow row = data.tblOffice365Integration.NewtblOffice365IntegrationRow();
            // Fill also writes Office365IntegrationID, which is 0 when the form opened without a
            // row.
            Fill(row);
            data.tblOffice365Integration.AddtblOffice365IntegrationRow(row);
            LockingInfo info;
            // A true result returns false and keeps the old ID. Otherwise the ID the service
            // returns is kept for later updates from this form.
            if (SrvcAcc.Office365IntegrationAdd(this, data, out info))
                return false;
            Office365IntegrationID = info.Id;
            return true;
        }

        /// <summary>Stores the settings entered over the integration being edited.</summary>
        public bool UpdateOffice365Integration(ResultNode rn)
        {
            // Edits the first row of page.Data in place; that same data is then sent to the
            // service.
            Office365Integration.tblOffice365IntegrationRow row = page.Data.tblOffice365Integration[0];
            Fill(row);
            LockingInfo info;
            if (SrvcAcc.Office365IntegrationUpdate(this, page.Data, out info))
                return false;
            // The returned OpLock is stored on the row, so a later update from the same data sends
            // the current value.
            row.OpLock = info.OpLock;
            return true;
        }

        private void Fill(Office365Integration.tblOffice365IntegrationRow row)
        {
            row.Office365IntegrationID = Office365IntegrationID;
            // The SharePoint address and application ID are stored trimmed, while the secret and
            // token are stored exactly as typed.
            row.Office365SharePointAddress = txtSharePoint.Text.Trim();
            row.Office365ApplicationID = txtApplicationID.Text.Trim();
            row.Office365ApplicationSecret = txtSecret.Text;
            row.Office365ApplicationContextToken = txtToken.Text;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (!CheckValues())
                return;
            // CreateOffice365Integration mode adds a new integration; any other mode updates the
            // existing row.
            bool saved = page.PageMode == Office365IntegrationPropertyMode.CreateOffice365Integration
                ? AddNewOffice365Integration(page.ResultNode) : UpdateOffice365Integration(page.ResultNode);
            if (!saved)
                return;
            // The page's list is refilled before the form closes. A failed check or save leaves
            // the form open with nothing refreshed.
            page.ListView.FillOffice365IntegrationList();
            DialogResult = DialogResult.OK;
        }
    }
}
