/*
 * Shows whether purchase-order e-mail notifications are on and, if so, whether the e-mail includes
 * a link. Both values are read-only labels, refreshed after construction and after the Edit dialog
 * closes with OK. The on/off flag comes from the shared parameters. The link option is loaded from
 * a separate configuration object, and only when notifications are on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.Util;
using ConMsgBox = CalbeLorAdmin.Controls.MsgBox;
using CalbeLor.Admin.Common;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Represents purchase order authorisation settings control within MMC.
    /// </summary>
    public class POPAuthorisationSettingsControl : BaseControl
    {
        #region Ctor

		/// <summary>
		/// Constructs POPAuthorisationSettingsControl object.
		/// </summary>
		public POPAuthorisationSettingsControl()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it writes to the labels created there.
			RefreshData();
		}

        #endregion

        #region Constants
        
        /// <summary>
        /// Parameter key for the notification flag; RefreshData treats only the exact text "True"
        /// as on.
        /// </summary>
        public const string POPNOTIFICATIONENABLED = "POPNotificationEnabled";

        #endregion

        #region Private methods

		private void RefreshData() 
		{
            try
            {
                // Reloads so values saved by the Edit dialog are read, not stale ones.
                ParametersHolder.Current.Reload();

                // The comparison is ordinal, so "True" gives Yes, while "true", any other text or
                // a missing value gives No.
                bool popEmailNotificationsEnabled = ParametersHolder.Current[POPNOTIFICATIONENABLED] == "True";
                this.txtUseEmailNotifications.Text = popEmailNotificationsEnabled ? "Yes" : "No";
                this.lblIncludeLinkInEmail.Enabled = popEmailNotificationsEnabled;
                // When notifications are off the link row is greyed but its text is not reset, so
                // it keeps its last shown value.
                this.txtIncludeLinkInEmail.Enabled = popEmailNotificationsEnabled;

                if (popEmailNotificationsEnabled)
                {
                    RemoteAuthorisationConfiguration popConfiguration = new RemoteAuthorisationConfiguration();
                    // Loaded only in the enabled case, so no configuration read happens while
                    // notifications are off.
                    popConfiguration.Load(this);

                    this.txtIncludeLinkInEmail.Text = popConfiguration.IncludeLink ? "Yes" : "No";
                }
            }
            catch
            {

            }
		}

		private void editButton_Click(object sender, EventArgs e)
		{
            ConfigurePOPAuthorisationServiceSettingsForm form = new ConfigurePOPAuthorisationServiceSettingsForm();
            // Only OK triggers a reload; cancelling keeps the current display.
            if (DialogResult.OK == form.ShowDialog())
            {
                RefreshData();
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
        private Label txtIncludeLinkInEmail;
        private Label lblIncludeLinkInEmail;
        private Label txtUseEmailNotifications;
        private Label lblUseEmailNotifications;
        private Button editButton;
        public Label lblPOPAuthSettings;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtIncludeLinkInEmail = new System.Windows.Forms.Label();
            this.lblIncludeLinkInEmail = new System.Windows.Forms.Label();
            this.txtUseEmailNotifications = new System.Windows.Forms.Label();
            this.lblUseEmailNotifications = new System.Windows.Forms.Label();
            this.editButton = new System.Windows.Forms.Button();
            this.lblPOPAuthSettings = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoRight)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(196, 0);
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
            this.panel1.Controls.Add(this.txtIncludeLinkInEmail);
            this.panel1.Controls.Add(this.lblIncludeLinkInEmail);
            this.panel1.Controls.Add(this.txtUseEmailNotifications);
            this.panel1.Controls.Add(this.lblUseEmailNotifications);
            this.panel1.Controls.Add(this.editButton);
            this.panel1.Controls.Add(this.lblPOPAuthSettings);
            this.panel1.Location = new System.Drawing.Point(0, 61);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(549, 185);
            this.panel1.TabIndex = 23;
            // 
            // txtIncludeLinkInEmail
            // 
            this.txtIncludeLinkInEmail.AutoSize = true;
            this.txtIncludeLinkInEmail.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtIncludeLinkInEmail.Location = new System.Drawing.Point(199, 65);
            this.txtIncludeLinkInEmail.Margin = new System.Windows.Forms.Padding(3);
            this.txtIncludeLinkInEmail.Name = "txtIncludeLinkInEmail";
            this.txtIncludeLinkInEmail.Size = new System.Drawing.Size(51, 13);
            this.txtIncludeLinkInEmail.TabIndex = 30;
            this.txtIncludeLinkInEmail.Text = "<not set>";
            // 
            // lblIncludeLinkInEmail
            // 
            this.lblIncludeLinkInEmail.AutoSize = true;
            this.lblIncludeLinkInEmail.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblIncludeLinkInEmail.Location = new System.Drawing.Point(12, 65);
            this.lblIncludeLinkInEmail.Margin = new System.Windows.Forms.Padding(3);
            this.lblIncludeLinkInEmail.Name = "lblIncludeLinkInEmail";
            this.lblIncludeLinkInEmail.Size = new System.Drawing.Size(111, 13);
            this.lblIncludeLinkInEmail.TabIndex = 29;
            this.lblIncludeLinkInEmail.Text = "Include Link in E-Mail:";
            // 
            // txtUseEmailNotifications
            // 
            this.txtUseEmailNotifications.AutoSize = true;
            this.txtUseEmailNotifications.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtUseEmailNotifications.Location = new System.Drawing.Point(199, 46);
            this.txtUseEmailNotifications.Margin = new System.Windows.Forms.Padding(3);
            this.txtUseEmailNotifications.Name = "txtUseEmailNotifications";
            this.txtUseEmailNotifications.Size = new System.Drawing.Size(51, 13);
            this.txtUseEmailNotifications.TabIndex = 28;
            this.txtUseEmailNotifications.Text = "<not set>";
            // 
            // lblUseEmailNotifications
            // 
            this.lblUseEmailNotifications.AutoSize = true;
            this.lblUseEmailNotifications.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblUseEmailNotifications.Location = new System.Drawing.Point(12, 46);
            this.lblUseEmailNotifications.Margin = new System.Windows.Forms.Padding(3);
            this.lblUseEmailNotifications.Name = "lblUseEmailNotifications";
            this.lblUseEmailNotifications.Size = new System.Drawing.Size(122, 13);
            this.lblUseEmailNotifications.TabIndex = 27;
            this.lblUseEmailNotifications.Text = "Use E-Mail Notifications:";
            // 
            // editButton
            // 
            this.editButton.Location = new System.Drawing.Point(15, 117);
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
            this.lblPOPAuthSettings.Size = new System.Drawing.Size(270, 16);
            this.lblPOPAuthSettings.TabIndex = 23;
            this.lblPOPAuthSettings.Text = "Purchase Order Authorisation Settings";
            // 
            // POPAuthorisationSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "POPAuthorisationSettingsControl";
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
