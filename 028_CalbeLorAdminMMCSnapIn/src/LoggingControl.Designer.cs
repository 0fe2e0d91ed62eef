using CalbeLorAdmin.DBSchema;

namespace CalbeLorAdmin.MMCSnapIn
{
    partial class LoggingControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblSystemUsageInfo = new System.Windows.Forms.Label();
            this.pnlConfiguration = new System.Windows.Forms.Panel();
            this.successLabel = new System.Windows.Forms.Label();
            this.noteLabel = new System.Windows.Forms.Label();
            this.informationLabel = new System.Windows.Forms.Label();
            this.loggingLevelComboBox = new System.Windows.Forms.ComboBox();
            this.selectLevelLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoRight)).BeginInit();
            this.pnlConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(38087, 47);
            this.lblDescription.Text = "Welcome to System Administration Application. ";
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(32, 569);
            this.lblTitle.Size = new System.Drawing.Size(64, 17);
            this.lblTitle.Text = "Licence";
            this.lblTitle.Visible = false;
            // 
            // pbLogo
            // 
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbLogo.MinimumSize = new System.Drawing.Size(378, 0);
            this.pbLogo.Size = new System.Drawing.Size(654, 55);
            // 
            // pbLogoRight
            // 
            this.pbLogoRight.Location = new System.Drawing.Point(654, 0);
            // 
            // lblSystemUsageInfo
            // 
            this.lblSystemUsageInfo.AutoSize = true;
            this.lblSystemUsageInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSystemUsageInfo.ForeColor = System.Drawing.Color.SlateGray;
            this.lblSystemUsageInfo.Location = new System.Drawing.Point(18, 80);
            this.lblSystemUsageInfo.Margin = new System.Windows.Forms.Padding(3, 25, 3, 5);
            this.lblSystemUsageInfo.Name = "lblSystemUsageInfo";
            this.lblSystemUsageInfo.Size = new System.Drawing.Size(203, 16);
            this.lblSystemUsageInfo.TabIndex = 14;
            this.lblSystemUsageInfo.Text = "Logging Configuration";
            // 
            // pnlConfiguration
            // 
            this.pnlConfiguration.Controls.Add(this.successLabel);
            this.pnlConfiguration.Controls.Add(this.noteLabel);
            this.pnlConfiguration.Controls.Add(this.informationLabel);
            this.pnlConfiguration.Controls.Add(this.loggingLevelComboBox);
            this.pnlConfiguration.Controls.Add(this.selectLevelLabel);
            this.pnlConfiguration.Location = new System.Drawing.Point(6, 104);
            this.pnlConfiguration.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pnlConfiguration.Name = "pnlConfiguration";
            this.pnlConfiguration.Size = new System.Drawing.Size(467, 144);
            this.pnlConfiguration.TabIndex = 15;
            // 
            // successLabel
            // 
            this.successLabel.AutoSize = true;
            this.successLabel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.successLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.successLabel.Location = new System.Drawing.Point(205, 103);
            this.successLabel.Name = "successLabel";
            this.successLabel.Size = new System.Drawing.Size(81, 13);
            this.successLabel.TabIndex = 21;
            this.successLabel.Text = "Changes saved";
            this.successLabel.Visible = false;
            // 
            // noteLabel
            // 
            this.noteLabel.AutoSize = true;
            this.noteLabel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.noteLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.noteLabel.Location = new System.Drawing.Point(12, 33);
            this.noteLabel.Name = "noteLabel";
            this.noteLabel.Size = new System.Drawing.Size(428, 13);
            this.noteLabel.TabIndex = 20;
            this.noteLabel.Text = "NOTE: This should only be changed under the guidance of Sage 200 Technical Support.";
            // 
            // informationLabel
            // 
            this.informationLabel.AutoSize = true;
            this.informationLabel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.informationLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.informationLabel.Location = new System.Drawing.Point(12, 9);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new System.Drawing.Size(316, 13);
            this.informationLabel.TabIndex = 19;
            this.informationLabel.Text = "This setting determines the level of logging output from the server.";
            // 
            // loggingLevelComboBox
            // 
            this.loggingLevelComboBox.DisplayMember = "DisplayName";
            this.loggingLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.loggingLevelComboBox.FormattingEnabled = true;
            this.loggingLevelComboBox.Location = new System.Drawing.Point(15, 100);
            this.loggingLevelComboBox.Name = "loggingLevelComboBox";
            this.loggingLevelComboBox.Size = new System.Drawing.Size(170, 21);
            this.loggingLevelComboBox.TabIndex = 18;
            // 
            // selectLevelLabel
            // 
            this.selectLevelLabel.AutoSize = true;
            this.selectLevelLabel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.selectLevelLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.selectLevelLabel.Location = new System.Drawing.Point(12, 74);
            this.selectLevelLabel.Name = "selectLevelLabel";
            this.selectLevelLabel.Size = new System.Drawing.Size(173, 13);
            this.selectLevelLabel.TabIndex = 17;
            this.selectLevelLabel.Text = "Select the level of logging required:";
            // 
            // LoggingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSystemUsageInfo);
            this.Controls.Add(this.pnlConfiguration);
            this.Name = "LoggingControl";
            this.Size = new System.Drawing.Size(821, 783);
            this.Load += new System.EventHandler(this.CloudLoggingControl_Load);
            this.Controls.SetChildIndex(this.pnlConfiguration, 0);
            this.Controls.SetChildIndex(this.lblSystemUsageInfo, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoRight)).EndInit();
            this.pnlConfiguration.ResumeLayout(false);
            this.pnlConfiguration.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label lblSystemUsageInfo;
        private System.Windows.Forms.Panel pnlConfiguration;
        public System.Windows.Forms.Label selectLevelLabel;
        public System.Windows.Forms.Label noteLabel;
        public System.Windows.Forms.Label informationLabel;
        private System.Windows.Forms.ComboBox loggingLevelComboBox;
        public System.Windows.Forms.Label successLabel;
    }
}
