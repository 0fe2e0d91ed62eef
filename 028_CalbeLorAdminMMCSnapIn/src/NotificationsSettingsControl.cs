/*
 * Shows the notification web service address from NotificationWebServiceSettings and lets the user
 * change it in ConfigureNotificationsServiceSettingsForm. RefreshData loads a new settings object
 * on each call, so the label shows whatever Load currently returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.MMCSnapIn;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class NotificationsSettingsControl : BaseControl 
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panel1;
        private Button editButton;
        public Label lblNotificationSettings;
        private Label txtNotificationWebAddress;
        private Label lblNotificationsWebAddress;

        public NotificationsSettingsControl()
        {
            InitializeComponent();
            // Settings are read during construction, so an exception from Load propagates out of
            // the constructor.
            RefreshData();
        }

        private void RefreshData()
        {
            NotificationWebServiceSettings ws = new NotificationWebServiceSettings();
            ws.Load();
            this.txtNotificationWebAddress.Text = ws.Address;
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            ConfigureNotificationsServiceSettingsForm f = new ConfigureNotificationsServiceSettingsForm();
            // The label is reloaded only when the dialog returns OK; cancelling leaves it as it
            // was.
            if (DialogResult.OK == f.ShowDialog())
            {
                RefreshData();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides the inherited lblTitle and moves panel1 to the front of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.editButton = new System.Windows.Forms.Button();
            this.txtNotificationWebAddress = new System.Windows.Forms.Label();
            this.lblNotificationsWebAddress = new System.Windows.Forms.Label();
            this.lblNotificationSettings = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(-3, 450);
            this.lblTitle.Visible = false;
            //
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.editButton);
            this.panel1.Controls.Add(this.txtNotificationWebAddress);
            this.panel1.Controls.Add(this.lblNotificationsWebAddress);
            this.panel1.Controls.Add(this.lblNotificationSettings);
            this.panel1.Location = new System.Drawing.Point(0, 61);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(597, 178);
            this.panel1.TabIndex = 4;
            // 
            // editButton
            // 
            this.editButton.Location = new System.Drawing.Point(14, 89);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 20;
            this.editButton.Text = "Edit...";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // txtNotificationWebAddress
            // 
            this.txtNotificationWebAddress.AutoSize = true;
            this.txtNotificationWebAddress.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtNotificationWebAddress.Location = new System.Drawing.Point(207, 45);
            this.txtNotificationWebAddress.Margin = new System.Windows.Forms.Padding(3);
            this.txtNotificationWebAddress.Name = "txtNotificationWebAddress";
            this.txtNotificationWebAddress.Size = new System.Drawing.Size(51, 13);
            this.txtNotificationWebAddress.TabIndex = 17;
            this.txtNotificationWebAddress.Text = "<not set>";
            // 
            // lblNotificationsWebAddress
            // 
            this.lblNotificationsWebAddress.AutoSize = true;
            this.lblNotificationsWebAddress.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblNotificationsWebAddress.Location = new System.Drawing.Point(11, 45);
            this.lblNotificationsWebAddress.Margin = new System.Windows.Forms.Padding(3);
            this.lblNotificationsWebAddress.Name = "lblNotificationsWebAddress";
            this.lblNotificationsWebAddress.Size = new System.Drawing.Size(169, 13);
            this.lblNotificationsWebAddress.TabIndex = 14;
            this.lblNotificationsWebAddress.Text = "Notification Service Web Address:";
            //
            // lblNotificationSettings
            // 
            this.lblNotificationSettings.AutoSize = true;
            this.lblNotificationSettings.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNotificationSettings.ForeColor = System.Drawing.Color.SlateGray;
            this.lblNotificationSettings.Location = new System.Drawing.Point(11, 18);
            this.lblNotificationSettings.Margin = new System.Windows.Forms.Padding(3, 25, 3, 8);
            this.lblNotificationSettings.Name = "lblNotificationSettings";
            this.lblNotificationSettings.Size = new System.Drawing.Size(146, 16);
            this.lblNotificationSettings.TabIndex = 6;
            this.lblNotificationSettings.Text = "Notification Settings";
            // 
            // NotificationsSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "NotificationsSettingsControl";
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
