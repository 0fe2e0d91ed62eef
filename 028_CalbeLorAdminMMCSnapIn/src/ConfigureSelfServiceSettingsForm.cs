/*
 * Reads the SelfServiceWebSite parameter through ParametersHolder.Current and lets it be edited.
 * It is written back with Save once the text is empty or an absolute URI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>Edits the address of the self service web site (the parameter SelfServiceWebSite).</summary>
    public class ConfigureSelfServiceSettingsForm : SAABaseForm
    {
        private readonly Button btnOK = new Button { Text = "OK", Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        /// <summary>
        /// The parameter name used both for the read in the constructor and for the write in
        /// btnOK_Click.
        /// </summary>
        private const string SELF_SERVICE_WEB_SITE = "SelfServiceWebSite";
        private readonly Label lblAddress = new Label { Text = "Self service web site address:", Location = new Point(12, 12), AutoSize = true };
        private readonly TextBox txtAddress = new TextBox { Location = new Point(12, 32), Size = new Size(436, 20) };

        public ConfigureSelfServiceSettingsForm()
        {
            Text = "Self Service Settings";
            ClientSize = new Size(460, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            btnOK.Location = new Point(460 - 168, 110 - 35);
            btnCancel.Location = new Point(460 - 87, 110 - 35);
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblAddress, txtAddress });
            // Parameters are reloaded first, so the dialog starts from their current stored
            // values.
            ParametersHolder.Current.Reload();
            txtAddress.Text = ParametersHolder.Current[SELF_SERVICE_WEB_SITE];
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string address = txtAddress.Text.Trim();
            Uri uri;
            if (address.Length > 0 && !Uri.TryCreate(address, UriKind.Absolute, out uri))
            {
                // Reuses the web service address message; nothing is saved and the dialog stays
                // open.
                MsgBox.Exclamation(this, txtres.WebService_AddressNotValid);
                return;
            }
            // The trimmed text, possibly empty, is stored, and Save is called before the dialog
            // closes with OK.
            ParametersHolder.Current[SELF_SERVICE_WEB_SITE] = address;
            ParametersHolder.Current.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
