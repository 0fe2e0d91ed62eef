/*
 * Hosts the WPF tray setup control in a docked ElementHost so WinForms forms can show it.
 * Configuration and the sizing members go straight to the hosted control, which
 * InitializeComponent creates in the constructor. The same wrapper pattern is used for tray
 * selection.
 */
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.Forms
{
    public class TraySetupControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private Wpf.TraySetupControl control;

        public TraySetupControl()
        {
            InitializeComponent();
        }

        public TrayConfiguration Configuration { get { return control.Configuration; } set { control.Configuration = value; } }

        public void MeasureDesiredSize()
        {
            control.MeasureDesiredSize();
        }

        public System.Windows.Size DesiredSize
        {
            get { return control.DesiredSize; }
        }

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
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.control = new Wpf.TraySetupControl();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(830, 523);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.control;
            // 
            // TraySetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementHost1);
            this.Name = "TraySetupControl";
            this.Size = new System.Drawing.Size(830, 523);
            this.ResumeLayout(false);
        }
    }
}
