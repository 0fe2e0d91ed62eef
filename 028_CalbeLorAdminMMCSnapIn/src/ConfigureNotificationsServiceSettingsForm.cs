/*
 * Loads NotificationWebServiceSettings when the form is constructed and shows its address for
 * editing. The address is saved only after ValidateAddress accepts the trimmed text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>Edits the address of the notifications web service.</summary>
    public class ConfigureNotificationsServiceSettingsForm : SAABaseForm
    {
        private readonly Button btnOK = new Button { Text = "OK", Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Label lblAddress = new Label { Text = "Notifications web service address:", Location = new Point(12, 12), AutoSize = true };
        private readonly TextBox txtAddress = new TextBox { Location = new Point(12, 32), Size = new Size(436, 20) };
        private readonly NotificationWebServiceSettings settings = new NotificationWebServiceSettings();

        public ConfigureNotificationsServiceSettingsForm()
        {
            Text = "Notification Settings";
            ClientSize = new Size(460, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            // OK sits at x 292 and Cancel at x 373, both at y 75 in the 460 by 110 client area.
            btnOK.Location = new Point(460 - 168, 110 - 35);
            btnCancel.Location = new Point(460 - 87, 110 - 35);
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblAddress, txtAddress });
            // Settings are read in the constructor, so the text box already holds the stored
            // address before the form is shown.
            settings.Load();
            txtAddress.Text = settings.Address;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The trimmed text is assigned before validation, so a rejected address stays in
            // settings even though it is never saved.
            settings.Address = txtAddress.Text.Trim();
            try
            {
                settings.ValidateAddress();
            }
            catch (FormatException)
            {
                MsgBox.Exclamation(this, txtres.WebService_AddressNotValid);
                return;
            }
            // Saving and closing happen only after validation has passed.
            settings.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
