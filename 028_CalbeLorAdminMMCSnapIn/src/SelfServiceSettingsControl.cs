/*
 * Shows the self-service web address stored in the shared parameters as a read-only label, with an
 * Edit button that opens the settings dialog. The label is filled after construction and again
 * after the dialog closes with OK. A missing or empty value is shown as "<not set>".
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


namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Represents self service settings control within MMC.
    /// </summary>
    public class SelfServiceSettingsControl : BaseControl
    {
        #region Ctor

		/// <summary>
		/// Constructs SelfServiceSettingsControl object.
		/// </summary>
		public SelfServiceSettingsControl()
		{
			InitializeComponent();
			// Must follow InitializeComponent, since it sets the address label created there.
			RefreshData();
		}

        #endregion

        #region private methods

		/// <summary>
		/// Load page data
		/// </summary>
		private void RefreshData() 
		{
            // Reloading before the read makes a value just saved by the dialog show up here.
            ParametersHolder.Current.Reload();
            this.txtSelfServiceWebAddress.Text = ParametersHolder.Current["SelfServiceWebSite"];
            // Both null and empty values fall back to the same "<not set>" text the designer puts
            // in the label, so the display looks the same before and after the first load.
            if (string.IsNullOrEmpty(this.txtSelfServiceWebAddress.Text))
            {
                this.txtSelfServiceWebAddress.Text = "<not set>";
            }
		}

		/// <summary>
		/// Edit Self Service Settings
		/// </summary>
		private void editButton_Click(object sender, EventArgs e)
		{
			ConfigureSelfServiceSettingsForm form = new ConfigureSelfServiceSettingsForm();
			if (DialogResult.OK == form.ShowDialog())
			{
				// Cancel skips the reload, leaving the shown address unchanged.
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
        private Label txtSelfServiceWebAddress;
        private Label lblSelfServiceWebAddress;
        private Button editButton;
        public Label lblSelfServiceSettings;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtSelfServiceWebAddress = new System.Windows.Forms.Label();
            this.lblSelfServiceWebAddress = new System.Windows.Forms.Label();
            this.editButton = new System.Windows.Forms.Button();
            this.lblSelfServiceSettings = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoRight)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(-3, 437);
            this.lblTitle.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtSelfServiceWebAddress);
            this.panel1.Controls.Add(this.lblSelfServiceWebAddress);
            this.panel1.Controls.Add(this.editButton);
            this.panel1.Controls.Add(this.lblSelfServiceSettings);
            this.panel1.Location = new System.Drawing.Point(0, 61);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(549, 185);
            this.panel1.TabIndex = 24;
            // 
            // txtSelfServiceWebAddress
            // 
            this.txtSelfServiceWebAddress.AutoSize = true;
            this.txtSelfServiceWebAddress.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtSelfServiceWebAddress.Location = new System.Drawing.Point(201, 46);
            this.txtSelfServiceWebAddress.Margin = new System.Windows.Forms.Padding(3);
            this.txtSelfServiceWebAddress.Name = "txtSelfServiceWebAddress";
            this.txtSelfServiceWebAddress.Size = new System.Drawing.Size(51, 13);
            this.txtSelfServiceWebAddress.TabIndex = 26;
            this.txtSelfServiceWebAddress.Text = "<not set>";
            // 
            // lblSelfServiceWebAddress
            // 
            this.lblSelfServiceWebAddress.AutoSize = true;
            this.lblSelfServiceWebAddress.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblSelfServiceWebAddress.Location = new System.Drawing.Point(12, 46);
            this.lblSelfServiceWebAddress.Margin = new System.Windows.Forms.Padding(3);
            this.lblSelfServiceWebAddress.Name = "lblSelfServiceWebAddress";
            this.lblSelfServiceWebAddress.Size = new System.Drawing.Size(134, 13);
            this.lblSelfServiceWebAddress.TabIndex = 25;
            this.lblSelfServiceWebAddress.Text = "Self Service Web Address:";
            // 
            // editButton
            // 
            this.editButton.Location = new System.Drawing.Point(15, 127);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 24;
            this.editButton.Text = "Edit...";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // lblSelfServiceSettings
            // 
            this.lblSelfServiceSettings.AutoSize = true;
            this.lblSelfServiceSettings.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSelfServiceSettings.ForeColor = System.Drawing.Color.SlateGray;
            this.lblSelfServiceSettings.Location = new System.Drawing.Point(12, 19);
            this.lblSelfServiceSettings.Margin = new System.Windows.Forms.Padding(3, 25, 3, 8);
            this.lblSelfServiceSettings.Name = "lblSelfServiceSettings";
            this.lblSelfServiceSettings.Size = new System.Drawing.Size(152, 16);
            this.lblSelfServiceSettings.TabIndex = 23;
            this.lblSelfServiceSettings.Text = "Self Service Settings";
            // 
            // SelfServiceSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "SelfServiceSettingsControl";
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
