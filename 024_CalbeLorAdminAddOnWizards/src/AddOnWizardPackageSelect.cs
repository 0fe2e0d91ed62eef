/*
 * Lets the user pick the add-on package file, by typing a path or browsing, and carries that path
 * between pages through Parameters.SDBXPath: it is loaded into the text box on entry and stored,
 * trimmed, on leave. Validation blocks moving on when the box is empty or names a file that does
 * not exist. Any edit to the path clears the component name and hash held in Parameters.
 */
namespace CalbeLorAdmin.AddOnWizards
{
    using System.Windows.Forms;
    using CalbeLorAdmin.Controls;
    using CalbeLorAdmin.Controls.Wizard;
    using System.IO;
    using CalbeLorAdmin.Packager;
    using CalbeLorAdmin.ManifestSchema;
    using System;

    /// <summary>
    /// This page allows us to select the SDBX package to install
    /// </summary>
    internal class AddOnWizardPackageSelect : WizardPage, IWizardPage
    {
        private bool _CoreComponentMode;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtPackagePath;
        private System.Windows.Forms.OpenFileDialog OFD;

        public AddOnWizardPackageSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the text without surrounding spaces, while PageValidate checks the untrimmed
        /// text.
        /// </summary>
        public string AddOnPath
        {
            get { return txtPackagePath.Text.Trim(); }
            set { txtPackagePath.Text = value; }
        }

        public bool CoreComponentMode
        {
            get { return this._CoreComponentMode; }
            set { this._CoreComponentMode = value; }
        }

        private bool _DefinesFeaturesIsUnique = true;
        public bool DefinesFeaturesIsUnique
        {
            get { return this._DefinesFeaturesIsUnique; }
            set { this._DefinesFeaturesIsUnique = value; }
        }


        #region IWizardPage Members

        private event UpdateButtonsEventHandler UpdateButtons;
        event UpdateButtonsEventHandler IWizardPage.UpdateButtons
        {
            add { this.UpdateButtons += value; }
            remove { this.UpdateButtons -= value; }
        }
        void IWizardPage.OnUpdateButtons(UpdateButtonsEventArgs args)
        {
            if (this.UpdateButtons != null)
                this.UpdateButtons(this, args);
        }
        /// <summary>
        /// Setting AddOnPath raises TextChanged when the text differs, which clears ComponentName
        /// and AddOnHash.
        /// </summary>
        void IWizardPage.PageEnter()
        {
            this.AddOnPath = this.Parameters.SDBXPath;
            this.MainForm.ButtonNextText = txtres.AddOnWizardNext;

            (this as IWizardPage).OnUpdateButtons(
                UpdateButtonsEventArgs.MiddleStateOnPageEnter);
        }

        /// <summary>
        /// On either failure it puts the buttons back in the page-entry state, shows an error and
        /// returns false.
        /// </summary>
        bool IWizardPage.PageValidate()
        {
            if ((txtPackagePath.Text.Length) == 0)
            {
                (this as IWizardPage).OnUpdateButtons(
                    UpdateButtonsEventArgs.MiddleStateOnPageEnter);
                MsgBox.Error(this, txtres.AddOnSelectFile);
                return false;
            }

            if (!System.IO.File.Exists(txtPackagePath.Text))
            {
                (this as IWizardPage).OnUpdateButtons(
                    UpdateButtonsEventArgs.MiddleStateOnPageEnter);
                MsgBox.Error(this, txtres.AddOnFileDoesntExist);
                return false;
            }

            return true;
        }

        void IWizardPage.PageLeave()
        {
            (this as IWizardPage).OnUpdateButtons(
                UpdateButtonsEventArgs.AllDisabledOnPageLeave);

            // Keep this value ina  parameter so that we can retrieve later
            this.Parameters.SDBXPath = this.AddOnPath;
        }

        #endregion

        /// <summary>
        /// A cancelled dialog leaves the current path untouched; the first filter entry is
        /// preselected.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            OFD.Filter = txtres.AddOnPackageFilter;
            OFD.FilterIndex = 1;
            OFD.RestoreDirectory = true;
            if (OFD.ShowDialog(this) != DialogResult.OK)
                return;

            txtPackagePath.Text = OFD.FileName;
        }

        /// <summary>
        /// Any change to the path clears the component name and hash, so a pair chosen for an
        /// earlier package is not sent with a different file.
        /// </summary>
        private void txtPackagePath_TextChanged(object sender, System.EventArgs e)
        {
            this.Parameters.ComponentName = string.Empty;
            this.Parameters.AddOnHash = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtPackagePath = new System.Windows.Forms.TextBox();
            this.OFD = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(14, 19);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 10, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Select a package to install";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.BackColor = System.Drawing.SystemColors.Control;
            this.btnBrowse.Location = new System.Drawing.Point(415, 47);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtPackagePath
            // 
            this.txtPackagePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPackagePath.Location = new System.Drawing.Point(17, 49);
            this.txtPackagePath.Name = "txtPackagePath";
            this.txtPackagePath.Size = new System.Drawing.Size(393, 20);
            this.txtPackagePath.TabIndex = 1;
            this.txtPackagePath.TextChanged += new System.EventHandler(this.txtPackagePath_TextChanged);
            // 
            // OFD
            // 
            this.OFD.RestoreDirectory = true;
            this.OFD.Title = "Select Add-on package file";
            // 
            // AddOnWizardPackageSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 283);
            this.Controls.Add(this.txtPackagePath);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label1);
            this.Name = "AddOnWizardPackageSelect";
            this.Text = "Package Selection";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
