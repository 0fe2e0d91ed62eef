namespace CalbeLorAdmin.MMCSnapIn
{
	partial class AlertNotificationReceivers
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
			this.panel3 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cmbNotificationType = new System.Windows.Forms.ComboBox();
			this.gbRoles = new System.Windows.Forms.GroupBox();
			this.btnAddEMail = new System.Windows.Forms.Button();
			this.btnAddUser = new System.Windows.Forms.Button();
			this.lvNotification = new System.Windows.Forms.ListView();
			this.NotificationName = new System.Windows.Forms.ColumnHeader();
			this.Type = new System.Windows.Forms.ColumnHeader();
			this.btnAddRole = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.panel3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.gbRoles.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.groupBox1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(6, 6);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(3);
			this.panel3.Size = new System.Drawing.Size(335, 53);
			this.panel3.TabIndex = 10;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cmbNotificationType);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(329, 47);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "&Notification Type";
			// 
			// cmbNotificationType
			// 
			this.cmbNotificationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNotificationType.FormattingEnabled = true;
			this.cmbNotificationType.Location = new System.Drawing.Point(6, 19);
			this.cmbNotificationType.Name = "cmbNotificationType";
			this.cmbNotificationType.Size = new System.Drawing.Size(130, 21);
			this.cmbNotificationType.TabIndex = 0;
			this.cmbNotificationType.SelectedIndexChanged += new System.EventHandler(this.cmbNotificationType_SelectedIndexChanged);
			// 
			// gbRoles
			// 
			this.gbRoles.Controls.Add(this.btnAddEMail);
			this.gbRoles.Controls.Add(this.btnAddUser);
			this.gbRoles.Controls.Add(this.lvNotification);
			this.gbRoles.Controls.Add(this.btnAddRole);
			this.gbRoles.Controls.Add(this.btnRemove);
			this.gbRoles.Controls.Add(this.btnClear);
			this.gbRoles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbRoles.Location = new System.Drawing.Point(6, 59);
			this.gbRoles.Name = "gbRoles";
			this.gbRoles.Size = new System.Drawing.Size(335, 292);
			this.gbRoles.TabIndex = 10;
			this.gbRoles.TabStop = false;
			this.gbRoles.Text = "Notified List";
			// 
			// btnAddEMail
			// 
			this.btnAddEMail.Location = new System.Drawing.Point(254, 77);
			this.btnAddEMail.Name = "btnAddEMail";
			this.btnAddEMail.Size = new System.Drawing.Size(75, 23);
			this.btnAddEMail.TabIndex = 4;
			this.btnAddEMail.Text = "Add &E-Mail";
			this.btnAddEMail.UseVisualStyleBackColor = true;
			this.btnAddEMail.Click += new System.EventHandler(this.btnAddEMail_Click);
			// 
			// btnAddUser
			// 
			this.btnAddUser.Location = new System.Drawing.Point(254, 48);
			this.btnAddUser.Name = "btnAddUser";
			this.btnAddUser.Size = new System.Drawing.Size(75, 23);
			this.btnAddUser.TabIndex = 3;
			this.btnAddUser.Text = "Add &User";
			this.btnAddUser.UseVisualStyleBackColor = true;
			this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
			// 
			// lvNotification
			// 
			this.lvNotification.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvNotification.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NotificationName,
            this.Type});
			this.lvNotification.FullRowSelect = true;
			this.lvNotification.Location = new System.Drawing.Point(6, 19);
			this.lvNotification.Name = "lvNotification";
			this.lvNotification.Size = new System.Drawing.Size(242, 267);
			this.lvNotification.TabIndex = 1;
			this.lvNotification.UseCompatibleStateImageBehavior = false;
			this.lvNotification.View = System.Windows.Forms.View.Details;
			this.lvNotification.SelectedIndexChanged += new System.EventHandler(this.lvNotification_SelectedIndexChanged);
			// 
			// NotificationName
			// 
			this.NotificationName.Text = "Name";
			this.NotificationName.Width = 126;
			// 
			// Type
			// 
			this.Type.Text = "Type";
			this.Type.Width = 51;
			// 
			// btnAddRole
			// 
			this.btnAddRole.Location = new System.Drawing.Point(254, 19);
			this.btnAddRole.Name = "btnAddRole";
			this.btnAddRole.Size = new System.Drawing.Size(75, 23);
			this.btnAddRole.TabIndex = 2;
			this.btnAddRole.Text = "Add &Role";
			this.btnAddRole.UseVisualStyleBackColor = true;
			this.btnAddRole.Click += new System.EventHandler(this.btnAddRole_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Enabled = false;
			this.btnRemove.Location = new System.Drawing.Point(254, 234);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(75, 23);
			this.btnRemove.TabIndex = 5;
			this.btnRemove.Text = "Re&move";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(254, 263);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(75, 23);
			this.btnClear.TabIndex = 6;
			this.btnClear.Text = "&Clear";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// AlertNotificationReceivers
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(347, 357);
			this.Controls.Add(this.gbRoles);
			this.Controls.Add(this.panel3);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AlertNotificationReceivers";
			this.Padding = new System.Windows.Forms.Padding(6);
			this.ShowInTaskbar = false;
			this.Text = "Notification Receivers";
			this.panel3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.gbRoles.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ComboBox cmbNotificationType;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox gbRoles;
		private System.Windows.Forms.Button btnAddEMail;
		private System.Windows.Forms.Button btnAddUser;
		public System.Windows.Forms.ListView lvNotification;
		private System.Windows.Forms.ColumnHeader NotificationName;
		private System.Windows.Forms.ColumnHeader Type;
		private System.Windows.Forms.Button btnAddRole;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnClear;




	}
}
