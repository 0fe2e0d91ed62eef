/*
 * Shows and stores two notification options for an MMC property page: an E-Mail notification flag
 * kept in ParametersHolder.Current under POPNOTIFICATIONENABLED, and an include-link flag kept in
 * RemoteAuthorisationConfiguration. The page is expected to call RefreshData to load,
 * CanApplyChanges to validate and UpdateData to save. UpdateData relies on CanApplyChanges having
 * copied the link checkbox into the configuration. Checkbox changes set the page's Dirty flag,
 * which RefreshData clears after loading.
 */
using System;
using System.Windows.Forms;
using CalbeLorAdmin.MMCSnapIn;
using Microsoft.ManagementConsole.Advanced;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// POPAuthorisationPropertiesControl encapsulates the UI components and support logic for the 
	/// authorisation notification settings: whether E-Mail notifications are used and whether
	/// a remote authorisation link is included in the E-Mail.
	/// </summary>
	public class POPAuthorisationPropertiesControl : UserControl
	{
        /// <summary>
        /// Key in ParametersHolder; its value is stored as the string "True" or "False".
        /// </summary>
        public const string POPNOTIFICATIONENABLED = "POPNotificationEnabled";

        private POPAuthorisationPropertyPage _propertyPage; 
        /// <summary>
        /// Created once per control and reused by every load, validate and save call, so a value
        /// set in CanApplyChanges persists until UpdateData saves it.
        /// </summary>
        private RemoteAuthorisationConfiguration _remoteAuthorisationConfiguration;

		#region Instance fields

		private System.ComponentModel.IContainer components = null;
		private GroupBox gbSchedule;
        private CheckBox cbUseEmailNotifications;
        private CheckBox cbIncludeRemoteAuthorisationLink;

        #endregion

        protected virtual void OnPropertiesChanged()
        {
            _propertyPage.Dirty = true;
        }

        public POPAuthorisationPropertiesControl(POPAuthorisationPropertyPage propertyPage)
        {
            _propertyPage = propertyPage;
            _remoteAuthorisationConfiguration = new RemoteAuthorisationConfiguration();
            InitializeComponent();
        }

        /// <summary>
		/// Capture the configuration data from the underlying configuration file 
		/// into a collection of UI variables and objects.
		/// </summary>
		public void RefreshData()
		{
			try
			{
                ParametersHolder.Current.Reload();
                // Only the exact string "True" checks the box; any other value, such as "true",
                // leaves it unchecked.
                if (ParametersHolder.Current[POPNOTIFICATIONENABLED] == "True")
                {
                    cbUseEmailNotifications.Checked = true;
                }
                else
                {
                    cbUseEmailNotifications.Checked = false;
                }

                _remoteAuthorisationConfiguration.Load(this);
                cbIncludeRemoteAuthorisationLink.Checked = _remoteAuthorisationConfiguration.IncludeLink;

                // Must follow the Checked assignments above, which raise cb_CheckedChanged and
                // mark the page dirty; if anything above throws, this reset is skipped.
                _propertyPage.Dirty = false;
			 }
			catch (Exception e)
			{
				MsgBox.Exclamation(e.Message);
				return;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating wither the changes to the UI are valid to
		/// be applied by internal configuration samanticals
		/// </summary>
		/// <returns>True if changes are valid</returns>
		public bool CanApplyChanges()
		{
            bool result = true;
            string errorMessage = string.Empty;

            try
            {
                // The checkbox value is copied before validation so that ValidateConfig sees the
                // current choice; the copy stays even if validation fails.
                _remoteAuthorisationConfiguration.IncludeLink = cbIncludeRemoteAuthorisationLink.Checked;
                _remoteAuthorisationConfiguration.ValidateConfig();
            }
            catch (UriFormatException)
            {
                // Both address format exceptions map to the same resource message; any other
                // exception shows its own message.
                errorMessage = txtres.WebService_AddressNotValid;
                
            }
            catch (WebServiceAddressFormatException)
            {
                errorMessage = txtres.WebService_AddressNotValid;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;            
            }

            if (!String.IsNullOrEmpty(errorMessage))
            {
                MessageBoxParameters pi = new MessageBoxParameters();
                pi.Icon = MessageBoxIcon.Hand;
                pi.Buttons = MessageBoxButtons.OK;
                pi.DefaultButton = MessageBoxDefaultButton.Button1;
                pi.Caption = UITools.ApplicationTitle;
                pi.Text = errorMessage;
                // The error is shown through the property sheet's ShowDialog using MMC's
                // MessageBoxParameters, with a hand icon and a single OK button.
                _propertyPage.ParentSheet.ShowDialog(pi);

                result = false;
            }

            return result;
		}

		/// <summary>
		/// Permits the host window to request that any pending changes be saved
		/// </summary>
		/// <returns>boolean value indicating success or falure</returns>
		public bool UpdateData()
		{
            string _pOPNotificationEnabled = "False";

            // Written as "True" or "False" to match the exact comparison in RefreshData.
            if (cbUseEmailNotifications.Checked)
            {
                _pOPNotificationEnabled = "True";
            }
            ParametersHolder.Current[POPNOTIFICATIONENABLED] = _pOPNotificationEnabled;
            ParametersHolder.Current.Save();
            // Saves IncludeLink as last set in CanApplyChanges or loaded by RefreshData; this
            // method does not read the link checkbox itself.
            _remoteAuthorisationConfiguration.Save(this);
			// Returns true whenever both saves return without throwing.
			return true;
		}

        /// <summary>
        /// Marks the property page as changed when a checkbox is toggled
        /// </summary>
        protected void cb_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by both checkboxes, so it also fires for the changes RefreshData makes while
            // loading.
            _propertyPage.Dirty = true;
        }

        private void txtlblWebServiceDirectory_TextChanged(object sender, EventArgs e)
        {
            _propertyPage.Dirty = true;
        }

        private void txtRemoteWebAddress_TextChanged(object sender, EventArgs e)
        {
            _propertyPage.Dirty = true;
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.gbSchedule = new System.Windows.Forms.GroupBox();
            this.cbUseEmailNotifications = new System.Windows.Forms.CheckBox();
            this.cbIncludeRemoteAuthorisationLink = new System.Windows.Forms.CheckBox();
            this.gbSchedule.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSchedule
            // 
            this.gbSchedule.Controls.Add(this.cbUseEmailNotifications);
            this.gbSchedule.Controls.Add(this.cbIncludeRemoteAuthorisationLink);
            this.gbSchedule.Location = new System.Drawing.Point(3, 3);
            this.gbSchedule.Name = "gbSchedule";
            this.gbSchedule.Size = new System.Drawing.Size(378, 110);
            this.gbSchedule.TabIndex = 0;
            this.gbSchedule.TabStop = false;
            this.gbSchedule.Text = "Notification Settings";
            // 
            // cbUseEmailNotifications
            // 
            this.cbUseEmailNotifications.AutoSize = true;
            this.cbUseEmailNotifications.Location = new System.Drawing.Point(17, 28);
            this.cbUseEmailNotifications.Name = "cbUseEmailNotifications";
            this.cbUseEmailNotifications.Size = new System.Drawing.Size(138, 17);
            this.cbUseEmailNotifications.TabIndex = 0;
            this.cbUseEmailNotifications.Text = "Use E-Mail Notifications";
            this.cbUseEmailNotifications.UseVisualStyleBackColor = true;
            this.cbUseEmailNotifications.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
            // 
            // cbIncludeRemoteAuthorisationLink
            // 
            this.cbIncludeRemoteAuthorisationLink.AutoSize = true;
            this.cbIncludeRemoteAuthorisationLink.Location = new System.Drawing.Point(17, 65);
            this.cbIncludeRemoteAuthorisationLink.Name = "cbIncludeRemoteAuthorisationLink";
            this.cbIncludeRemoteAuthorisationLink.Size = new System.Drawing.Size(231, 17);
            this.cbIncludeRemoteAuthorisationLink.TabIndex = 1;
            this.cbIncludeRemoteAuthorisationLink.Text = "Include Remote Authorisation Link in E-Mail";
            this.cbIncludeRemoteAuthorisationLink.UseVisualStyleBackColor = true;
            this.cbIncludeRemoteAuthorisationLink.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
            // 
            // POPAuthorisationPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSchedule);
            this.Name = "POPAuthorisationPropertiesControl";
            this.Size = new System.Drawing.Size(385, 126);
            this.gbSchedule.ResumeLayout(false);
            this.gbSchedule.PerformLayout();
            this.ResumeLayout(false);

		}
	}
}
