namespace CalbeLorAdmin.MMCSnapIn
{
    partial class CompanyAddEditCloudForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompanyAddEditCloudForm));
            this.cmbParent = new System.Windows.Forms.ComboBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblParentCompany = new System.Windows.Forms.Label();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.btnCreate = new System.Windows.Forms.Button();
            this.gbCompany = new System.Windows.Forms.GroupBox();
            this.grpServer = new System.Windows.Forms.GroupBox();
            this.lDatabaseName = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.txtDatabaseName = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lCompanyData = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gbBannerManagement = new System.Windows.Forms.GroupBox();
            this.bannerConfiguratorSettingControl = new CalbeLorAdmin.Controls.FormBannerConfiguratorSettingControl();
            this.gbCompany.SuspendLayout();
            this.grpServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbBannerManagement.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbParent
            // 
            this.cmbParent.FormattingEnabled = true;
            this.cmbParent.Location = new System.Drawing.Point(109, 47);
            this.cmbParent.Name = "cmbParent";
            this.cmbParent.Size = new System.Drawing.Size(204, 22);
            this.cmbParent.TabIndex = 3;
            this.cmbParent.SelectedIndexChanged += new System.EventHandler(this.OnCompanyDetailsChanged);
            this.cmbParent.SelectedValueChanged += new System.EventHandler(this.OnCompanyDetailsChanged);
            this.cmbParent.TextChanged += new System.EventHandler(this.OnCompanyDetailsChanged);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(109, 21);
            this.txtName.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.txtName.MaxLength = 90;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(204, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.OnCompanyDetailsChanged);
            // 
            // lblParentCompany
            // 
            this.lblParentCompany.AutoSize = true;
            this.lblParentCompany.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblParentCompany.Location = new System.Drawing.Point(12, 47);
            this.lblParentCompany.Margin = new System.Windows.Forms.Padding(3);
            this.lblParentCompany.Name = "lblParentCompany";
            this.lblParentCompany.Size = new System.Drawing.Size(89, 14);
            this.lblParentCompany.TabIndex = 2;
            this.lblParentCompany.Text = "&Parent Company:";
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCompanyName.Location = new System.Drawing.Point(12, 21);
            this.lblCompanyName.Margin = new System.Windows.Forms.Padding(3);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(85, 14);
            this.lblCompanyName.TabIndex = 0;
            this.lblCompanyName.Text = "&Company Name:";
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(240, 62);
            this.btnCreate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(75, 23);
            this.btnCreate.TabIndex = 4;
            this.btnCreate.Text = "Cr&eate";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // gbCompany
            // 
            this.gbCompany.Controls.Add(this.lblCompanyName);
            this.gbCompany.Controls.Add(this.cmbParent);
            this.gbCompany.Controls.Add(this.txtName);
            this.gbCompany.Controls.Add(this.lblParentCompany);
            this.gbCompany.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbCompany.Location = new System.Drawing.Point(12, 59);
            this.gbCompany.Name = "gbCompany";
            this.gbCompany.Padding = new System.Windows.Forms.Padding(12);
            this.gbCompany.Size = new System.Drawing.Size(328, 88);
            this.gbCompany.TabIndex = 0;
            this.gbCompany.TabStop = false;
            this.gbCompany.Text = "Company Settings";
            // 
            // grpServer
            // 
            this.grpServer.Controls.Add(this.lDatabaseName);
            this.grpServer.Controls.Add(this.btnUpdate);
            this.grpServer.Controls.Add(this.txtDatabaseName);
            this.grpServer.Controls.Add(this.btnCreate);
            this.grpServer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.grpServer.Location = new System.Drawing.Point(12, 153);
            this.grpServer.Name = "grpServer";
            this.grpServer.Size = new System.Drawing.Size(328, 99);
            this.grpServer.TabIndex = 1;
            this.grpServer.TabStop = false;
            this.grpServer.Text = "Server Settings";
            // 
            // lDatabaseName
            // 
            this.lDatabaseName.AutoSize = true;
            this.lDatabaseName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lDatabaseName.Location = new System.Drawing.Point(12, 23);
            this.lDatabaseName.Margin = new System.Windows.Forms.Padding(3);
            this.lDatabaseName.Name = "lDatabaseName";
            this.lDatabaseName.Size = new System.Drawing.Size(86, 14);
            this.lDatabaseName.TabIndex = 1;
            this.lDatabaseName.Text = "&Database Name:";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(159, 62);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 3;
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Visible = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // txtDatabaseName
            // 
            this.txtDatabaseName.Location = new System.Drawing.Point(109, 20);
            this.txtDatabaseName.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.txtDatabaseName.MaxLength = 90;
            this.txtDatabaseName.Name = "txtDatabaseName";
            this.txtDatabaseName.ReadOnly = true;
            this.txtDatabaseName.Size = new System.Drawing.Size(204, 20);
            this.txtDatabaseName.TabIndex = 2;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // lCompanyData
            // 
            this.lCompanyData.AutoSize = true;
            this.lCompanyData.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lCompanyData.Location = new System.Drawing.Point(59, 24);
            this.lCompanyData.Margin = new System.Windows.Forms.Padding(12);
            this.lCompanyData.Name = "lCompanyData";
            this.lCompanyData.Size = new System.Drawing.Size(105, 14);
            this.lCompanyData.TabIndex = 5;
            this.lCompanyData.Text = "Enter Company Data";
            this.lCompanyData.UseMnemonic = false;
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Tag = "DialogResult";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // gbBannerManagement
            // 
            this.gbBannerManagement.Controls.Add(this.bannerConfiguratorSettingControl);
            this.gbBannerManagement.Location = new System.Drawing.Point(12, 258);
            this.gbBannerManagement.Name = "gbBannerManagement";
            this.gbBannerManagement.Size = new System.Drawing.Size(328, 77);
            this.gbBannerManagement.TabIndex = 2;
            this.gbBannerManagement.TabStop = false;
            this.gbBannerManagement.Text = "Banner Settings";
            // 
            // bannerConfiguratorSettingControl
            // 
            this.bannerConfiguratorSettingControl.CompanyBannerColor = null;
            this.bannerConfiguratorSettingControl.CompanyBannerColourHexadecimal = null;
            this.bannerConfiguratorSettingControl.Location = new System.Drawing.Point(12, 19);
            this.bannerConfiguratorSettingControl.Name = "bannerConfiguratorSettingControl";
            this.bannerConfiguratorSettingControl.SageCompanyName = null;
            this.bannerConfiguratorSettingControl.ShowCompanyNameInBanner = false;
            this.bannerConfiguratorSettingControl.Size = new System.Drawing.Size(306, 54);
            this.bannerConfiguratorSettingControl.TabIndex = 0;
            this.bannerConfiguratorSettingControl.PropertiesChanged += new System.EventHandler<CalbeLorAdmin.Controls.BannerSettingEventArgs>(this.bannerConfiguratorSettingControl_PropertiesChanged);
            // 
            // CompanyAddEditCloudForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 342);
            this.Controls.Add(this.gbBannerManagement);
            this.Controls.Add(this.lCompanyData);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.grpServer);
            this.Controls.Add(this.gbCompany);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CompanyAddEditCloudForm";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add New Company";
            this.gbCompany.ResumeLayout(false);
            this.gbCompany.PerformLayout();
            this.grpServer.ResumeLayout(false);
            this.grpServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbBannerManagement.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbParent;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblParentCompany;
        private System.Windows.Forms.Label lblCompanyName;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.GroupBox gbCompany;
        private System.Windows.Forms.GroupBox grpServer;
        public System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Label lCompanyData;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label lDatabaseName;
        private System.Windows.Forms.TextBox txtDatabaseName;
        private System.Windows.Forms.GroupBox gbBannerManagement;
        private CalbeLorAdmin.Controls.FormBannerConfiguratorSettingControl bannerConfiguratorSettingControl;
    }
}
