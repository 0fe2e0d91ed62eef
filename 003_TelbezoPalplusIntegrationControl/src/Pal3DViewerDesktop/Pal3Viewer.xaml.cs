/*
 * Code-behind for the desktop 3D viewer window, which connects to a PAL remote endpoint and shows
 * a live robot model. The constructor resolves the address from the command line or a connect
 * dialog, then builds a RemoteConnectionDataSource and a Pal3ViewerModel. On Loaded, the data
 * source is handed to the view model, the robot model is bound to the trackport viewport, and a
 * connection is started. Camera changes from the robot model are applied to the trackball on the
 * UI thread. Closing happens in two phases: the first request is cancelled while the view model
 * disconnects on a worker task, and that task then closes the window again.
 */
namespace Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media.Media3D;
    using System.Windows.Threading;

    using Telbezo.Palplus.Integration.Apps.ConnectControl;
    using Telbezo.Palplus.Integration.Controls.StatusMonitor.ViewModel;
    using Telbezo.Palplus.PalPlusApi.Remote;
    using Telbezo.Palplus.PalPlusApi.Task;

    using NLog;

    /// <summary>
    /// Interaction logic for Pal3Viewer.xaml
    /// </summary>
    public partial class Pal3DViewer
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #region Private Members

        /// <summary>
        /// The data source for connecting to the remote objects.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1803:AvoidCostlyCallsWherePossible",
            Justification = "This is only called if something goes wrong.")]
        private RemoteConnectionDataSource dataSource;

        /// <summary>
        /// Set once closing is under way, or when the constructor has already decided to close.
        /// OnClosing uses it to tell the first close request apart from the one issued after
        /// disconnecting.
        /// </summary>
        private bool isClosing;

        #endregion

        public Pal3DViewer()
        {
            //Make sure the resource assemblies are loaded.
            typeof(global::Telbezo.Palplus.Resources.ControlsResources).ToString();

            InitializeComponent();

            var app = (App)Application.Current;
            PalRemoteAddress remoteAddress = null;
            // Command-line arguments stored by App.OnStartup are tried first. The user is asked
            // for an address only when they do not parse.
            if (!PalRemoteAddress.TryParse(app.Arguments, out remoteAddress))
            {
                //Connect manually with ConnectControl form.
                var connectForm = new ConnectForm { Title = "Connecting 3DViewer ..." };
                if (connectForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    // isClosing is set before Close so that OnClosing lets the close through
                    // directly instead of starting the asynchronous disconnect, because no data
                    // source or view model exists yet.
                    this.isClosing = true;
                    this.Close();
                    return;
                }

                remoteAddress = connectForm.Address;
            }

            // Covers a null address coming from either the parser or the dialog.
            if (remoteAddress == null)
            {
                MessageBox.Show("No valid PAL address given!");
                this.isClosing = true;
                this.Close();
                return;
            }

            this.dataSource = new RemoteConnectionDataSource(remoteAddress);

            this.Loaded += this.HandleLoaded;
            this.Closing += this.HandleClosed;

            // The view model receives the window's dispatcher. ViewModel reads it back from
            // DataContext, so ViewModel is null whenever the constructor returned early.
            this.DataContext = new Pal3ViewerModel(this.Dispatcher);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (!this.isClosing)
            {
                // On the first close request, cancel it and keep the window visible but dimmed,
                // disabled and busy until the disconnect finishes.
                e.Cancel = true;
                this.isClosing = true;

                this.Opacity = 0.95;
                this.IsEnabled = false;
                this.Cursor = Cursors.Wait;

                // The view model is read here on the UI thread because DataContext is a dependency
                // property and cannot be read from the worker task.
                var viewModel = this.ViewModel;
                Task.Factory.StartNew(() =>
                                                 {
                                                     try
                                                     {
                                                         viewModel.Disconnect();
                                                     }
                                                     finally
                                                     {
                                                         // Close is marshalled back to the UI thread. By then
                                                         // isClosing is true, so that second pass is not
                                                         // cancelled, and the finally block closes the window
                                                         // even when Disconnect throws.
                                                         this.Invoke(this.Close);
                                                     }
                                                 });
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Runs the action synchronously on the window's dispatcher thread when called from another
        /// thread, and runs it inline otherwise.
        /// </summary>
        internal void Invoke(Action action)
        {
            if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>The view model.</value>
        private Pal3ViewerModel ViewModel
        {
            get
            {
                return this.DataContext as Pal3ViewerModel;
            }
        }

        /// <summary>
        /// The data source and camera handler are set up before Robot.Initialize binds the robot to
        /// the trackport viewport, and Connect is called last.
        /// </summary>
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            logger.Info("HandleLoaded ", GetType().Assembly);

            this.ViewModel.DataSource = this.dataSource;
            this.ViewModel.Robot.CameraPositionChanged += this.OnCameraPositionChanged;
            this.ViewModel.Robot.Initialize(this.trackport.Viewport);

            //Show the 3DViewer also when no live status data is available.
            this.Connect();
        }

        private void OnCameraPositionChanged(
            object sender,
            Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel.CameraPositionChangedEventArgs e)
        {
            // When raised off the UI thread, the same work runs synchronously through the
            // dispatcher, because the trackball belongs to the UI thread.
            if (this.Dispatcher.CheckAccess())
            {
                // The WPF constructor takes the axis first and the angle in degrees second.
                // CameraPosition.AngleRotation therefore supplies the axis and AxisAngle supplies
                // the angle.
                var angleRotationWpfMesh3D = new AxisAngleRotation3D(e.CameraPosition.AngleRotation, e.CameraPosition.AxisAngle);
                this.SetCameraTransform(e.CameraPosition.Scale, e.CameraPosition.Translation, angleRotationWpfMesh3D);
            }
            else
            {
                this.Dispatcher.Invoke(
                    DispatcherPriority.Normal,
                    new Action(
                        () =>
                            {
                                var angleRotationWpfMesh3D = new AxisAngleRotation3D(e.CameraPosition.AngleRotation, e.CameraPosition.AxisAngle);
                                this.SetCameraTransform(e.CameraPosition.Scale, e.CameraPosition.Translation, angleRotationWpfMesh3D);
                            }));
            }
        }

        private void SetCameraTransform(
            double scale,
            Vector3D translation,
            AxisAngleRotation3D angleRotation3D)
        {
            this.trackport.Trackball.SetCameraTransform(scale, translation, angleRotation3D);
        }

        public void Dispose()
        {
            this.Loaded -= this.HandleLoaded;
            this.Unloaded -= this.HandleClosed;

            BindingOperations.ClearAllBindings(this);

            if (this.ViewModel != null)
            {
                this.ViewModel.Dispose();
            }
        }

        /// <summary>
        /// Disposes the data source first, then Dispose unhooks handlers, clears bindings and
        /// disposes the view model.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (this.dataSource != null)
            {
                this.dataSource.Dispose();
            }
            this.Dispose();
        }

        private void HandleClosed(object sender, EventArgs e)
        {
        }

        #region Public Members

        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.String.ToLower",
             Justification = "The application has only English language.")]
        public string Host
        {
            get
            {
                return this.dataSource.Host;
            }

            set
            {
                this.dataSource.Host = value;
            }
        }

        public int Port
        {
            get
            {
                return this.dataSource.Port;
            }

            set
            {
                this.dataSource.Port = value;
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.String.ToLower",
             Justification = "The application has only English language.")]
        public TransportProtocol TransportProtocol
        {
            get
            {
                return this.dataSource.TransportProtocol;
            }

            set
            {
                // The protocol can only change while disconnected. A different value replaces the
                // data source with a new one that carries over Host and Port and is handed to the
                // view model. Any other call is ignored.
                if (!this.dataSource.IsConnected && this.dataSource.TransportProtocol != value)
                {
                    var oldDataSource = this.dataSource;

                    this.dataSource = new RemoteConnectionDataSource(value) { Host = oldDataSource.Host, Port = oldDataSource.Port };
                    this.ViewModel.DataSource = this.dataSource;
                }
            }
        }

        public bool IsConnected
        {
            get
            {
                // Returns false rather than throwing when the constructor exited before creating a
                // data source.
                return (this.dataSource != null) && this.dataSource.IsConnected;
            }
        }

        public void Connect()
        {
            this.ViewModel.Connect();
        }

        public void Disconnect()
        {
            this.ViewModel.Disconnect();
        }

        public bool ShowAllClients
        {
            get
            {
                return this.ViewModel.ShowAllClients;
            }

            set
            {
                this.ViewModel.ShowAllClients = value;
            }
        }

        #endregion Public Members
    }
}
