namespace CalbeLorAdmin.MMCSnapIn
{
  partial class ServerPropertiesForm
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

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerPropertiesForm));
      this.btnUpdate = new System.Windows.Forms.Button();
      this.btnCreate = new System.Windows.Forms.Button();
      this.btnTest = new System.Windows.Forms.Button();
      this.lCompanyData = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.grpServer = new System.Windows.Forms.GroupBox();
      this.SrvAndDB = new CalbeLorAdmin.Controls.SelectSrvAndDBControl();
      this.btnRestrictedModeOnOff = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.grpServer.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnUpdate
      // 
      this.btnUpdate.Location = new System.Drawing.Point(166, 81);
      this.btnUpdate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
      this.btnUpdate.Name = "btnUpdate";
      this.btnUpdate.Size = new System.Drawing.Size(75, 23);
      this.btnUpdate.TabIndex = 4;
      this.btnUpdate.Text = "&Update";
      this.btnUpdate.UseVisualStyleBackColor = true;
      this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
      // 
      // btnCreate
      // 
      this.btnCreate.Location = new System.Drawing.Point(247, 81);
      this.btnCreate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
      this.btnCreate.Name = "btnCreate";
      this.btnCreate.Size = new System.Drawing.Size(75, 23);
      this.btnCreate.TabIndex = 5;
      this.btnCreate.Text = "Cr&eate";
      this.btnCreate.UseVisualStyleBackColor = true;
      this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
      // 
      // btnTest
      // 
      this.btnTest.Location = new System.Drawing.Point(85, 81);
      this.btnTest.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
      this.btnTest.Name = "btnTest";
      this.btnTest.Size = new System.Drawing.Size(75, 23);
      this.btnTest.TabIndex = 3;
      this.btnTest.Text = "&Test";
      this.btnTest.UseVisualStyleBackColor = true;
      this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
      // 
      // lCompanyData
      // 
      this.lCompanyData.AutoSize = true;
      this.lCompanyData.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lCompanyData.Location = new System.Drawing.Point(59, 24);
      this.lCompanyData.Margin = new System.Windows.Forms.Padding(12);
      this.lCompanyData.Name = "lCompanyData";
      this.lCompanyData.Size = new System.Drawing.Size(118, 13);
      this.lCompanyData.TabIndex = 0;
      this.lCompanyData.Text = "Enter database settings";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(12, 12);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(32, 32);
      this.pictureBox1.TabIndex = 19;
      this.pictureBox1.TabStop = false;
      // 
      // grpServer
      // 
      this.grpServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grpServer.Controls.Add(this.SrvAndDB);
      this.grpServer.Controls.Add(this.btnTest);
      this.grpServer.Controls.Add(this.btnCreate);
      this.grpServer.Controls.Add(this.btnUpdate);
      this.grpServer.Location = new System.Drawing.Point(12, 59);
      this.grpServer.Name = "grpServer";
      this.grpServer.Size = new System.Drawing.Size(328, 113);
      this.grpServer.TabIndex = 2;
      this.grpServer.TabStop = false;
      this.grpServer.Text = "Database Settings";
      // 
      // SrvAndDB
      // 
      this.SrvAndDB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.SrvAndDB.Location = new System.Drawing.Point(6, 19);
      this.SrvAndDB.Name = "SrvAndDB";
      this.SrvAndDB.Size = new System.Drawing.Size(316, 56);
      this.SrvAndDB.TabIndex = 1;
      this.SrvAndDB.PropertiesChanged += new System.EventHandler<CalbeLorAdmin.Controls.ServerDatabaseEventArgs>(this.SrvAndDB_PropertiesChanged);
      this.SrvAndDB.DatabaseSearchBegin += new System.EventHandler(this.SrvAndDb_SearchBegin);
      this.SrvAndDB.DatabaseSearchEnd += new System.EventHandler(this.SrvAndDb_SearchEnd);
      this.SrvAndDB.ServerSearchBegin += new System.EventHandler(this.SrvAndDb_SearchBegin);
      this.SrvAndDB.ServerSearchEnd += new System.EventHandler(this.SrvAndDb_SearchEnd);
      // 
      // btnRestrictedModeOnOff
      // 
      this.btnRestrictedModeOnOff.Location = new System.Drawing.Point(192, 13);
      this.btnRestrictedModeOnOff.Name = "btnRestrictedModeOnOff";
      this.btnRestrictedModeOnOff.Size = new System.Drawing.Size(142, 34);
      this.btnRestrictedModeOnOff.TabIndex = 0;
      this.btnRestrictedModeOnOff.Text = "&Enable Restricted Mode";
      this.btnRestrictedModeOnOff.UseVisualStyleBackColor = true;
      this.btnRestrictedModeOnOff.Click += new System.EventHandler(this.btnRestrictedModeOnOff_Click);
      this.btnRestrictedModeOnOff.Visible = false;
      // 
      // ServerPropertiesForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(351, 179);
      this.Controls.Add(this.btnRestrictedModeOnOff);
      this.Controls.Add(this.grpServer);
      this.Controls.Add(this.lCompanyData);
      this.Controls.Add(this.pictureBox1);
      this.Name = "ServerPropertiesForm";
      this.Text = "Database properties";
      this.Load += new System.EventHandler(this.ServerPropertiesForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.grpServer.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    public System.Windows.Forms.Button btnUpdate;
    private System.Windows.Forms.Button btnCreate;
    private System.Windows.Forms.Button btnTest;
    private CalbeLorAdmin.Controls.SelectSrvAndDBControl SrvAndDB;
    public System.Windows.Forms.Label lCompanyData;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.GroupBox grpServer;
    private System.Windows.Forms.Button btnRestrictedModeOnOff;
  }
}
