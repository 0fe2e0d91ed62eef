/*
 * Hosts an EmailServerPropertiesControl in a fixed 470 by 560 dialog. The control reads its data
 * when the form loads and writes it when OK is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>Edits the e-mail server the site sends its messages through (EmailServerPropertiesControl).</summary>
    public class ConfigureEmailServerSettingsForm : SAABaseForm
    {
        private readonly Button btnOK = new Button { Text = "OK", Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly EmailServerPropertiesControl properties = new EmailServerPropertiesControl(new NotificationEmailSettings());

        public ConfigureEmailServerSettingsForm()
        {
            Text = "E-Mail Server Settings";
            ClientSize = new Size(470, 560);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            // Both buttons sit 35 pixels above the bottom: OK at x 302 (470 - 168) and Cancel at
            // 383 (470 - 87), each 75 wide and anchored bottom right.
            btnOK.Location = new Point(470 - 168, 560 - 35);
            btnCancel.Location = new Point(470 - 87, 560 - 35);
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            properties.Location = new Point(0, 0);
            // At 515 pixels high, the control leaves the bottom 45 pixels for the buttons.
            properties.Size = new Size(470, 515);
            Controls.Add(properties);
            // Data is loaded on Load, not in the constructor, so it is read when the dialog is
            // shown.
            Load += (s, e) => properties.RefreshData();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // UpdateData runs only if CanApplyChanges passes. If either fails, DialogResult stays
            // unset and the dialog stays open.
            if (properties.CanApplyChanges() && properties.UpdateData())
                DialogResult = DialogResult.OK;
        }
    }
}
