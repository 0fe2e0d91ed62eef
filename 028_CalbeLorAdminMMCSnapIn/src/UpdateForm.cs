/*
 * Offers to request the site's licence from the licensing service. The Request button carries no
 * DialogResult, so the form stays open until its click handler sets OK. Cancel closes the form
 * with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.Licensing.Common;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Asks for the site's licence when it has none: the licence is requested from the licensing service, and the
    /// form closes with OK only once the service has issued one.
    /// </summary>
    public class UpdateForm : SAABaseForm
    {
        private readonly Label lblInfo;
        private readonly Button btnRequest;
        private readonly Button btnCancel;

        public UpdateForm()
        {
            Text = "Licence";
            ClientSize = new Size(420, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            lblInfo = new Label { Text = "The site has no licence. Request it from the licensing service?", Location = new Point(12, 12), Size = new Size(396, 50) };
            btnRequest = new Button { Text = "&Request", Location = new Point(252, 84), Size = new Size(75, 23) };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 84), Size = new Size(75, 23) };
            btnRequest.Click += btnRequest_Click;
            Controls.AddRange(new Control[] { lblInfo, btnRequest, btnCancel });
            // Enter triggers the request and Esc cancels.
            AcceptButton = btnRequest;
            CancelButton = btnCancel;
        }

        private void btnRequest_Click(object sender, EventArgs e)
        {
            LicencingOperationResult<bool> result;
            // A false return from ForceRefreshLicence closes the form with OK.
            if (!SrvcAcc.ForceRefreshLicence(this, out result))
            {
                // Setting DialogResult on a modal form closes it and returns that result to the
                // caller.
                DialogResult = DialogResult.OK;
                return;
            }
            // Otherwise the form stays open so the user can retry or cancel, and the result's
            // error text is shown only when it is non-empty.
            if (!string.IsNullOrEmpty(result.ErrorString))
                MsgBox.Exclamation(this, result.ErrorString);
        }
    }
}
