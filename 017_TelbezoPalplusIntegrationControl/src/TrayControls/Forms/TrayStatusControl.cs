using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.Integration.Controls.Wpf;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using Telbezo.Palplus.Integration.Driver.DataExchange;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.Forms
{
    /// <summary>
    /// Form wrapper for the TrayStatusControl
    /// </summary>
    public class TrayStatusControl : UserControl
    {
        private IContainer components;
        private ElementHost elementHost1;
        /// <summary>
        /// The hosted WPF tray view; every member of this wrapper forwards to it.
        /// </summary>
        private Wpf.TrayStatusControl control;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TrayStatusControl()
        {
            InitializeComponent();
            // The WPF control only exists once InitializeComponent has run, so single selection
            // can be set only after it.
            control.MultiSelection = false;
        }

        /// <summary>
        /// Getter/Setter for show conecutive sample index property
        /// (if sample index is changed, vial indices can also be updated)
        /// </summary>
        public bool ShowConcecutiveSampleIndex
        {
            get
            {
                return control.ShowConcecutiveSampleIndex;
            }
            set
            {
                control.ShowConcecutiveSampleIndex = value;
            }
        }

        [SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes")]
        public TrayConfiguration Configuration
        {
            get
            {
                return control.Configuration;
            }
            set
            {
                control.Configuration = value;
            }
        }

        /// <summary>
        /// Occurs if a sample is selected
        /// </summary>
        public event EventHandler<TraySampleSelectedEventArgs> SelecetdSamplePositionChanged
        {
            // Handlers are attached to the inner WPF control itself, so they must be removed
            // through this event to be detached.
            add { control.SelecetdSamplePositionChanged += value; }
            remove { control.SelecetdSamplePositionChanged -= value; }
        }

        /// <summary>
        /// The selected sample has changed, if null no sample is currently selcted in
        /// the GUI
        /// </summary>
        public ISamplePosition SelectedSamplePosition
        {
            get { return control.SelectedSamplePosition; }
        }

        /// <summary>
        /// Update method
        /// </summary>
        /// <param name="collectorDataPackage">the data pakcage to be updated with</param>
        public void Update(ControlCollectorDataPackage collectorDataPackage)
        {
            // Data packages are passed through unchanged; this wrapper keeps no state of its own.
            control.Update(collectorDataPackage);
        }

        /// <summary>
        /// Explicidly sets the vial status in the underlying control instance
        /// </summary>
        /// <param name="position">position to  be set</param>
        /// <param name="status">new status</param>
        /// <param name="id">id of sample</param>
        /// <param name="info">info</param>
        /// <param name="error">error</param>
        /// <param name="log">log</param>
        public void UpdateVialStatus(ISamplePosition position, VialStates status, string id, string info, string error, string log)
        {
            // set fiber color
            control.UpdateVialStatus(position, SamplePositionHistory.Create(status, id, info,error,log));
        }

        /// <summary>
        /// Sets new vial history info in the internal collection and raises a property changed event
        /// </summary>
        /// <param name="iSamplePosition">the position of the vial to be changed</param>
        /// <param name="vialStatusInfo">the new vial history info to be set</param>
        public void UpdateVialStatus(ISamplePosition iSamplePosition, SamplePositionHistory vialStatusInfo)
        {
            // Same as the overload above, for callers that already hold a SamplePositionHistory.
            control.UpdateVialStatus(iSamplePosition, vialStatusInfo);
        }

        /// <summary>
        /// Tray is updated with max available size
        /// </summary>
        public void MeasureDesiredSize()
        {
            // The measure runs on the WPF child; the Windows Forms size of the host is left as it
            // is.
            control.MeasureDesiredSize();
        }

        /// <summary>
        /// Desired size
        /// </summary>
        public System.Windows.Size DesiredSize
        {
            get
            {
                // This is the WPF DesiredSize, in device-independent units rather than Windows
                // Forms pixels, and it is current only after MeasureDesiredSize.
                return control.DesiredSize;
            }
        }

        /// <summary>
        /// Reset contents
        /// </summary>
        public void ResetVialStats()
        {
            // Reset is done by applying VialStates.None through the WPF control.
            control.ApplyPositionVialStats(VialStates.None);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Components may be null, because nothing in this layout code creates a container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The element host fills the control; 779×762 is only the starting size before docking and
        /// font scaling apply.
        /// </summary>
        private void InitializeComponent()
        {
            elementHost1 = new ElementHost();
            control = new Wpf.TrayStatusControl();
            SuspendLayout();
            // 
            // elementHost1
            // 
            elementHost1.Dock = DockStyle.Fill;
            elementHost1.Location = new Point(0, 0);
            elementHost1.Name = "elementHost1";
            elementHost1.Size = new Size(779, 762);
            elementHost1.TabIndex = 0;
            elementHost1.Text = "elementHost1";
            elementHost1.Child = control;
            // 
            // TrayStatusControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(elementHost1);
            Name = "TraySelectionControl";
            Size = new Size(779, 762);
            ResumeLayout(false);
        }
    }
}
