/*
 * Edits a site's API settings: whether the API is enabled, plus the site name and URL. RefreshData
 * copies the caller's settings object into the controls and keeps a clone as the previous state.
 * On OK, UpdateData writes the text boxes back into that same object, then calls the service to
 * enable or disable the site API only when the state or the details changed. It asks for
 * confirmation where needed and rolls the object back from the clone when a call fails. On
 * cloud-hosted installs the site details and the Sage ID panel are hidden and validation is
 * skipped.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using System.Diagnostics;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.Util;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class ConfigureAPIServiceSettingsForm : SAABaseForm
    {
        private System.ComponentModel.IContainer components;
        public const string APIENABLED = "APIEnabled";
        /// <summary>
        /// Read once in the constructor from the snap-in; it decides layout, validation and which
        /// controls can be edited.
        /// </summary>
        private bool isCloudHosted;
        private Panel pnlButtonBar;
        private Panel pnlMain;
        private Panel pnlSiteDetails;
        private GroupBox gbSiteDetails;
        private TextBox txtSiteUrl;
        private TextBox txtSiteName;
        private Label lblSiteName;
        private Label lblSiteUrl;
        private Panel pnlSageIDText;
        private GroupBox gbSchedule;
        private Label txtAPIStatus;
        private Label lblAPIStatus;
        private LinkLabel lblGetSageID;
        private Label lblSageIDText;
        private CheckBox cbAPIEnabled;
        private Panel bottomPanel;
        private string _sageIDURL = String.Empty;
        private Panel topPanel;
        /// <summary>
        /// Checkbox state when RefreshData last ran; UpdateData compares against it to tell
        /// enabling from changing or disabling.
        /// </summary>
        private bool _oldChecked;
        private string siteGuid = string.Empty;
        private Button btnHelp;
        private Button btnCancel;
        public Button btnOK;
        /// <summary>
        /// Replaced by the caller's object in the constructor, so edits and rollbacks act directly
        /// on that instance.
        /// </summary>
        private SAASiteAPISettings _settings = new SAASiteAPISettings();
        /// <summary>
        /// Clone taken in RefreshData; the baseline for change detection and for
        /// RestoreOldSettings.
        /// </summary>
        private SAASiteAPISettings _oldSettings = new SAASiteAPISettings();

        public ConfigureAPIServiceSettingsForm(SAASiteAPISettings settings)
            : base()
        {
            // Required for Windows Form Designer support
            this.InitializeComponent();
            _settings = settings;
            this.isCloudHosted = SAASnapIn.Current.CloudHosted;
            if (this.isCloudHosted)
            {
                // For example, site details at 86 and the top panel at 70 shrink the form by 156,
                // and the Sage ID panel goes from 137 to 67, with the bottom panel moved up into
                // the top panel's place.
                int h = this.pnlSiteDetails.Height + this.topPanel.Height;
                this.pnlSageIDText.Height = this.pnlSageIDText.Height - this.topPanel.Height;
                this.Height -= h;
                this.pnlSiteDetails.Visible = false;
                this.topPanel.Visible = false;
                this.bottomPanel.Location = this.topPanel.Location;
                this.lblSageIDText.Visible = false;
                this.lblGetSageID.Visible = false;
            }
        }

        private void ConfigureAPIServiceSettingsForm_Load(object sender, System.EventArgs e)
        {
            // populate the form with the current info
            RefreshData();
            // set the states of all relevant controls
            SetControlStates();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // apply the API settings from the form
            if (UpdateData())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void RefreshData()
        {
            try
            {
                // Each refresh re-snapshots, so after a rollback the restored values become the
                // new baseline.
                _oldSettings = _settings.Clone();
                // Setting Checked can raise CheckedChanged, which re-runs SetControlStates.
                cbAPIEnabled.Checked = (_settings.SiteStatus != APIStatusEnum.NotConfigured);
                this._oldChecked = cbAPIEnabled.Checked;

                txtSiteName.Text = _settings.SiteName;
                txtSiteUrl.Text = _settings.SiteUrl;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads _settings, not the text boxes, so UpdateData must copy the text first. Errors add
        /// up: a blank name with URL "abc" shows both messages in one box.
        /// </summary>
        private bool ValidateInput()
        {
            bool res = true;
            string validations = string.Empty;
            if (String.IsNullOrEmpty(_settings.SiteName))
            {
                validations += "Site Name cannot be blank.\n";
            }
            if (!System.Uri.IsWellFormedUriString(_settings.SiteUrl, UriKind.Absolute))
            {
                validations += "Site Url is not a valid Url";
            }
            if (!String.IsNullOrEmpty(validations))
            {
                CalbeLorAdmin.Controls.MsgBox.Error(validations);
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Stores the data from the form in the settings and enables or disables the site API as needed.
        /// Returns false if the input is invalid or enabling the API failed.
        /// </summary>
        private bool UpdateData()
        {
            bool retVal = true;
            try
            {
                // True when the API is newly checked, or was already on and the name or URL
                // differs from the snapshot; an unchanged enabled site makes no service call and
                // returns true.
                bool configApi = false;
                _settings.SiteUrl = txtSiteUrl.Text;
                _settings.SiteName = txtSiteName.Text;
                if (cbAPIEnabled.Checked)
                {
                    if (_oldChecked)
                    {
                        if (_settings.SiteName != _oldSettings.SiteName ||
                            _settings.SiteUrl != _oldSettings.SiteUrl)
                        {
                            configApi = true;
                        }
                    }
                    else
                    {
                        configApi = true;
                    }
                    if (configApi)
                    {
                        if (!this.isCloudHosted)
                        {
                            if (!ValidateInput())
                            {
                                return false;
                            }
                        }

                        // Changing a site that is already enabled asks first. Answering No skips
                        // the service call, puts back the old name and URL and keeps the dialog open.
                        if (_oldChecked)
                        {
                            // Answering No restores the name and URL and returns false, which
                            // keeps the dialog open.
                            DialogResult res = CalbeLorAdmin.Controls.MsgBox.YesNo(this, "This will require re-enablement from Sage. Are you sure?");
                            if (res == DialogResult.No)
                            {
                                _settings.SiteUrl = _oldSettings.SiteUrl;
                                _settings.SiteName = _oldSettings.SiteName;
                                RefreshData();
                                return false;
                            }
                        }
                    }

                    if (configApi)
                    {
                        retVal = SrvcAcc.EnableSiteAPI(this, _settings);


                        if (retVal)
                        {
                            // The site ID from the enable call is stored in the shared parameters
                            // for other parts of the snap-in.
                            ParametersHolder.Current["APISiteID"] = _settings.SiteID;
                        }
                        else
                        {
                            RestoreOldSettings();
                        }
                    }
                }
                else // unchecked
                {
                    if (_oldChecked)
                    {
                        // Answering No leaves retVal true, so the dialog closes without disabling,
                        // though the typed name and URL are already in _settings.
                        DialogResult res = CalbeLorAdmin.Controls.MsgBox.YesNo("This will remove access to the API for your site and all users. Are you sure?");
                        if (res == DialogResult.Yes)
                        {
                            SrvcAcc.DisableSiteAPI(this, _settings);
                            // After Reset, the cleared site ID is published and the users list is
                            // refreshed to match.
                            _settings.Reset();
                            ParametersHolder.Current["APISiteID"] = _settings.SiteID;
                            UsersNode un = (UsersNode)MiscTools.NodeFind(typeof(UsersNode));
                            un.RefreshList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CalbeLorAdmin.Controls.MsgBox.Error(ex.Message);
                retVal = false;
                // Any exception, including one from the service calls, is shown and rolled back,
                // and the dialog stays open.
                RestoreOldSettings();
            }
            return retVal;
        }

        /// <summary>
        /// Copies back only these five fields from the snapshot, then reloads the controls.
        /// </summary>
        private void RestoreOldSettings()
        {
            _settings.IsEnabled = _oldSettings.IsEnabled;
            _settings.SiteID = _oldSettings.SiteID;
            _settings.SiteUrl = _oldSettings.SiteUrl;
            _settings.SiteName = _oldSettings.SiteName;
            _settings.SiteStatus = _oldSettings.SiteStatus;
            RefreshData();
        }

        private void SetControlStates()
        {
            bool enabled = cbAPIEnabled.Checked;
            // On cloud-hosted installs the site details are hidden, so their enabled state is left
            // alone.
            if (!this.isCloudHosted)
            {
                txtSiteName.Enabled = enabled;
                txtSiteUrl.Enabled = enabled;
            }

            // The status comes from the stored settings, not the checkbox, so ticking the box does
            // not change it until a save.
            if (_settings.SiteStatus == APIStatusEnum.Initial)
            {
                txtAPIStatus.Text = "Pending";
            }
            else
            {
                txtAPIStatus.Text = _settings.SiteStatus.ToString();
            }

            SetOKButtonState();
        }

        #region Form Updating Critical states
        private void SetOKButtonState()
        {
            // No condition gates OK; checks happen only when it is clicked.
            btnOK.Enabled = true;
        }

        #endregion

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Raises HelpRequested with an empty point, the same event the F1 key would raise.
            this.OnHelpRequested(new HelpEventArgs(new Point()));
        }

        private void cbAPIEnabled_CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void lblGetSageID_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(this.SageIDURL))
            {
                Process.Start(this.SageIDURL);
            }

        }

        private string SageIDURL
        {
            get
            {
                // Only a non-empty address is cached; an empty result leads to another service
                // query on the next click.
                if (String.IsNullOrEmpty(this._sageIDURL))
                {
                    SrvcAcc.APIAdminBaseAddress(this, out this._sageIDURL);
                    if (!String.IsNullOrEmpty(this._sageIDURL))
                    {
                        this._sageIDURL += "/register";
                    }
                }
                return _sageIDURL;
            }
        }

        /// <summary>
        /// Dispose of the component managers as needed.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtonBar = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlSiteDetails = new System.Windows.Forms.Panel();
            this.gbSiteDetails = new System.Windows.Forms.GroupBox();
            this.txtSiteUrl = new System.Windows.Forms.TextBox();
            this.txtSiteName = new System.Windows.Forms.TextBox();
            this.lblSiteName = new System.Windows.Forms.Label();
            this.lblSiteUrl = new System.Windows.Forms.Label();
            this.pnlSageIDText = new System.Windows.Forms.Panel();
            this.gbSchedule = new System.Windows.Forms.GroupBox();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.cbAPIEnabled = new System.Windows.Forms.CheckBox();
            this.lblAPIStatus = new System.Windows.Forms.Label();
            this.txtAPIStatus = new System.Windows.Forms.Label();
            this.topPanel = new System.Windows.Forms.Panel();
            this.lblGetSageID = new System.Windows.Forms.LinkLabel();
            this.lblSageIDText = new System.Windows.Forms.Label();
            this.pnlButtonBar.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlSiteDetails.SuspendLayout();
            this.gbSiteDetails.SuspendLayout();
            this.pnlSageIDText.SuspendLayout();
            this.gbSchedule.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.btnHelp);
            this.pnlButtonBar.Controls.Add(this.btnCancel);
            this.pnlButtonBar.Controls.Add(this.btnOK);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(12, 235);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.Size = new System.Drawing.Size(379, 30);
            this.pnlButtonBar.TabIndex = 11;
            // 
            // btnHelp
            // 
            this.btnHelp.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnHelp.Location = new System.Drawing.Point(306, 7);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(73, 23);
            this.btnHelp.TabIndex = 10;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnCancel.Location = new System.Drawing.Point(227, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnOK.Location = new System.Drawing.Point(148, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(73, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlSiteDetails);
            this.pnlMain.Controls.Add(this.pnlSageIDText);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(12, 12);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(379, 223);
            this.pnlMain.TabIndex = 12;
            // 
            // pnlSiteDetails
            // 
            this.pnlSiteDetails.Controls.Add(this.gbSiteDetails);
            this.pnlSiteDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSiteDetails.Location = new System.Drawing.Point(0, 137);
            this.pnlSiteDetails.Name = "pnlSiteDetails";
            this.pnlSiteDetails.Size = new System.Drawing.Size(379, 86);
            this.pnlSiteDetails.TabIndex = 11;
            // 
            // gbSiteDetails
            // 
            this.gbSiteDetails.Controls.Add(this.txtSiteUrl);
            this.gbSiteDetails.Controls.Add(this.txtSiteName);
            this.gbSiteDetails.Controls.Add(this.lblSiteName);
            this.gbSiteDetails.Controls.Add(this.lblSiteUrl);
            this.gbSiteDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSiteDetails.Location = new System.Drawing.Point(0, 0);
            this.gbSiteDetails.Name = "gbSiteDetails";
            this.gbSiteDetails.Size = new System.Drawing.Size(379, 86);
            this.gbSiteDetails.TabIndex = 9;
            this.gbSiteDetails.TabStop = false;
            this.gbSiteDetails.Text = "Site Details";
            // 
            // txtSiteUrl
            // 
            this.txtSiteUrl.Location = new System.Drawing.Point(77, 52);
            this.txtSiteUrl.Name = "txtSiteUrl";
            this.txtSiteUrl.Size = new System.Drawing.Size(284, 20);
            this.txtSiteUrl.TabIndex = 6;
            // 
            // txtSiteName
            // 
            this.txtSiteName.Location = new System.Drawing.Point(77, 24);
            this.txtSiteName.Name = "txtSiteName";
            this.txtSiteName.Size = new System.Drawing.Size(284, 20);
            this.txtSiteName.TabIndex = 5;
            // 
            // lblSiteName
            // 
            this.lblSiteName.AutoSize = true;
            this.lblSiteName.Location = new System.Drawing.Point(11, 27);
            this.lblSiteName.Name = "lblSiteName";
            this.lblSiteName.Size = new System.Drawing.Size(59, 13);
            this.lblSiteName.TabIndex = 2;
            this.lblSiteName.Text = "Site Name:";
            // 
            // lblSiteUrl
            // 
            this.lblSiteUrl.AutoSize = true;
            this.lblSiteUrl.Location = new System.Drawing.Point(11, 55);
            this.lblSiteUrl.Name = "lblSiteUrl";
            this.lblSiteUrl.Size = new System.Drawing.Size(53, 13);
            this.lblSiteUrl.TabIndex = 3;
            this.lblSiteUrl.Text = "Site URL:";
            // 
            // pnlSageIDText
            // 
            this.pnlSageIDText.Controls.Add(this.gbSchedule);
            this.pnlSageIDText.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSageIDText.Location = new System.Drawing.Point(0, 0);
            this.pnlSageIDText.Name = "pnlSageIDText";
            this.pnlSageIDText.Size = new System.Drawing.Size(379, 137);
            this.pnlSageIDText.TabIndex = 10;
            // 
            // gbSchedule
            // 
            this.gbSchedule.Controls.Add(this.bottomPanel);
            this.gbSchedule.Controls.Add(this.topPanel);
            this.gbSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSchedule.Location = new System.Drawing.Point(0, 0);
            this.gbSchedule.Margin = new System.Windows.Forms.Padding(5);
            this.gbSchedule.Name = "gbSchedule";
            this.gbSchedule.Size = new System.Drawing.Size(379, 137);
            this.gbSchedule.TabIndex = 1;
            this.gbSchedule.TabStop = false;
            this.gbSchedule.Text = "API Settings";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.cbAPIEnabled);
            this.bottomPanel.Controls.Add(this.lblAPIStatus);
            this.bottomPanel.Controls.Add(this.txtAPIStatus);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Location = new System.Drawing.Point(3, 86);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(373, 48);
            this.bottomPanel.TabIndex = 9;
            // 
            // cbAPIEnabled
            // 
            this.cbAPIEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbAPIEnabled.Location = new System.Drawing.Point(7, 3);
            this.cbAPIEnabled.Name = "cbAPIEnabled";
            this.cbAPIEnabled.Size = new System.Drawing.Size(352, 18);
            this.cbAPIEnabled.TabIndex = 0;
            this.cbAPIEnabled.Text = "API Enabled";
            this.cbAPIEnabled.UseVisualStyleBackColor = true;
            this.cbAPIEnabled.CheckedChanged += new System.EventHandler(this.cbAPIEnabled_CheckedChanged);
            // 
            // lblAPIStatus
            // 
            this.lblAPIStatus.AutoSize = true;
            this.lblAPIStatus.Location = new System.Drawing.Point(8, 26);
            this.lblAPIStatus.Name = "lblAPIStatus";
            this.lblAPIStatus.Size = new System.Drawing.Size(60, 13);
            this.lblAPIStatus.TabIndex = 4;
            this.lblAPIStatus.Text = "API Status:";
            // 
            // txtAPIStatus
            // 
            this.txtAPIStatus.AutoSize = true;
            this.txtAPIStatus.Location = new System.Drawing.Point(314, 26);
            this.txtAPIStatus.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.txtAPIStatus.Name = "txtAPIStatus";
            this.txtAPIStatus.Size = new System.Drawing.Size(48, 13);
            this.txtAPIStatus.TabIndex = 5;
            this.txtAPIStatus.Text = "Disabled";
            this.txtAPIStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.lblGetSageID);
            this.topPanel.Controls.Add(this.lblSageIDText);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(3, 16);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(373, 70);
            this.topPanel.TabIndex = 8;
            // 
            // lblGetSageID
            // 
            this.lblGetSageID.AutoSize = true;
            this.lblGetSageID.Location = new System.Drawing.Point(8, 40);
            this.lblGetSageID.Name = "lblGetSageID";
            this.lblGetSageID.Size = new System.Drawing.Size(88, 13);
            this.lblGetSageID.TabIndex = 3;
            this.lblGetSageID.TabStop = true;
            this.lblGetSageID.Text = "Register Sage ID";
            this.lblGetSageID.Click += new System.EventHandler(this.lblGetSageID_Click);
            // 
            // lblSageIDText
            // 
            this.lblSageIDText.Location = new System.Drawing.Point(8, 4);
            this.lblSageIDText.Name = "lblSageIDText";
            this.lblSageIDText.Size = new System.Drawing.Size(357, 35);
            this.lblSageIDText.TabIndex = 2;
            this.lblSageIDText.Text = "To configure Sage 200 API, you must either connect Sage 200 to a Microsoft Office 365 subscription, or register a Sage ID with Sage 200.";
            // 
            // ConfigureAPIServiceSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(403, 277);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlButtonBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureAPIServiceSettingsForm";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure API Settings";
            this.Load += new System.EventHandler(this.ConfigureAPIServiceSettingsForm_Load);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlSiteDetails.ResumeLayout(false);
            this.gbSiteDetails.ResumeLayout(false);
            this.gbSiteDetails.PerformLayout();
            this.pnlSageIDText.ResumeLayout(false);
            this.gbSchedule.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
