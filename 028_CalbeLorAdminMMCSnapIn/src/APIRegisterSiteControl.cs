/*
 * Shows the portal site's API settings (status, site name and address) as read-only labels, with
 * an Edit button that opens a dialog. The settings are fetched from the service only when a site
 * ID is stored in the shared parameters. A Refreshed handler on the API node fetches them again.
 * The constructor, the node's Refreshed event and the dialog all end in RefreshData, which copies
 * the shared _settings instance into the labels.
 */
using log4net;
using Microsoft.ManagementConsole;
using Sage.Common.IdentityProvider;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.Util;
using System;
using System.Drawing;
using System.Windows.Forms;
using ConMsgBox = CalbeLorAdmin.Controls.MsgBox;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Represents portal site API service settings control within MMC.
    /// </summary>
    public class APIRegisterSiteControl : BaseControl
    {
        #region private fields

        /// <summary>
        /// Starts as an empty instance, so RefreshData has an object to read when no site ID is
        /// stored. It keeps its last value whenever the fetch is skipped.
        /// </summary>
        private SAASiteAPISettings _settings = new SAASiteAPISettings();

        #endregion

        #region Ctor

		/// <summary>
		/// Constructs APIRegisterSiteControl object.
		/// </summary>
		public APIRegisterSiteControl()
		{
			// Must come before the refresh, because RefreshData writes to labels that are created
			// here.
			InitializeComponent();
			RefreshAPISettings();
		}

        #endregion

        #region BaseControl overrides
        
        protected override void OnIFormViewControlInitialize(FormView parent)
        {
            APINode node = (APINode)MiscTools.NodeFind(typeof(APINode));
            // Ties later node refreshes to a fresh fetch, so the labels follow the node rather
            // than staying at what the constructor loaded.
            node.Refreshed += new EventHandler(APINode_Refreshed);
            node.needRefresh = true;
        }

        #endregion

        #region private methods
        private void APINode_Refreshed(object sender, EventArgs e)
        {
            this.RefreshAPISettings();
        }

        private void RefreshAPISettings()
        {
            // Reloads first so the APISiteID check sees the currently stored value, not a cached
            // one.
            ParametersHolder.Current.Reload();
            // A null or empty site ID skips the service call; the labels then show whatever
            // _settings already holds.
            if(!string.IsNullOrEmpty(ParametersHolder.Current["APISiteID"]))
            {
                try
                {
                    Kernel.SrvcAcc.GetSiteAPISettings(this, out _settings);
                }
                catch (AuthenticationException)
                {
                    // An authentication failure gets its own message; in both failure cases
                    // execution falls through to RefreshData.
                    ConMsgBox.Error("The username or password entered is not valid.", "Authorization");
                }
                catch (Exception ex)
                {
                    ConMsgBox.Error(ex.GetBaseException().Message, "API");
                }
            }
            RefreshData();
        }

		/// <summary>
		/// Load page data
		/// </summary>
		private void RefreshData() 
		{
            try
            {
                // If any read or conversion here throws, the catch leaves the remaining labels
                // with their previous text ("<not set>" on first load).
                txtAPIEnabled.Text = this._settings.SiteStatus.ToString();
                txtSiteName.Text = this._settings.SiteName;
                txtSiteUrl.Text = this._settings.SiteUrl;
            }
            catch
            {
            }
		}

		/// <summary>
		/// Edit API service settings
		/// </summary>
		private void editButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog receives the same _settings instance this control displays.
				ConfigureAPIServiceSettingsForm form = new ConfigureAPIServiceSettingsForm(this._settings);
                if (DialogResult.OK == form.ShowDialog())
                {
                    // On OK the labels are redrawn from _settings without fetching from the
                    // service again; Cancel leaves the display as it was.
                    RefreshData();
                }
			}
			catch (Exception ex)
			{
				ConMsgBox.Error(ex.GetBaseException().Message, "API");
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Button editButton;
        public Label lblPOPAuthSettings;
        private Label txtSiteName;
        private Label lblSiteName;
        private Label txtSiteUrl;
        private Label lblSiteUrl;
        private Label txtAPIEnabled;
        private Label lblAPIEnabled;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtAPIEnabled = new System.Windows.Forms.Label();
            this.lblAPIEnabled = new System.Windows.Forms.Label();
            this.txtSiteUrl = new System.Windows.Forms.Label();
            this.lblSiteUrl = new System.Windows.Forms.Label();
            this.txtSiteName = new System.Windows.Forms.Label();
            this.lblSiteName = new System.Windows.Forms.Label();
            this.editButton = new System.Windows.Forms.Button();
            this.lblPOPAuthSettings = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoRight)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(0, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(12, 396);
            this.lblTitle.Visible = false;
            // 
            // pbLogo
            // 
            this.pbLogo.MinimumSize = new System.Drawing.Size(378, 0);
            this.pbLogo.Size = new System.Drawing.Size(385, 55);
            // 
            // pbLogoRight
            // 
            this.pbLogoRight.Location = new System.Drawing.Point(385, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtAPIEnabled);
            this.panel1.Controls.Add(this.lblAPIEnabled);
            this.panel1.Controls.Add(this.txtSiteUrl);
            this.panel1.Controls.Add(this.lblSiteUrl);
            this.panel1.Controls.Add(this.txtSiteName);
            this.panel1.Controls.Add(this.lblSiteName);
            this.panel1.Controls.Add(this.editButton);
            this.panel1.Controls.Add(this.lblPOPAuthSettings);
            this.panel1.Location = new System.Drawing.Point(0, 61);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(549, 145);
            this.panel1.TabIndex = 23;
            // 
            // txtAPIEnabled
            // 
            this.txtAPIEnabled.AutoSize = true;
            this.txtAPIEnabled.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtAPIEnabled.Location = new System.Drawing.Point(199, 45);
            this.txtAPIEnabled.Margin = new System.Windows.Forms.Padding(3);
            this.txtAPIEnabled.Name = "txtAPIEnabled";
            this.txtAPIEnabled.Size = new System.Drawing.Size(52, 14);
            this.txtAPIEnabled.TabIndex = 34;
            this.txtAPIEnabled.Text = "<not set>";
            // 
            // lblAPIEnabled
            // 
            this.lblAPIEnabled.AutoSize = true;
            this.lblAPIEnabled.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblAPIEnabled.Location = new System.Drawing.Point(12, 45);
            this.lblAPIEnabled.Margin = new System.Windows.Forms.Padding(3);
            this.lblAPIEnabled.Name = "lblAPIEnabled";
            this.lblAPIEnabled.Size = new System.Drawing.Size(67, 14);
            this.lblAPIEnabled.TabIndex = 33;
            this.lblAPIEnabled.Text = "API Enabled:";
            // 
            // txtSiteUrl
            // 
            this.txtSiteUrl.AutoSize = true;
            this.txtSiteUrl.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtSiteUrl.Location = new System.Drawing.Point(199, 85);
            this.txtSiteUrl.Margin = new System.Windows.Forms.Padding(3);
            this.txtSiteUrl.Name = "txtSiteUrl";
            this.txtSiteUrl.Size = new System.Drawing.Size(52, 14);
            this.txtSiteUrl.TabIndex = 32;
            this.txtSiteUrl.Text = "<not set>";
            // 
            // lblSiteUrl
            // 
            this.lblSiteUrl.AutoSize = true;
            this.lblSiteUrl.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblSiteUrl.Location = new System.Drawing.Point(12, 85);
            this.lblSiteUrl.Margin = new System.Windows.Forms.Padding(3);
            this.lblSiteUrl.Name = "lblSiteUrl";
            this.lblSiteUrl.Size = new System.Drawing.Size(51, 14);
            this.lblSiteUrl.TabIndex = 31;
            this.lblSiteUrl.Text = "Site URL:";
            // 
            // txtSiteName
            // 
            this.txtSiteName.AutoSize = true;
            this.txtSiteName.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtSiteName.Location = new System.Drawing.Point(199, 65);
            this.txtSiteName.Margin = new System.Windows.Forms.Padding(3);
            this.txtSiteName.Name = "txtSiteName";
            this.txtSiteName.Size = new System.Drawing.Size(52, 14);
            this.txtSiteName.TabIndex = 30;
            this.txtSiteName.Text = "<not set>";
            // 
            // lblSiteName
            // 
            this.lblSiteName.AutoSize = true;
            this.lblSiteName.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblSiteName.Location = new System.Drawing.Point(12, 65);
            this.lblSiteName.Margin = new System.Windows.Forms.Padding(3);
            this.lblSiteName.Name = "lblSiteName";
            this.lblSiteName.Size = new System.Drawing.Size(58, 14);
            this.lblSiteName.TabIndex = 29;
            this.lblSiteName.Text = "Site Name:";
            // 
            // editButton
            // 
            this.editButton.Location = new System.Drawing.Point(15, 105);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 24;
            this.editButton.Text = "Edit...";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // lblPOPAuthSettings
            // 
            this.lblPOPAuthSettings.AutoSize = true;
            this.lblPOPAuthSettings.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPOPAuthSettings.ForeColor = System.Drawing.Color.SlateGray;
            this.lblPOPAuthSettings.Location = new System.Drawing.Point(12, 19);
            this.lblPOPAuthSettings.Margin = new System.Windows.Forms.Padding(3, 25, 3, 8);
            this.lblPOPAuthSettings.Name = "lblPOPAuthSettings";
            this.lblPOPAuthSettings.Size = new System.Drawing.Size(30, 16);
            this.lblPOPAuthSettings.TabIndex = 23;
            this.lblPOPAuthSettings.Text = "API";
            // 
            // APIRegisterSiteControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "APIRegisterSiteControl";
            this.Size = new System.Drawing.Size(552, 436);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoRight)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#endregion
    }
}
