using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Integration.Controls.StatusMonitor.ViewModel;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor
{
    /// <summary>
    /// Status monitor control showing the robot in a 3D view.
    /// </summary>
    public partial class StatusMonitorControl : UserControl, IDisposable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StatusMonitorControl"/> class.
		/// </summary>
		public StatusMonitorControl()
        {
			// in constructor so this check only happens at startup
			if (typeof(ControlsResources).ToString() == null)
				throw new System.Exception("Resource assembly type not found - this exception is to appease the compiler");

			InitializeComponent();

			Loaded += new RoutedEventHandler(HandleLoaded);
            Unloaded += new RoutedEventHandler(HandleClosed);

            // create view model programmatically so we avoid the paradigmatic confusion of a UI control bound to a datasource
            // defined in a UI that is hosted in a UI application container.  The container should not be defining datacontext
            DataContext = new StatusMonitorViewModel();
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show chart overlapping widgets]. 
        /// Property is not a dependency property because we don't need UI references
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show overlapping chart]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowOverlappingChart
        {
            get
            {
                return ViewModel.ShowOverlappingChart;
            }
            set
            {
                ViewModel.ShowOverlappingChart = value;
            }
        }

        public void MeasureDesiredSize()
        {
			// these calls to Measure the control minimum and then boundless values are 
			// used to force the model viewport3d to build the viewport size not defined by a parent
			// original issue was that the model wasn't getting rebuilt on built in navigator switch to same 
			// navigator but zoom was set to fit model
			Measure(new Size(1, 1));
            Measure(new Size(double.MaxValue, double.MaxValue));
        }

		/// <summary>
		/// View model associated with this view/control
		/// </summary>
		internal StatusMonitorViewModel ViewModel
        {
            // Null if DataContext is replaced by another type. The ShowOverlappingChart accessors
            // then throw, while Dispose checks for null.
            get { return DataContext as StatusMonitorViewModel; }
        }

		/// <summary>
		/// Static, so it holds the dispatcher of whichever instance loaded most recently, and stays
		/// null until the first Loaded event.
		/// </summary>
		public static Dispatcher ControlDispatcher { get; private set; }

        private void HandleClosed(object sender, EventArgs e)
        {
            // Unloaded can be followed by another Loaded, so this disconnect pairs with the
            // Initialize in HandleLoaded, not with Dispose.
            this.ViewModel.Disconnect();
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            ControlDispatcher = this.Dispatcher;

            //Default camera position looking at the cart
            trackport.Trackball.SetCameraTransform(0.371576691022045, new System.Windows.Media.Media3D.Vector3D(0.435980872054, 0.1095034103579349, -0.114962585253441), new System.Windows.Media.Media3D.AxisAngleRotation3D(new System.Windows.Media.Media3D.Vector3D(-0.248324635113519,-0.968470189713871,-0.0200091786766994), 19.2025703226516));

            // Runs on every Loaded, so a control shown again after Unloaded is initialized again.
            ViewModel.Robot.Initialize(trackport.Viewport);
        }

        public void Dispose()
        {
            // A freshly created delegate still detaches the earlier handler, because delegates
            // compare equal by target and method.
            Loaded -= new RoutedEventHandler(HandleLoaded);
            Unloaded -= new RoutedEventHandler(HandleClosed);

            BindingOperations.ClearAllBindings(this);

            if (ViewModel != null)
            {
                ViewModel.Dispose();
            }
        }
	}
}
