/*
 * Drives a 3D status view of one or more robot arms and feeds it live machine data. Initilaize
 * stores the service factory, and Initialize(viewport) supplies the 3D surface. Connect then
 * clears earlier state, reads the arm objects, builds the scene on the dispatcher thread, collects
 * data publishers and registers three data-logging subscriptions: axis position, temperature and
 * object status. Each subscription callback checks its packet and marshals work onto the
 * dispatcher with a blocking Invoke, where it moves robot heads, creates or updates DataParameter
 * entries, or passes status packets to the robot and its modules. Disconnect and Dispose undo
 * these registrations, and both expect Initilaize to have run first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Controls.Interaction;
using Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel;
using Telbezo.Palplus.Integration.Controls.StatusMonitor.ViewModel;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using NLog;
using Telbezo.Palplus.Base.ParameterFramework;
using System.Runtime.CompilerServices;

namespace Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel
{
    /// <summary>
    /// Implements the status-monitor module contract. The Dispatcher passed to the constructor is
    /// the only thread that touches the scene, the robot heads and the bound parameter collection.
    /// </summary>
    public class RobotViewModel : ViewModelBase, IStatusMonitorModule, IDisposable
    {
        #region Members
        private static readonly Logger logger = LogManager.GetLogger(typeof(RobotViewModel).FullName);
        /// <summary>
        /// Backs DataParameters. HandleTemperatureUpdate adds entries, and OnToolChanged removes
        /// them, both under dataLoggersLock. ClearStatus empties it on the dispatcher.
        /// </summary>
        private readonly ObservableCollection<DataParameter> parameters = new ObservableCollection<DataParameter>();
        /// <summary>
        /// Maps an ObjectId to an object with the IDataPublisher capability. A temperature packet
        /// creates a parameter only when its ObjectId is a key here. ContainsKey checks keep the
        /// first entry when an id repeats.
        /// </summary>
        private readonly IDictionary<Guid, IMachineObjectData> dataLoggers = new Dictionary<Guid, IMachineObjectData>();
        private IServiceFactory serviceFactory;
        private IMachineDataService dataService;
        private IMachineStatusService statusService;
        internal static BitmapImage RobotImage = new BitmapImage(new Uri("pack://application:,,,/PalPlusControls;component/Resources/robot.png"));

        /// <summary>
        /// Set by Initialize(Viewport3D) and handed to Robot.Initialize in CreateScene, so
        /// Initialize must run before Connect builds the scene.
        /// </summary>
        private Viewport3D viewport;
        /// <summary>
        /// Stays null until CreateScene finds a left arm and a "RobotBasic" visual. The packet
        /// handlers use null checks or ?. so that packets arriving before then are dropped.
        /// </summary>
        private Robot robot;

        private string statusMessage = "Disconnected";
        /// <summary>
        /// Holds the ids returned by AddDataLoggingSubscription. Only non-negative ids are added.
        /// Disconnect removes each id from the status service, and a count of zero after
        /// InitializeModel sets the fallback status message.
        /// </summary>
        private readonly List<int> subscriptions = new List<int>();
        /// <summary>
        /// Guards dataLoggers and parameters between temperature updates and tool-change handling.
        /// </summary>
        private object dataLoggersLock = new object();

        /// <summary>
        /// Rebuilt on every Connect. Its order decides which arm CreateScene picks and the order in
        /// which position packets are matched.
        /// </summary>
        private List<RobotArmModel> robotArms = new List<RobotArmModel>();

        /// <summary>
        /// Raised once per scene build by UpdateCameraPosition, after the robot exists.
        /// </summary>
        internal event EventHandler<CameraPositionChangedEventArgs> CameraPositionChanged;

        #endregion Members

        #region Constructor

        /// <summary>
        /// The dispatcher should belong to the thread that owns the viewport, because every Invoke
        /// in this class runs scene and collection changes on it.
        /// </summary>
        public RobotViewModel(Dispatcher dispatcher)
        {
            this.Dispatcher = dispatcher;
        }

        #endregion Constructor

        #region Internal Properties

        private Dispatcher Dispatcher { get; set; }

        public bool IsCameraFloating
        {
            get
            {
                // The camera is never reported as floating.
                return false;
            }
        }

        #endregion Internal Properties

        #region private Methods
        /// <summary>
        /// Subscription ids are dropped at once on the calling thread. The loggers, parameters and
        /// robot attachment are cleared synchronously on the dispatcher, because the bound
        /// collection and the scene belong to it. Nothing is unregistered from the status service
        /// here; Disconnect does that before it calls this method.
        /// </summary>
        private void ClearStatus()
        {
            subscriptions.Clear();
            this.Dispatcher.Invoke(new Action(() => 
            {
                dataLoggers.Clear();
                parameters.Clear();
                if (robot != null)
                {
                    robot.Detach();
                }
            }));
        }

        #endregion private Methods

        #region IStatusMonitorModule Members

        /// <summary>
        /// Initializes the module.
        /// </summary>
        /// <param name="factory">The service factory.</param>
        void IStatusMonitorModule.Initilaize(IServiceFactory factory)
        {
            // Kept for IsAvailable, IsConnected, Connect, Disconnect and Dispose, which all fetch
            // services from it.
            this.serviceFactory = factory;
	        IMachineRemoteService remoteService = factory.GetService(typeof(IMachineRemoteService)) as IMachineRemoteService;
	        // The remote service is optional. When it is present, its connection progress text
	        // becomes StatusMessage.
	        if (remoteService != null)
	        {
		        remoteService.ConnectionProgressUpdated += HandleConnectionProgressUpdate;
	        }
        }

        
        
        /// <summary>
        /// Gets a value indicating whether this instance is available as a module of the status monitor.
        /// </summary>
        /// <value>
        ///	true if this module is available for status monitoring; otherwise, false.
        /// </value>
        public bool IsAvailable
        {
            // Only a factory that can supply an IMachineDataService makes the module available.
            get { return this.serviceFactory != null && this.serviceFactory.GetService(typeof(IMachineDataService)) != null; }
        }

        /// <summary>
        /// Connects this instance to its machine module.
        /// </summary>
        void IStatusMonitorModule.Connect()
        {
            try
            {
                // Clearing first drops the old subscription ids, loggers, parameters and robot
                // attachment before a reconnect adds new ones. The arm list is cleared in
                // InitializeModel before the arms are read again.
                this.ClearStatus();
                this.InitializeStatus();
                this.InitializeModel();
            }
            finally
            { 
                // Sits in finally so bindings re-read IsConnected even when InitializeModel throws
                // an exception it does not catch.
                this.OnPropertyChanged(() => this.IsConnected);
            }
        }

        /// <summary>
        /// Initializes the runtime status view.
        /// </summary>
        private void InitializeStatus()
        {
        }

        /// <summary>
        /// Read only by the status-message filter. While it is Guid.Empty, every non-null message
        /// passes that filter.
        /// </summary>
        private Guid CdsId { get; set; }

        /// <summary>
        /// Initializes the runtime model.
        /// </summary>
        private void InitializeModel()
        {
            // PalException and CommunicationException are logged and swallowed, so Connect still
            // completes. Any other exception reaches Connect's finally and propagates.
            try
            {
                // These are direct casts. A service of the wrong type throws InvalidCastException
                // here, instead of giving null as the 'as' lookups elsewhere do.
                this.dataService = (IMachineDataService)serviceFactory.GetService(typeof(IMachineDataService));
                this.statusService = (IMachineStatusService)serviceFactory.GetService(typeof(IMachineStatusService));
                // Each Connect adds this handler. Disconnect and Dispose each remove one.
                this.statusService.StatusMessageChanged += new EventHandler<StatusEventArgs>(this.HandleStatusMessageChanged);

                var controlService = serviceFactory.GetService<IMachineControlService>();
                // Every data-logging subscription below is registered under this client id.
                var clientId = controlService.ClientId;

                this.robotArms.Clear();

                // Arms are read by description in a fixed order: plain, then Rsi, then Lsi. All
                // three kinds go into the same list.
                foreach (var robotArmData in this.dataService.GetMachineObjects(MachineObjectReference.FromDescription("RobotArmDescription"), ParameterFragment.None, false))
                {
                    this.robotArms.Add(new RobotArmModel(robotArmData));
                }
                foreach (var robotArmData in this.dataService.GetMachineObjects(MachineObjectReference.FromDescription("RobotArmRsiDescription"), ParameterFragment.None, false))
                {
                    this.robotArms.Add(new RobotArmModel(robotArmData));
                }
                foreach (var robotArmData in this.dataService.GetMachineObjects(MachineObjectReference.FromDescription("RobotArmLsiDescription"), ParameterFragment.None, false))
                {
                    this.robotArms.Add(new RobotArmModel(robotArmData));
                }
                // Example: a DriveX whose AxisLength is 1.4 gives AxisLengthDriveX 1.51. An arm
                // whose DriveX cannot be loaded as a DriveX model keeps its previous
                // AxisLengthDriveX.
                foreach (var robotArm in this.robotArms)
                {
                    if (robotArm.DriveX != null)
                    {
                        // There might not be a DriveX for example if we only use RSI or LSI.
                        var driveX = this.dataService.GetMachineObject(robotArm.DriveX, ParameterFragment.Status).ToModelObject<DriveX>();
                        if (driveX != null)
                        {
                            robotArm.AxisLengthDriveX = driveX.AxisLength.Value + 0.11;
                        }
                    }
                }

                if (this.robotArms.Any())
                {
                    // Calls CreateScene directly when already on the dispatcher thread. Otherwise
                    // it blocks until the dispatcher has run it.
                    if (this.Dispatcher.CheckAccess())
                    {
                        this.CreateScene();
                    }
                    else
                    {
                        this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(this.CreateScene));
                    }
                }

                // Collects the publishers that temperature packets are matched against. An
                // ObjectId already in the dictionary is skipped.
                foreach (var data in this.dataService.GetMachineObjects(MachineObjectReference.FromCapability("IDataPublisher"), ParameterFragment.None, true))
                {
                    if (!this.dataLoggers.ContainsKey(data.ObjectId))
                    {
                        this.dataLoggers.Add(data.ObjectId, data);
                    }
                }
                #region Register for notification
                // Subscribe to axis position updates
                {
                    // Each local endpoint routes packets to one handler. A returned id below zero
                    // means the subscription failed, and it is not recorded.
                    var endPoint = DataLoggerEndpoint.CreateLocal(data => this.HandleAxisPositionUpdate(data), true);
                    var statusData = new StatusSubscriptionData(endPoint, SubscriptionTopics.AxisPosition);
                    var id = this.statusService.AddDataLoggingSubscription(clientId, statusData);
                    if (id >= 0)
                    {
                        this.subscriptions.Add(id);
                    }
                    // Subscribe to temperature updates
                    {
                        endPoint = DataLoggerEndpoint.CreateLocal(data => this.HandleTemperatureUpdate(data), false);
                        statusData = new StatusSubscriptionData(endPoint, SubscriptionTopics.Temperature);
                        id = this.statusService.AddDataLoggingSubscription(clientId, statusData);
                        if (id >= 0)
                        {
                            this.subscriptions.Add(id);
                        }
                    }
                    // Subscribe to status updates
                    {
                        endPoint = DataLoggerEndpoint.CreateLocal(data => this.HandleStatusUpdate(data), true);
                        statusData = new StatusSubscriptionData(endPoint, SubscriptionTopics.ObjectStatus);
                        id = this.statusService.AddDataLoggingSubscription(clientId, statusData);
                        if (id >= 0)
                        {
                            this.subscriptions.Add(id);
                        }
                    }
                }
                #endregion Register for notification
            }
            catch (Telbezo.Palplus.Base.Exceptions.PalException ex)
            {
                logger.ErrorException("Could not initialize StatusMonitor", ex);
            }
            catch (CommunicationException ex)
            {
                logger.ErrorException("Could not initialize StatusMonitor", ex);
            }

            // Example: if all three subscriptions return -1, or an exception stops the method
            // before any succeeds, the count is 0 and this message replaces the current status.
            if (this.subscriptions.Count == 0)
            {
                this.StatusMessage = "Cannot monitor status of the instrument.";
            }
        }

        /// <summary>
        /// Unregisters only when the remote service exists and reports a connection. Otherwise
        /// nothing is removed and ClearStatus is not called.
        /// </summary>
        void IStatusMonitorModule.Disconnect()
        {
	        IMachineRemoteService remoteService = (IMachineRemoteService)this.serviceFactory.GetService(typeof(IMachineRemoteService));
	        if (remoteService != null && remoteService.IsConnected)
	        {
		        try
		        {
			        foreach (int subscriptionId in this.subscriptions)
			        {
				        if (subscriptionId >= 0)
				        {
					        this.statusService.RemoveDataLoggingSubscription(subscriptionId);
				        }
			        }
			        // A new delegate instance still removes the handler, because delegate equality
			        // compares target and method.
			        this.statusService.StatusMessageChanged -= new EventHandler<StatusEventArgs>(this.HandleStatusMessageChanged);
		        }
		        catch (Telbezo.Palplus.Base.Exceptions.PalException ex)
		        {
			        Trace.TraceError(ex.Message, ex);
		        }
		        catch(TimeoutException ex)
		        {
			        Trace.TraceError(ex.Message, ex);
		        }
		        catch (CommunicationException ex)
		        {
			        Trace.TraceError(ex.Message, ex);
		        }
		        finally
		        {
			        // Runs even if unregistering throws, so local ids, loggers, parameters and the
			        // robot attachment are still cleared.
			        this.ClearStatus();
		        }
	        }
        }

	    /// <summary>
        /// Creates the stage.
        /// </summary>
        private void CreateScene()
        {
            // The scene is built only for a left arm. Without one, robot stays null and all
            // position and status packets are ignored.
            var robotArm = this.robotArms.FirstOrDefault(p => p.IsRobotArmLeft);
            if (robotArm == null)
            {
                // No parameters to interpret.
                return;
            }

            var visual = VisualFactory.CreateVisual("RobotBasic");
            if (visual != null)
            {
                var interactionModels = InteractionFactory.GetInteractionModels(visual);
                // Picks the interaction model whose root matches the visual's name. If none
                // matches, null is passed on to Robot.Initialize.
                var interactionModel = interactionModels.FirstOrDefault(candidate => candidate.InteractionRoot == "RobotBasic");
                this.robot = new Robot();
                robot.Initialize(this.viewport, interactionModel, this.robotArms, dataService);
                foreach (var head in this.robot.RobotHeads)
                {
                    // Tool changes on any head feed OnToolChanged, which edits the publisher and
                    // parameter sets. Dispose removes these handlers.
                    head.ToolChangedEvent += new EventHandler<ToolChangeEventArgs>(this.OnToolChanged);
                }

                // Must follow robot.Initialize, because the camera position is derived from
                // robot.LengthX.
                this.UpdateCameraPosition();
            }
        }

        private void UpdateCameraPosition()
        {
            var position = new CameraPosition(this.robot.LengthX);
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave it null.
            var handler = this.CameraPositionChanged;
            if (handler != null)
            {
                handler(this, new CameraPositionChangedEventArgs { CameraPosition = position });
            }
        }

        /// <summary>
        /// Calls to this method are removed by the compiler unless DEBUG is defined.
        /// </summary>
        [Conditional("DEBUG")]
        private void UpdateObstacles()
        {
            ModelVisual3D obstacleRoot = new ModelVisual3D();
            // Under WPF's row-vector convention this maps (x, y, z) to (x, -z, y). For example,
            // (0, 1, 0) becomes (0, 0, 1), a quarter turn about X.
            var rotationMatrixTransform = new MatrixTransform3D(new Matrix3D(1, 0, 0, 0, 0, 0, 1, 0, 0, -1, 0, 0, 0, 0, 0, 1));
            obstacleRoot.Transform = rotationMatrixTransform;
            this.robot.AttachVisual.Children.Add(obstacleRoot);
            foreach (var inaccessibleSpaceData in this.dataService.GetObstacles())
            {
                var obstacleModel = new ObstacleElement(inaccessibleSpaceData);
                obstacleRoot.Children.Add(obstacleModel);
                var center = inaccessibleSpaceData.Cuboid.Center;
                var translationVector = new Vector3D(center.X, center.Y, center.Z);
                // Example: a cuboid centre (1, 2, 3) is placed at (1, 2.05, 2.75), before the
                // parent rotation is applied.
                translationVector += new Vector3D(0, 0.05, -0.25);
                obstacleModel.Transform = new TranslateTransform3D(translationVector);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:StatusMessageChanged"/> event.
        /// </summary>
        private void HandleStatusMessageChanged(object sender, StatusEventArgs e)
        {
            // A non-null message passes when any of these holds: ShowAllClients is set, CdsId is
            // empty, CdsId matches the message context, or the message context is empty. With
            // CdsId A and a message context B, both non-empty, the message is dropped unless
            // ShowAllClients is true.
            if (e.StatusMessage != null && (this.ShowAllClients || this.CdsId.Equals(Guid.Empty) || this.CdsId.Equals(e.StatusMessage.Context) || e.StatusMessage.Context.Equals(Guid.Empty)))
            {
                try
                {
                    // A message whose localization throws FormatException leaves the previous
                    // StatusMessage in place.
                    this.StatusMessage = e.StatusMessage.GetLocalizedMessage();
                }
                catch (FormatException)
                {
                    // Unformatted message text.
                }
            }
        }

        /// <summary>
        /// Called on the subscription's callback thread. The robot gets the packet first, and only
        /// when it does not consume the packet is it offered to each module that is an
        /// IStateObserver, stopping at the first one that consumes it.
        /// </summary>
        private void HandleStatusUpdate(object data)
        {
            // Verify that data package is correct
            if (data == null || !(data is DataLoggingPacket))
            {
                logger.Trace("HandleStatusUpdate : Invalid Data package data=" + data);
                return;
            }
     
	        // Dispatcher.Invoke is synchronous and rethrows exceptions from the action on this
	        // thread, so the catch blocks below also see failures raised inside the dispatched
	        // work.
	        var invoke = new Action<Action>(action => this.Dispatcher.Invoke(action));

            try
            {
                var packet = (DataLoggingPacket)data;
                var consumed = false;
                var action = new Action(() => 
                {
                    // Pass the packet to the Robot's state manager, this can be overwritten for each piece of equipment

                    if (this.robot != null && !((IStateObserver)this.robot).ConsumeUpdatePacket(packet))
                    {
	                    // If not consumed, forward update packet to modules
	                    foreach (var module in robot.Modules)
	                    {
		                    var observer = module as IStateObserver;
		                    if (observer != null && observer.ConsumeUpdatePacket(packet))
		                    {
			                    consumed = true;
			                    break;
		                    }
	                    }
                    }
                });
                invoke(action);

            }
            catch (Telbezo.Palplus.Base.Exceptions.PalException ex)
            {
                logger.ErrorException("Error while processing status update.", ex);
            }
            catch (TimeoutException ex)
            {
                logger.ErrorException("Communication error while processing status update.", ex);
            }
            catch (CommunicationException ex)
            {
                logger.ErrorException("Communication error while processing status update.", ex);
            }
		}

        /// <summary>
        /// Handles axis position values coming from the MCIL.
        /// </summary>
        /// <param name="data">Data Packet containing the axis position</param>
        private void HandleAxisPositionUpdate(object data)
        {
            // Verify that data package is correct
            if(!(data is DataLoggingPacket))
            {
                logger.Error("HandleAxisPositionUpdate invalid Data package: {0}", data);
                return;
            }

			var invoke = new Action<Action>(action => this.Dispatcher.Invoke(action));

            var packet = (DataLoggingPacket)data;
            var guid = packet.ObjectId;

            // Only a boxed double is accepted. A boxed int or float fails this test, and the
            // packet is dropped.
            if(!(packet.Data is double))
            {
                logger.Error("HandleAxisPositionUpdate invalid Data package data: found={1} excepted double", packet.Data);
                return;
            }

            var value = (double)packet.Data;

            // Check if the driveValue should be assigned to one of two possibility Robot Arm's
            if(this.robotArms.Any())
            {
                // A packet that matches drives on several arms updates every matching arm's head.
                // Each match blocks on its own dispatcher call.
                foreach(var robotArm in robotArms)
                {
	                // Each packet ObjectId is checked against every arm. X is tried first, then Y,
	                // then Z. An arm with no DriveX still checks Y and Z; a missing drive
	                // is skipped.
	                if (robotArm.DriveX != null && robotArm.DriveX.ObjectId.Equals(guid))
	                {
		                // Captures value and robotArm, so the dispatched work updates the head
		                // whose RobotArm equals this arm.
		                invoke(() =>
		                {
			                // Until CreateScene has set robot, it is null here, and the position
			                // packet is ignored.
			                var head = this.robot?.RobotHeads.FirstOrDefault(p => p.RobotArm == robotArm);
			                if (head != null)
			                {
				                head.XPosition = value;
			                }
		                });
	                }
                    else
                    {
	                    if (robotArm.DriveY != null && robotArm.DriveY.ObjectId.Equals(guid))
	                    {
		                    invoke(() =>
		                    {
			                    var head = this.robot?.RobotHeads.FirstOrDefault(p => p.RobotArm == robotArm);
			                    if (head != null)
			                    {
				                    head.YPosition = value;
			                    }
		                    });
	                    }
	                    else
	                    {
		                    if (robotArm.DriveZ != null && robotArm.DriveZ.ObjectId.Equals(guid))
		                    {
			                    invoke(() =>
			                    {
				                    var head = this.robot?.RobotHeads.FirstOrDefault(p => p.RobotArm == robotArm);
				                    if (head != null)
				                    {
					                    head.ZPosition = value;
				                    }
			                    });
		                    }
	                    }
                    }
                }
            }

		}

	    /// <summary>
	    /// Handles temperature values from the MCIL.
	    /// </summary>
	    /// <param name="data">Data Packet containing the temperature</param>
	    private void HandleTemperatureUpdate(object data)
	    {
		    // Verify that data package is correct
		    if (!(data is DataLoggingPacket))
		    {
			    logger.Error("HandleTemperatureUpdate invalid Data package: {0}", data);
			    return;
		    }

			var invoke = new Action<Action>(action => this.Dispatcher.Invoke(action));

			var packet = (DataLoggingPacket)data;
		    var objectId = packet.ObjectId;

		    if (!(packet.Data is double))
		    {
			    logger.Error("HandleTemperatureUpdate invalid Data package data: found={1} excepted double", packet.Data);
			    return;
		    }

		    var value = (double)packet.Data;
		    // Runs on the dispatcher under the lock, so it cannot overlap a tool-change edit of
		    // the same collections.
		    invoke(() =>
		    {
			    lock (this.dataLoggersLock)
			    {
				    // The first packet from a known publisher creates a parameter, and later
				    // packets only update ValueSI. Packets from ObjectIds missing from dataLoggers
				    // are dropped.
				    var parameter = this.parameters.FirstOrDefault(candidate => candidate.DataLogger.ObjectId.Equals(objectId));
				    if (parameter != null)
				    {
					    parameter.ValueSI = value;
				    }
				    else if (dataLoggers.TryGetValue(objectId, out var objectData))
				    {
						// Looks for a parent tool first, then a parent module. The result is null
						// when robot is null or neither lookup returns an owner.
						var tool = this.robot?.GetParentTool(objectId) ?? this.robot?.GetParentModule(objectId);
						parameter = new DataParameter(objectData, packet.ParameterName, tool) { ValueSI = value };
					    this.parameters.Add(parameter);
				    }
			    }
		    });
	    }

	    private void OnToolChanged(object sender, ToolChangeEventArgs e)
        {
            // Empty args mean tools were added or reset. Publishers are re-read and new ones
            // added, and their parameters appear only when their first temperature packet arrives.
            if (e == ToolChangeEventArgs.Empty)
            {
                lock (this.dataLoggersLock)
                {
                    foreach (var data in this.dataService.GetMachineObjects(MachineObjectReference.FromCapability("IDataPublisher"), ParameterFragment.None, true))
                    {
                        if (!this.dataLoggers.ContainsKey(data.ObjectId))
                        {
                            this.dataLoggers.Add(data.ObjectId, data);
                        }
                    }
                }
            }
            else
            {
                // For a specific tool, each child that is a known publisher loses its parameter
                // and its logger entry. Removing a null parameter from the collection returns
                // false and changes nothing.
                var toolData = this.dataService.GetMachineObject(e.MachineObjectReference);
                if (toolData != null && toolData.Children != null)
                {
                    lock (this.dataLoggersLock)
                    {
                        foreach (var child in toolData.Children.ToArray())
                        {
                            if (this.dataLoggers.ContainsKey(child.ObjectId))
                            {
                                var parameter = this.parameters.FirstOrDefault(candidate => candidate.DataLogger.ObjectId.Equals(child.ObjectId));
                                this.parameters.Remove(parameter);
                                this.dataLoggers.Remove(child.ObjectId);
                            }
                        }
                    }
                    // Raised only in this branch; the Empty branch adds loggers without changing
                    // the collection.
                    this.OnPropertyChanged("DataParameters");
                }
            }
        }
        #endregion IStatusMonitorModule Members

        #region IViewModel Members

        /// <summary>
        /// Gets an enumeration of DataParameter.
        /// </summary>
        public IEnumerable<DataParameter> DataParameters
        {
            // Returns the live ObservableCollection itself, so bindings see each add and remove as
            // it happens.
            get { return this.parameters; }
        }

        /// <summary>
        /// Handles the <see cref="E:MachineRemoteService.ConnectionProgressUpdated"/> event.
        /// </summary>
        private void HandleConnectionProgressUpdate(object sender, ConnectionProgressEventArgs e)
        {
            this.StatusMessage = e.StatusText;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is connected to its data sources.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnected
        {
            get
            {
                if (this.serviceFactory == null)
                {
                    return false;
                }
                var remoteService = this.serviceFactory.GetService(typeof(IMachineRemoteService)) as IMachineRemoteService;
                // Any state other than Disconnected counts as connected, including states reached
                // while a connection is still being set up.
                return remoteService != null && remoteService.ConnectionState != ConnectionState.Disconnected;
            }
        }

        /// <summary>
        /// Gets the status of the connection to the equipment.
        /// </summary>
        /// <value>
        /// The status message.
        /// </value>
        public string StatusMessage
		{
			get { return this.statusMessage; }
            // Raises PropertyChanged only when the text actually changes, so repeated identical
            // messages cause no UI refresh.
            internal set
            {
                if (this.statusMessage != value)
                {
                    this.statusMessage = value;
                    this.OnPropertyChanged("StatusMessage");
                }
            }
        }

        /// <summary>
        /// When true, status messages are shown whatever their context.
        /// </summary>
        internal bool ShowAllClients { get; set;}

        #endregion IViewModel Members

		#region IRenderingHost Members
        /// <summary>
        /// Initializes the specified view port.
        /// </summary>
        /// <param name="viewport">The view port.</param>
        public void Initialize(Viewport3D viewport)
        {
            // A null viewport throws at once, before the field is stored or any light is added.
            if (viewport == null)
            {
                throw new ArgumentNullException("viewport");
            }
            this.viewport = viewport;
            // The light visual is added only when the factory can create "LightRoot".
            var lightVisual = VisualFactory.CreateVisual("LightRoot");
            if (lightVisual != null)
            {
                viewport.Children.Add(lightVisual);
            }
        }

        /// <summary>
        /// Updates the model.
        /// </summary>
        private void UpdateModel()
        {
            // The data service is set only by a Connect, so before one this method does nothing.
            if (this.dataService != null)
            {
                this.robot.Reload();
            }
        }

		#endregion IRenderingHost Members

        public void Dispose()
        {
	        // Undoes the event wiring from Initilaize, Connect and CreateScene. Data-logging
	        // subscriptions are not removed here; Disconnect handles them.
	        IMachineRemoteService remoteService = this.serviceFactory.GetService(typeof(IMachineRemoteService)) as IMachineRemoteService;
	        if (remoteService != null)
	        {
		        remoteService.ConnectionProgressUpdated -= HandleConnectionProgressUpdate;
	        }

	        if (this.statusService != null)
	        {
		        this.statusService.StatusMessageChanged -= HandleStatusMessageChanged;
	        }

	        if (this.robot != null)
	        {
		        this.robot.Detach();
		        foreach (var robotHead in this.robot.RobotHeads)
		        {
			        if (robotHead != null)
			        {
				        robotHead.ToolChangedEvent -= OnToolChanged;
			        }
		        }
	        }
        }
    }


    /// <summary>
    /// EventArgs containing camera information.
    /// </summary>
    internal class CameraPositionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the Camera rotation position and axis
        /// </summary>
        public CameraPosition CameraPosition { get; set; }
    }

    /// <summary>
    /// Structure to hold camera rotation properties
    /// </summary>
    internal class CameraPosition
    {
        public CameraPosition(double axisLengthX)
        {
            // Example: axisLengthX 2 gives a Translation of (1, 0.075, -0.07), a Scale of 0.57
            // because 2 is not below 1.5, and an AxisAngle of 2 × -5.2675 + 23.677 = 13.142.
            this.Translation = new Vector3D(axisLengthX / 2, 0.075, -0.07); 
            if (axisLengthX < 1.5)
            {
                this.Scale = 0.39;
            }
            else
            {
                this.Scale = 0.57;
            }
            this.AxisAngle = (axisLengthX * -5.2675) + 23.677;
            this.AngleRotation = this.AngleRotation = new Vector3D(-0.25, -0.97, -0.02);
        }
        public Vector3D Translation { get; private set; }
        public Vector3D AngleRotation { get; private set; }
        public double Scale { get; private set; }
        public double AxisAngle { get; private set; }
    }
}
