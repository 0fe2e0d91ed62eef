namespace Telbezo.Palplus.Integration.Apps.ConnectControl
{
	partial class ConnectForm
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectForm));
			this.connectButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.transportControl = new System.Windows.Forms.ComboBox();
			this.hostControl = new System.Windows.Forms.ComboBox();
			this.portControl = new System.Windows.Forms.ComboBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// connectButton
			// 
			this.connectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.connectButton.Location = new System.Drawing.Point(232, 180);
			this.connectButton.Name = "connectButton";
			this.connectButton.Size = new System.Drawing.Size(75, 23);
			this.connectButton.TabIndex = 0;
			this.connectButton.Text = "Connect";
			this.connectButton.UseVisualStyleBackColor = true;
			this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(313, 180);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 1;
			this.closeButton.Text = "Cancel";
			this.closeButton.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(27, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Host:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(27, 73);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Port:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(165, 73);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "Transport:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.transportControl);
			this.groupBox1.Controls.Add(this.hostControl);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.portControl);
			this.groupBox1.Location = new System.Drawing.Point(64, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(325, 151);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Address";
			// 
			// transportControl
			// 
			this.transportControl.FormattingEnabled = true;
			this.transportControl.ItemHeight = 13;
			this.transportControl.Items.AddRange(new object[] {
			"Http",
			"NetTcp"});
			this.transportControl.Location = new System.Drawing.Point(165, 92);
			this.transportControl.Name = "transportControl";
			this.transportControl.Size = new System.Drawing.Size(128, 21);
			this.transportControl.TabIndex = 6;
			// 
			// hostControl
			// 
			this.hostControl.FormattingEnabled = true;
			this.hostControl.ItemHeight = 13;
			this.hostControl.Location = new System.Drawing.Point(27, 42);
			this.hostControl.Name = "hostControl";
			this.hostControl.Size = new System.Drawing.Size(266, 21);
			this.hostControl.TabIndex = 2;
			// 
			// portControl
			// 
			this.portControl.FormattingEnabled = true;
			this.portControl.ItemHeight = 13;
			this.portControl.Items.AddRange(new object[] {
			"Auto",
			"64000",
			"64001",
			"64002"});
			this.portControl.Location = new System.Drawing.Point(27, 92);
			this.portControl.Name = "portControl";
			this.portControl.Size = new System.Drawing.Size(132, 21);
			this.portControl.TabIndex = 4;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(35, 36);
			this.pictureBox1.TabIndex = 9;
			this.pictureBox1.TabStop = false;
			// 
			// ConnectForm
			// 
			this.AcceptButton = this.connectButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(416, 226);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.connectButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ConnectForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Connect..";
			this.TopMost = true;
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button connectButton;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.ComboBox hostControl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox portControl;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox transportControl;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pictureBox1;
	}
}
