/*
 * Wraps POPAuthorisationPropertyPage in an ordinary dialog. The page's control is placed on the
 * form, a PropertySheet built around the page is opened when the form loads, and OK goes through
 * that sheet.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>Edits the purchase order authorisation settings (POPAuthorisationPropertyPage) as a dialog.</summary>
    public class ConfigurePOPAuthorisationServiceSettingsForm : SAABaseForm
    {
        private readonly Button btnOK = new Button { Text = "OK", Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly POPAuthorisationPropertyPage page = new POPAuthorisationPropertyPage();
        private readonly PropertySheet sheet;

        public ConfigurePOPAuthorisationServiceSettingsForm()
        {
            Text = "Authorisation Settings";
            ClientSize = new Size(420, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            btnOK.Location = new Point(420 - 168, 220 - 35);
            btnCancel.Location = new Point(420 - 87, 220 - 35);
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            sheet = new PropertySheet(Text, new PropertyPageCollection { page });
            page.Control.Location = new Point(0, 0);
            // A height of 175 leaves 45 pixels at the bottom of the 220 client area for the
            // buttons. Dock None keeps this explicit location and size.
            page.Control.Size = new Size(420, 175);
            page.Control.Dock = DockStyle.None;
            Controls.Add(page.Control);
            // Opening is deferred to Load, after the page's control has been added to the form.
            Load += (s, e) => sheet.Open();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Dirty is set before sheet.OK() whether or not anything was edited. A false result
            // leaves the dialog open.
            page.Dirty = true;
            if (sheet.OK())
                DialogResult = DialogResult.OK;
        }
    }
}
