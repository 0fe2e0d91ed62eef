/*
 * Final page of the wizard. It builds its summary from shared Parameters flags: any component
 * error, a credentials failure, or success with optional notes on new features, company database
 * updates and a server restart. On entry it also enables View Log when a log exists. Viewing the
 * log writes it once to a temporary .txt file and opens that file with its associated program.
 * PageLeave deletes the file and disables the log button and the wizard buttons.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CalbeLorAdmin.Controls.Wizard;

namespace CalbeLorAdmin.AddOnWizards
{
    /// <summary>
    /// To provide the UI regarding the result of the add-on process
    /// </summary>
    internal class AddOnWizardFinish : WizardPage, IWizardPage
    {
        #region Constructor, Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public AddOnWizardFinish()
        {
            InitializeComponent();

            // The title is checked whenever the parent changes, so it reflects CoreComponentMode
            // at that moment rather than at construction.
            ParentChanged += AddOnWizardFinish_ParentChanged;
        }

        void AddOnWizardFinish_ParentChanged(object sender, EventArgs e)
        {
            if (Parameters.CoreComponentMode)
            {
                lblTitle.Text = "Core Component Wizard";
            }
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

        #region Members

        /// <summary>
        /// Separates message sections with one blank line.
        /// </summary>
        private const string DOUBLENEXTLINE = "\n\n";
        /// <summary>
        /// Path of the written log copy. An empty value means none exists yet, so the next View Log
        /// click creates one; PageLeave deletes it and resets this field.
        /// </summary>
        private string tempFileName = string.Empty;

        private IContainer components;
        private Label lblTitle;
        private Label lblInfo;

        #endregion

        #region IWizardPage.UpdateButtons event

        private event UpdateButtonsEventHandler UpdateButtons;

        event UpdateButtonsEventHandler IWizardPage.UpdateButtons
        {
            add { UpdateButtons += value; }
            remove { UpdateButtons -= value; }
        }

        void IWizardPage.OnUpdateButtons(UpdateButtonsEventArgs args)
        {
            if (UpdateButtons != null) UpdateButtons(this, args);
        }

        #endregion

        #region IWizardPage

        void IWizardPage.PageEnter()
        {
            ((IWizardPage)this).OnUpdateButtons(new UpdateButtonsEventArgs(Parameters.CredentialsFailed, false, true, false));

            // First, display summary info about whether the add-on process succeeded overall (ie. all components) or not
            if (Parameters.ErrorOccurred)
            {
                // One or more components failed.
                lblInfo.Text = txtres.AddOnProcessFailed;
                // On failure, the install messages follow the failure text so that the failing
                // components are listed.
                lblInfo.Text += DOUBLENEXTLINE + Parameters.InstallMessages;
                Parameters.NeedDatabaseUpdate = false; // Since the add-on failed, do not allow to query for updating companies.
                // Both flags are cleared after a failure, so code that reads them afterwards sees
                // neither a pending database update nor a restart.
                Parameters.ServerRestarting = false;
            }
            else if (Parameters.CredentialsFailed)
            {
                // This is reached only when no component error occurred; the credentials error
                // replaces the install messages, and the Parameters flags are left as they are.
                lblInfo.Text = txtres.AddOnProcessFailed;
                lblInfo.Text += DOUBLENEXTLINE + txtres.AddOnCredentialsError;
            }
            else
            {
                // Add-on succeeded.
                lblInfo.Text = txtres.AddOnProcessOK;
                lblInfo.Text += DOUBLENEXTLINE + Parameters.InstallMessages;
                if (Parameters.NewFeaturesDefined)
                {
                    // Example: a success with new features and a pending database update shows OK,
                    // the messages, the authorise and role notes, the companies note and the
                    // click-Finish text, each separated by a blank line.
                    lblInfo.Text += DOUBLENEXTLINE + txtres.AddOnAuthoriseFeatures + DOUBLENEXTLINE + txtres.AddOnFeatureRole;
                }
                if (Parameters.NeedDatabaseUpdate)
                {
                    lblInfo.Text += DOUBLENEXTLINE + txtres.AddOnCompaniesNeedBeUpdated;
                }

                if (Parameters.ServerRestarting)
                {
                    // A cloud-hosted server is reported as already restarting; otherwise the user
                    // is told to restart it.
                    if (Parameters.CloudHosted)
                    {
                        lblInfo.Text += DOUBLENEXTLINE + txtres.ServerIsRestarting;
                    }
                    else
                    {
                        lblInfo.Text += DOUBLENEXTLINE + txtres.RestartServer;
                    }
                }

                // The click-Finish instruction appears only on success and is always last.
                lblInfo.Text += DOUBLENEXTLINE + txtres.AddOnClickFinish;
            }

            // The log button state depends only on whether Parameters.Log is non-empty, whichever
            // of the three outcomes was shown.
            bool enableViewLogButton = !string.IsNullOrEmpty(Parameters.Log);
            MainForm.EnableViewLogButton(enableViewLogButton);
        }

        void IWizardPage.PageLeave()
        {
            // The temporary copy is removed on leaving, so a later visit writes the current log
            // afresh.
            if (!string.IsNullOrEmpty(tempFileName))
            {
                File.Delete(tempFileName);
                tempFileName = string.Empty;
            }
            // The log button is turned off because it was enabled only for this page.
            MainForm.EnableViewLogButton(false);
            ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.AllDisabledOnPageLeave);
        }

        bool IWizardPage.PageValidate()
        {
            return true;
        }

        #endregion

        #region Overloads

        /// <summary>
        /// Instead of displaying the installation log in a message box, launch a text editor
        /// </summary>
        protected override void OnViewLogProtected()
        {

            // The file is written once; later clicks reopen the same copy.
            if (string.IsNullOrEmpty(tempFileName))
            {
                string file = Path.GetTempFileName();
                // Bare LF line breaks become CRLF so the log displays with proper line breaks in
                // Windows text editors.
                string content = Parameters.Log.Replace("\n", "\r\n");
                File.WriteAllText(file, content);
                // Path.GetTempFileName creates an empty file with a .tmp extension. Moving the
                // written file to a .txt name lets the shell choose a text editor to open it.
                tempFileName = Path.ChangeExtension(file, "txt");
                File.Move(file, tempFileName);
            }

            // With a file path, this launches the program associated with the .txt extension.
            Process.Start(tempFileName);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// lblInfo has UseMnemonic set to false, so an ampersand in install messages or the log
        /// summary shows as a literal character instead of an access key.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTitle.Location = new System.Drawing.Point(14, 19);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(5, 10, 3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(118, 17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Add-On Wizard";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblInfo.Location = new System.Drawing.Point(14, 49);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(20, 17);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "...";
            this.lblInfo.UseMnemonic = false;
            // 
            // AddOnWizardFinish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 283);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblTitle);
            this.Name = "AddOnWizardFinish";
            this.Text = "Finish";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
