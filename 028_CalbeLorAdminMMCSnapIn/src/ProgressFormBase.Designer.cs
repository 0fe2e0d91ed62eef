namespace CalbeLorAdmin.MMCSnapIn
{
    partial class ProgressFormBase
    {
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Label lblTitle;
        protected System.Windows.Forms.ProgressBar PBar;
        protected System.Windows.Forms.Timer Timer;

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
            this.components = new System.ComponentModel.Container();
            this.Timer = new System.Windows.Forms.Timer(this.components);
            this.lblTitle = new System.Windows.Forms.Label();
            this.PBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // Timer
            // 
            this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(9, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(16, 13);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "...";
            // 
            // PBar
            // 
            this.PBar.Location = new System.Drawing.Point(12, 30);
            this.PBar.Name = "PBar";
            this.PBar.Size = new System.Drawing.Size(478, 15);
            this.PBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.PBar.TabIndex = 6;
            // 
            // ProgressFormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 95);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.PBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressFormBase";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Progress...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
