namespace CalbeLorAdmin.MMCSnapIn
{
    partial class DBCreateFromBacpacProgressForm
    {
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // PBar
            // 
            this.PBar.Maximum = 25;
            // 
            // DBCreateFromBacpacProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 95);
            this.Name = "DBCreateFromBacpacProgressForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    partial class DBDeleteProgressForm
    {
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // PBar
            // 
            this.PBar.Maximum = 25;
            // 
            // DBDeleteProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 95);
            this.Name = "DBDeleteProgressForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    partial class UpdateConfigDBProgressForm
    {
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // PBar
            // 
            this.PBar.Maximum = 25;
            // 
            // UpdateConfigDBProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 95);
            this.Name = "UpdateConfigDBProgressForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    partial class CreateConfigDBProgressForm
    {
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // PBar
            // 
            this.PBar.Maximum = 25;
            // 
            // CreateConfigDBProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 95);
            this.Name = "CreateConfigDBProgressForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    partial class DBUpdateAllProgressForm
    {
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // PBar
            // 
            this.PBar.Maximum = 25;
            // 
            // DBUpdateAllProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 95);
            this.Name = "DBUpdateAllProgressForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    partial class DBCreateProgressForm
    {
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // PBar
            // 
            this.PBar.Maximum = 25;
            // 
            // DBCreateProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 95);
            this.Name = "DBCreateProgressForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    partial class DBUpdateProgressForm
    {
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // PBar
            // 
            this.PBar.Maximum = 25;
            // 
            // DBUpdateProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 95);
            this.Name = "DBUpdateProgressForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
