/*
 * Opens the downloaded package at Parameters.SDBXPath and shows whether it is signed and whether
 * the signature checked out, along with the certificate details. It also warns when the first
 * add-on manifest of the first component contains client-side or workflow files. On entry the page
 * resets its controls and disables Next. Only ticking the checkbox enables Next again, because
 * PageValidate always returns true. Leaving the page disables every button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CalbeLorAdmin.Controls.Wizard;
using CalbeLorAdmin.Packager;
using CalbeLorAdmin.SDBX;

namespace CalbeLorAdmin.AddOnWizards
{
    /// <summary>
    /// Provides UI regarding digital signature of the add on package that was downloaded
    /// </summary>
    internal class AddOnWizardDigitalSignature : WizardPage, IWizardPage
    {
        /// <summary>
        /// Backing delegate for the explicit IWizardPage.UpdateButtons event; the wizard host
        /// subscribes through the interface, and the page raises it via OnUpdateButtons.
        /// </summary>
        private event UpdateButtonsEventHandler UpdateButtons;

        private IContainer components;
        private Label lblTitle;
        private Label lblSignatureStatus;
        private TextBox txtCertificateInfo;
        private Label lblSignatureWarning;
        private CheckBox cbAcceptSignature;
        private Label lblClientFileWarning;

        #region Constructor, Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public AddOnWizardDigitalSignature()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region IWizardPage.UpdateButtons event

        event UpdateButtonsEventHandler IWizardPage.UpdateButtons
        {
            add { UpdateButtons += value; }
            remove { UpdateButtons -= value; }
        }

        void IWizardPage.OnUpdateButtons(UpdateButtonsEventArgs args)
        {
            // The null check matters because invoking a delegate with no subscribers would throw
            // NullReferenceException.
            if (UpdateButtons != null) UpdateButtons(this, args);
        }

        #endregion

        #region IWizardPage

        void IWizardPage.PageEnter()
        {
            // Every control is reset here, so nothing from an earlier visit remains. Unticking the
            // box raises CheckedChanged only if it was ticked before, and that sends CantGoNext.
            cbAcceptSignature.Checked = false;
            cbAcceptSignature.Text = txtres.AddOnPackageSignatureTrustCA;
            lblClientFileWarning.Text = txtres.AddOnPackageClientFileWarning;
            lblClientFileWarning.Visible = false;
            txtCertificateInfo.Visible = false;
            txtCertificateInfo.Clear();
            lblSignatureStatus.Text = "Loading package, please wait...";
            lblSignatureWarning.Text = txtres.AddOnPackageSignatureWarning;
            try
            {
                // The finally block restores the cursor even if opening or reading the package
                // throws; the exception itself still propagates to the caller.
                Cursor = Cursors.WaitCursor;
                using (SDBXFile DBX = SDBXFile.Open(Parameters.SDBXPath))
                {
                    lblSignatureStatus.Text =
                        DBX.IsSigned
                            ? txtres.AddOnPackageSigned
                            : txtres.AddOnPackageNotSigned;
                    // The status text turns red both for an unsigned package and for a signed one
                    // whose signature is invalid; only a signed and valid package keeps the normal
                    // colour.
                    lblSignatureStatus.ForeColor = DBX.IsSigned && DBX.IsSignatureValid ? SystemColors.ControlText : Color.Red;
                    if (DBX.IsSigned)
                    {
                        StringBuilder msg = new StringBuilder();
                        // For an invalid signature, the anomaly warning and each reported error
                        // come first, followed by a blank line, and then the certificate details.
                        if (!DBX.IsSignatureValid)
                        {
                            txtCertificateInfo.ForeColor = Color.Red;
                            msg.AppendLine(txtres.AddOnPackageSignatureAnomalyWarning);
                            msg.AppendLine();
                            foreach (string error in DBX.SignatureErrors)
                            {
                                msg.AppendLine(error);
                            }
                            msg.AppendLine();
                        }
                        msg.AppendFormat("Signed by: {0}", DBX.SubjectName);
                        msg.AppendLine();
                        msg.AppendFormat("Issued by: {0}", DBX.IssuerName);
                        msg.AppendLine();
                        msg.AppendFormat("Valid from: {0}", DBX.ValidFrom);
                        msg.AppendLine();
                        msg.AppendFormat("Valid to: {0}", DBX.ValidTo);
                        msg.AppendLine();
                        // The serial number line is written only when the value is non-empty; the
                        // other four detail lines are always written.
                        if (!string.IsNullOrEmpty(DBX.SignatureSerialNumber))
                        {
                            msg.AppendFormat("Serial number: {0}", DBX.SignatureSerialNumber);
                            msg.AppendLine();
                        }
                        txtCertificateInfo.Text = msg.ToString();
                        txtCertificateInfo.Visible = true;
                        // This branch runs only for signed packages, so the colour here depends
                        // only on validity.
                        txtCertificateInfo.ForeColor = DBX.IsSigned && DBX.IsSignatureValid ? SystemColors.ControlText : Color.Red;
                    }
                    else
                    {
                        // Unsigned packages get no certificate text, and the checkbox text changes
                        // to ask for confirmation to proceed without a signature.
                        cbAcceptSignature.Text = txtres.AddOnPackageNoSignatureProceed;
                    }
                }
                // The same path is reopened as a PackageFile to read its contents; when it lists
                // no components, the client-file warning stays hidden.
                using (PackageFile package = PackageFile.Open(Parameters.SDBXPath))
                {
                    string[] applications = package.GetComponents();
                    if (applications.Length > 0)
                    {
                        string appName = applications[0];
                        var manifests = package.GetAddOnFileList(appName, UnpackBehaviour.IgnoreExcluded);
                        foreach (var key in manifests.Keys)
                        {
                            var manifest = manifests[key];

                            // Matches the first file of any client-side type (application,
                            // assembly, control, workflow) or a workflow file.
                            var desktopFile = manifest.Files.FirstOrDefault(x => x.Type == ManifestSchema.FileType.ClientApplication
                                || x.Type == ManifestSchema.FileType.ClientAssembly
                                || x.Type == ManifestSchema.FileType.ClientControl
                                || x.Type == ManifestSchema.FileType.ClientWorkflow
                                || x.Type == ManifestSchema.FileType.WorkflowFile);
                            // Both exits break out of the loop, so only the first manifest in the
                            // dictionary is examined.
                            if (desktopFile == null) break;

                            lblClientFileWarning.Visible = true;
                            break; // only 1 add on
                        }
                    }
                } // Using (PackageFile package)
            } // Try
            finally
            {
                Cursor = Cursors.Default;
            }
            // Next starts disabled whatever the signature outcome, so the user must tick the
            // checkbox to continue.
            MainForm.ButtonNextText = txtres.AddOnWizardNext;
            ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.CantGoNext);
        }

        void IWizardPage.PageLeave()
        {
            ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.AllDisabledOnPageLeave);
        }

        bool IWizardPage.PageValidate()
        {
            return true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Ticking sends MiddleStateOnPageEnter, which lets the wizard move on; unticking sends
        /// CantGoNext.
        /// </summary>
        private void cbAcceptSignature_CheckedChanged(object sender, EventArgs e)
        {
            ((IWizardPage)this).OnUpdateButtons(cbAcceptSignature.Checked ? UpdateButtonsEventArgs.MiddleStateOnPageEnter : UpdateButtonsEventArgs.CantGoNext);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The placeholder texts of the status, warning and client-file labels set here are always
        /// replaced in PageEnter; lblClientFileWarning starts visible here, but PageEnter hides it
        /// again.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblSignatureStatus = new System.Windows.Forms.Label();
            this.txtCertificateInfo = new System.Windows.Forms.TextBox();
            this.lblSignatureWarning = new System.Windows.Forms.Label();
            this.cbAcceptSignature = new System.Windows.Forms.CheckBox();
            this.lblClientFileWarning = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTitle.Location = new System.Drawing.Point(14, 19);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(5, 10, 3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(129, 17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "&Digital Signature";
            // 
            // lblSignatureStatus
            // 
            this.lblSignatureStatus.AutoSize = true;
            this.lblSignatureStatus.Location = new System.Drawing.Point(17, 49);
            this.lblSignatureStatus.Name = "lblSignatureStatus";
            this.lblSignatureStatus.Size = new System.Drawing.Size(111, 13);
            this.lblSignatureStatus.TabIndex = 1;
            this.lblSignatureStatus.Text = "Signature Status Here";
            // 
            // txtCertificateInfo
            // 
            this.txtCertificateInfo.Location = new System.Drawing.Point(17, 74);
            this.txtCertificateInfo.Multiline = true;
            this.txtCertificateInfo.Name = "txtCertificateInfo";
            this.txtCertificateInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCertificateInfo.Size = new System.Drawing.Size(366, 98);
            this.txtCertificateInfo.TabIndex = 2;
            // 
            // lblSignatureWarning
            // 
            this.lblSignatureWarning.AutoSize = true;
            this.lblSignatureWarning.Location = new System.Drawing.Point(17, 181);
            this.lblSignatureWarning.Name = "lblSignatureWarning";
            this.lblSignatureWarning.Size = new System.Drawing.Size(121, 13);
            this.lblSignatureWarning.TabIndex = 3;
            this.lblSignatureWarning.Text = "Signature Warning Here";
            // 
            // cbAcceptSignature
            // 
            this.cbAcceptSignature.AutoSize = true;
            this.cbAcceptSignature.Location = new System.Drawing.Point(17, 235);
            this.cbAcceptSignature.Name = "cbAcceptSignature";
            this.cbAcceptSignature.Size = new System.Drawing.Size(163, 17);
            this.cbAcceptSignature.TabIndex = 4;
            this.cbAcceptSignature.Text = "I trust this certificate authority";
            this.cbAcceptSignature.UseVisualStyleBackColor = true;
            this.cbAcceptSignature.CheckedChanged += new System.EventHandler(this.cbAcceptSignature_CheckedChanged);
            // 
            // lblClientFileWarning
            // 
            this.lblClientFileWarning.AutoSize = true;
            this.lblClientFileWarning.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientFileWarning.ForeColor = System.Drawing.Color.Red;
            this.lblClientFileWarning.Location = new System.Drawing.Point(17, 208);
            this.lblClientFileWarning.Name = "lblClientFileWarning";
            this.lblClientFileWarning.Size = new System.Drawing.Size(145, 13);
            this.lblClientFileWarning.TabIndex = 5;
            this.lblClientFileWarning.Text = "Client File Warning Here";
            // 
            // AddOnWizardDigitalSignature
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 283);
            this.Controls.Add(this.lblClientFileWarning);
            this.Controls.Add(this.cbAcceptSignature);
            this.Controls.Add(this.lblSignatureWarning);
            this.Controls.Add(this.txtCertificateInfo);
            this.Controls.Add(this.lblSignatureStatus);
            this.Controls.Add(this.lblTitle);
            this.Name = "AddOnWizardDigitalSignature";
            this.Text = "Digital Signature";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
