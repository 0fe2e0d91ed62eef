/*
 * Wraps the WPF tray selection control in an ElementHost that fills this WinForms control, so
 * Windows Forms screens can use it. InitializeComponent, called from the constructor, creates the
 * hosted control, and every property and method here depends on that. Each member reads or writes
 * the hosted control directly and keeps no state of its own, so values set here and values set on
 * the WPF control are the same values.
 */
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.Forms
{
    public class TraySelectionControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private Wpf.TraySelectionControl control;

        public TraySelectionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Browsable(true) lists these flags in the designer property grid. Designer-set values are
        /// passed straight to the hosted control.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool MultiSelection
        {
            get { return control.MultiSelection; }
            set { control.MultiSelection = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public bool HideInjectionOrder
        {
            get { return control.HideInjectionOrder; }
            set { control.HideInjectionOrder = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public bool ShowConcecutiveSampleIndex
        {
            get { return control.ShowConcecutiveSampleIndex; }
            set { control.ShowConcecutiveSampleIndex = value; }
        }

        public TrayConfiguration Configuration
        {
            get { return control.Configuration; }
            set { control.Configuration = value; }
        }

        public System.Collections.Generic.IEnumerable<ISamplePosition> GetSelectedVialsPositions()
        {
            return control.GetSelectedVialsPositions();
        }

        public void MeasureDesiredSize()
        {
            control.MeasureDesiredSize();
        }

        /// <summary>
        /// This is the WPF size in device-independent units, not the WinForms Size of this control.
        /// MeasureDesiredSize is exposed next to it so callers can refresh it before reading.
        /// </summary>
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

        /// <summary>
        /// The WPF control becomes the host's Child before the host is added to Controls.
        /// SuspendLayout and ResumeLayout(false) group these property changes into one layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.control = new Wpf.TraySelectionControl();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(779, 762);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.control;
            // 
            // TraySelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementHost1);
            this.Name = "TraySelectionControl";
            this.Size = new System.Drawing.Size(779, 762);
            this.ResumeLayout(false);
        }
    }
}
