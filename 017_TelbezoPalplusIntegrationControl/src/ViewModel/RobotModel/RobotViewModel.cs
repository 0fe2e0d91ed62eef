/*
 * Drives a 3D robot view and a list of logged data parameters from a remote machine service.
 * Connect clears earlier state and then builds new state: it looks up the robot arm by trying
 * three arm types in turn, picks the arm's drive and tool children, builds the scene on the
 * control's dispatcher, records data publishers by object id, and registers three data-logging
 * subscriptions whose ids Disconnect later removes. Each subscription handler casts its packet to
 * DataLoggingPacket and hands the work to the dispatcher: axis packets move the robot,
 * temperature-topic packets create or update DataParameter entries, and physical-status packets go
 * to the robot and then to its modules. Tool changes refresh or prune the publisher dictionary,
 * and several event sources feed StatusMessage. The scene receives whatever viewport
 * Initialize(Viewport3D) stored, which is null if that method has not run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Controls.Interaction;
using Telbezo.Palplus.Integration.Controls.StatusMonitor;
using Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel;
using Telbezo.Palplus.Integration.Controls.StatusMonitor.ViewModel;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects;
using MachineObjects = Telbezo.Palplus.PalPlusObjects.MachineObjects;
using NLog;
using Vector = Telbezo.Palplus.Base.Mathematics.Vector;
using ViewModelBase = Telbezo.Palplus.Controls.Base.ViewModelBase;

namespace Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel
{
    /// <summary>
    ///  The robot.
    /// </summary>
    public class RobotViewModel : ViewModelBase, IStatusMonitorModule, IDisposable
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger logger =
            LogManager.GetLogger("Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel.RobotViewModel");

        /// <summary>
        ///   Service factory.
        /// </summary>
        private IServiceFactory serviceFactory;

        /// <summary>
        /// The data service.
        /// </summary>
        private IMachineDataService dataService = null;

        /// <summary>
        ///  The status service.
        /// </summary>
        private IMachineStatusService statusService = null;

        /// <summary>
        /// The robot arm.
        /// </summary>
        private IMachineObjectData robotArm = null;

        /// <summary>
        /// The drive x.
        /// </summary>
        private MachineObjectReference driveX = null;

        /// <summary>
        /// The drive y.
        /// </summary>
        private MachineObjectReference driveY = null;

        /// <summary>
        /// The drive z.
        /// </summary>
        private MachineObjectReference driveZ = null;

        /// <summary>
        /// The tool control.
        /// </summary>
        private MachineObjectReference toolControl = null;

        /// <summary>
        /// The viewport.
        /// </summary>
        private Viewport3D viewport = null;

        /// <summary>
        /// The robot.
        /// </summary>
        private Robot robot = null;

        /// <summary>
        /// The parameters.
        /// </summary>
        private readonly ObservableCollection<DataParameter> parameters =
            new ObservableCollection<DataParameter>();

        /// <summary>
        /// The machine object data logger loader.
        /// </summary>
        private readonly IDictionary<Guid, IMachineObjectData> dataLoggers =
            new Dictionary<Guid, IMachineObjectData>();

        /// <summary>
        /// The status message.
        /// </summary>
        private string statusMessage = "Disconnected";

        /// <summary>
        /// The subscriptions.
        /// </summary>
        private readonly List<int> subscriptions = new List<int>();

        /// <summary>
        /// The robot type.
        /// </summary>
        private string robotType = string.Empty;

        /// <summary>
        /// The data loggers lock.
        /// </summary>
        private object dataLoggersLock = new object();

        /// <summary>
        /// The dispatcher.
        /// </summary>
        private Dispatcher Dispatcher
        {
            get
            {
                // Every UI-bound step in this class goes through this shared control dispatcher,
                // so the collections and the robot scene are only touched on the status monitor
                // control's thread.
                return StatusMonitorControl.ControlDispatcher;
            }
        }

        /// <summary>
        /// Indicates if the floating camera is not working.
        /// </summary>
        /// <value>
        /// The is camera floating.
        /// </value>
        public bool IsCameraFloating
        {
            get
            {
                // This is a constant false; nothing in this class computes it.
                return false;
            }
        }

        /// <summary>
        /// Removes all subscriptions to physical object status updates.
        /// </summary>
        private void ClearStatus()
        {
            // This only forgets the ids locally. Removing them on the service side is done by
            // Disconnect, which calls this method after its removal loop.
            this.subscriptions.Clear();

            // Invoke is synchronous, so when Connect calls this method, InitializeModel starts
            // only after both collections are empty and the old robot is detached.
            this.Dispatcher.Invoke(
                new Action(
                    () =>
                    {
                        this.dataLoggers.Clear();
                        this.parameters.Clear();

                        if (this.robot != null)
                        {
                            // The robot field keeps its old instance after Detach, so the
                            // handlers' null checks on robot still pass until CreateScene replaces
                            // it.
                            this.robot.Detach();
                        }
                    }));
        }

        /// <summary>
        /// Initilaizes the specified factory.
        /// </summary>
        /// <param name="factory">The factory.</param>
        void IStatusMonitorModule.Initilaize(IServiceFactory factory)
        {
            // The stored factory is used by IsAvailable, IsConnected, Connect, Disconnect and
            // Dispose. Until this runs, IsAvailable and IsConnected return false.
            this.serviceFactory = factory;

            IMachineRemoteService remoteService =
            factory.GetService(typeof(IMachineRemoteService)) as IMachineRemoteService;

            // The as-cast gives null when no remote service is registered. In that case no
            // connection progress text reaches StatusMessage.
            if (remoteService != null)
            {
                // Dispose removes this handler again.
                remoteService.ConnectionProgressUpdated += this.HandleConnectionProgressUpdate;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// </summary>
        /// <value><c>true</c> if this instance is available; otherwise, <c>false</c>.</value>
        public bool IsAvailable
        {
            get
            {
                // The module counts as available as soon as the factory can resolve a data
                // service, whether or not a connection exists.
                return this.serviceFactory != null &&
                this.serviceFactory.GetService(typeof(IMachineDataService)) != null;
            }
        }

        /// <summary>
        /// Connects to a physical object.
        /// </summary>
        void IStatusMonitorModule.Connect()
        {
            try
            {
                // The order is fixed: the old subscriptions, publishers, parameters and robot are
                // dropped before the model is queried again.
                this.ClearStatus();
                this.InitializeStatus();
                this.InitializeModel();
            }
            finally
            {
                // This is raised in finally, so bindings re-read IsConnected even when an
                // exception that InitializeModel does not catch leaves Connect.
                this.OnPropertyChanged(() => this.IsConnected);
            }
        }

        /// <summary>
        /// Initializes the status.
        /// </summary>
        private void InitializeStatus()
        {
        }

        /// <summary>
        ///  Gets the name of the IDS.
        /// </summary>
        /// <value>
        ///  The name of the IDS.
        /// </value>
        private Guid CdsId { get; set; }

        /// <summary>
        /// Initializes the model.
        /// </summary>
        private void InitializeModel()
        {

            try
            {
                // These are direct casts. Only PalException and CommunicationException are caught
                // below, so any other failure here leaves the method, and Connect's finally still
                // raises IsConnected.
                this.dataService
                    = (IMachineDataService)this.serviceFactory.GetService(typeof(IMachineDataService));
                this.statusService
                    = (IMachineStatusService)this.serviceFactory.GetService(typeof(IMachineStatusService));

                // Disconnect and Dispose remove this handler.
                this.statusService.StatusMessageChanged +=
                    new EventHandler<StatusEventArgs>(this.HandleStatusMessageChanged);

                IMachineControlService controlService =
                    this.serviceFactory.GetService<IMachineControlService>();
                // The same client id is passed to each of the three AddDataLoggingSubscription
                // calls below.
                Guid clientId = controlService.ClientId;

                // try to get robot
                this.robotArm =
                    this.dataService.GetMachineObjects(
                        MachineObjectReference.FromDescription(MachineObjects.RobotArm.TypeName),
                        ParameterFragment.MachineObjectData,
                        false).FirstOrDefault();

                // robot param not found
                if (this.robotArm == null)
                {
                    // The arm lookup falls back in a fixed order: RobotArm, then RobotArmRsi, then
                    // RobotArmLsi. The first object returned for the first type found wins, and
                    // FirstOrDefault leaves null when a type has no objects.
                    this.robotArm =
                        this.dataService.GetMachineObjects(
                            MachineObjectReference.FromDescription(MachineObjects.RobotArmRsi.TypeName),
                            ParameterFragment.MachineObjectData,
                            false).FirstOrDefault();
                }

                // This is the last fallback. If it also returns null, no drives or tool are picked
                // and no scene is created.
                if (this.robotArm == null)
                {
                    this.robotArm =
                        this.dataService.GetMachineObjects(
                            MachineObjectReference.FromDescription(MachineObjects.RobotArmLsi.TypeName),
                            ParameterFragment.MachineObjectData,
                            false).FirstOrDefault();
                }

                // Drive, tool and scene setup happen only when some arm was found. Without an arm,
                // HandleAxisPositionUpdate returns at its first check.
                if (this.robotArm != null)
                {
                    // Drives may be missing, leaving these null; HandleAxisPositionUpdate skips
                    // drives that are null.
                    this.driveX =
                        this.robotArm.Children.FirstOrDefault(
                            child => child.DescriptionName == MachineObjects.DriveX.TypeName);

                    // The Y drive uses the same child type for all three arm types. Only the Z
                    // drive and the tool differ by arm type below.
                    this.driveY =
                        this.robotArm.Children.FirstOrDefault(
                            child => child.DescriptionName == MachineObjects.DriveY.TypeName);

                    // The children are chosen by arm type. RobotArm uses ToolControl and DriveZ
                    // with robotType "Robot". RobotArmRsi uses ToolControlRsi and DriveZLsiRsi.
                    // Any other arm uses AdapterControl and DriveZLsiRsi, and both of these get
                    // "RobotBasic".
                    if (this.robotArm.DescriptionName.Equals(MachineObjects.RobotArm.TypeName))
                    {
                        
                    this.toolControl =
                        this.robotArm.Children.FirstOrDefault(
                            child => child.DescriptionName == MachineObjects.ToolControl.TypeName);

                        this.driveZ =
                            this.robotArm.Children.FirstOrDefault(
                                child => child.DescriptionName == MachineObjects.DriveZ.TypeName);

                        // robotType selects both the visual and the interaction model in
                        // CreateScene.
                        this.robotType = "Robot";
                    }
                    else if (this.robotArm.DescriptionName.Equals(MachineObjects.RobotArmRsi.TypeName))
                    {
                        this.toolControl =
                            this.robotArm.Children.FirstOrDefault(
                                child => child.DescriptionName == MachineObjects.ToolControlRsi.TypeName);

                        this.driveZ =
                            this.robotArm.Children.FirstOrDefault(
                                child => child.DescriptionName == MachineObjects.DriveZLsiRsi.TypeName);

                        this.robotType = "RobotBasic";
                    }
                    else
                    {
                        // Unlike the other child lookups, this one calls Equals on each child's
                        // DescriptionName instead of using ==.
                        this.toolControl =
                            this.robotArm.Children.FirstOrDefault(
                            child => child.DescriptionName.Equals(MachineObjects.AdapterControl.TypeName));

                        this.driveZ =
                            this.robotArm.Children.FirstOrDefault(
                                child => child.DescriptionName == MachineObjects.DriveZLsiRsi.TypeName);

                        // The only arm type that can reach this branch is RobotArmLsi, because
                        // only three types are queried above.
                        this.robotType = "RobotBasic";
                    }

                    // CreateScene creates WPF visuals, so it runs on the dispatcher thread. From
                    // another thread, Invoke waits until it finishes, so robot is set before the
                    // subscriptions below begin delivering packets.
                    if (this.Dispatcher.CheckAccess())
                    {
                        this.CreateScene();
                    }
                    else
                    {
                        this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                                           new Action(this.CreateScene));
                    }
                }

                // Subscribe to data logging of temperature values.
                IEnumerable<IMachineObjectData> dataLoggers =
                    this.dataService.GetMachineObjects(
                        MachineObjectReference.FromCapability("IDataPublisher"),
                        ParameterFragment.MachineObjectData,
                        true);

                // Dictionary.Add throws on a duplicate key. The ContainsKey check keeps the first
                // object seen for each ObjectId and skips the rest.
                foreach (IMachineObjectData dataLogger in dataLoggers)
                {
                    if (!this.dataLoggers.ContainsKey(dataLogger.ObjectId))
                    {
                        this.dataLoggers.Add(dataLogger.ObjectId, dataLogger);
                    }
                }

                // Three subscriptions are registered. The axis one passes no topic, the
                // temperature one uses DataEnergyManager and the status one uses DataPhysical.
                // Each handler is a local endpoint that receives the packet as an object.
                StatusSubscriptionData axisStatusSubscriptionData =
                    new StatusSubscriptionData(
                        DataLoggerEndpoint.CreateLocal(this.HandleAxisPositionUpdate, true));
                int statusSubscriptionId =
                    this.statusService.AddDataLoggingSubscription(clientId, axisStatusSubscriptionData);
                // A negative id means the subscription was not created. It is not stored, so
                // Disconnect never tries to remove it.
                if (statusSubscriptionId >= 0)
                {
                    this.subscriptions.Add(statusSubscriptionId);
                }

                // Packets on this topic reach HandleTemperatureUpdate, which turns them into
                // DataParameter rows through the dataLoggers dictionary filled above.
                StatusSubscriptionData temperatureSubscriptionData =
                    new StatusSubscriptionData(
                        DataLoggerEndpoint.CreateLocal(this.HandleTemperatureUpdate, true), SubscriptionTopics.DataEnergyManager);
                statusSubscriptionId =
                    this.statusService.AddDataLoggingSubscription(
                        clientId, temperatureSubscriptionData);
                if (statusSubscriptionId >= 0)
                {
                    this.subscriptions.Add(statusSubscriptionId);
                }

                // Packets on this topic are offered to the robot first and then to its modules in
                // HandleStatusUpdate.
                StatusSubscriptionData statusSubscriptionData =
                    new StatusSubscriptionData(
                        DataLoggerEndpoint.CreateLocal(this.HandleStatusUpdate, true), SubscriptionTopics.DataPhysical);
                statusSubscriptionId =
                    this.statusService.AddDataLoggingSubscription(
                        clientId, statusSubscriptionData);
                if (statusSubscriptionId >= 0)
                {
                    this.subscriptions.Add(statusSubscriptionId);
                }
            }
            catch (PalException exception)
            {
                // Clearing the arm makes HandleAxisPositionUpdate ignore packets. Subscriptions
                // added before the exception stay in the list and are still removed on Disconnect.
                this.robotArm = null;
                logger.ErrorException("Could not initialize StatusMonitor", exception);
            }
            catch (CommunicationException exception)
            {
                this.robotArm = null;
                logger.ErrorException("Could not initialize StatusMonitor", exception);
            }

            // This check runs after the catch blocks. For example, an exception thrown before the
            // first AddDataLoggingSubscription call leaves the count at 0, and the user sees this
            // message.
            if (this.subscriptions.Count == 0)
            {
                this.StatusMessage = "Cannot monitor status of the instrument.";
            }
        }

        /// <summary>
        /// Disconnects from a physical object.
        /// </summary>
        void IStatusMonitorModule.Disconnect()
        {
            // A direct cast of a null service result gives null, which the next check handles.
            IMachineRemoteService remoteService =
                (IMachineRemoteService)
                this.serviceFactory.GetService(typeof(IMachineRemoteService));

            // When the remote service is missing or reports no connection, nothing is removed and
            // ClearStatus is not called.
            if (remoteService != null && remoteService.IsConnected)
            {
                try
                {
                    // Removal follows the list order. A caught exception stops the loop, so the
                    // remaining ids and the StatusMessageChanged handler are left in place, but
                    // the finally block still runs.
                    foreach (int subscription in this.subscriptions)
                    {
                        if (subscription >= 0)
                        {
                            this.statusService.RemoveDataLoggingSubscription(subscription);
                        }
                    }

                    this.statusService.StatusMessageChanged -= this.HandleStatusMessageChanged;
                }
                catch (PalException exception)
                {
                    Trace.TraceError(
                        exception.Message,
                        exception);
                }
                catch (System.TimeoutException exception)
                {
                    Trace.TraceError(
                        exception.Message,
                        exception);
                }
                catch (CommunicationException exception)
                {
                    Trace.TraceError(
                        exception.Message,
                        exception);
                }
                finally
                {
                    // Local state is cleared whether removal succeeded, failed with a caught
                    // exception, or failed with one that is not caught here.
                    this.ClearStatus();
                }
            }
        }

        /// <summary>
        /// Initializes a visual tree representing the robot instrument,
        /// adds interaction elements and binds them to corresponding interaction models.
        /// </summary>
        private void CreateScene()
        {
            // CreateScene is only called from InitializeModel after robotType has been set, so the
            // value here is "Robot" or "RobotBasic".
            ModelVisual3D modelVisual = VisualFactory.CreateVisual(this.robotType);

            // After creating a new visual, we need to check the
            // corresponding set of interaction models.
            if (modelVisual != null)
            {
                // The interaction model is matched by its InteractionRoot being equal to
                // robotType. When no candidate matches, Robot.Initialize receives null.
                IEnumerable<InteractionModel> interactionModels =
                    InteractionFactory.GetInteractionModels(modelVisual);

                // Set interaction model.
                InteractionModel interactionModel =
                    interactionModels.FirstOrDefault(
                        candidate => candidate.InteractionRoot == this.robotType);

                // A new Robot is built on each connect, and ClearStatus has already detached the
                // previous one. Dispose only unsubscribes from the current robot's head.
                this.robot = new Robot();
                this.robot.Initialize(
                    this.viewport,
                    interactionModel,
                    this.robotArm,
                    this.toolControl,
                    this.dataService);

                // Tool changes on the head refresh or prune the publisher dictionary through
                // OnToolChanged.
                this.robot.RobotHead.ToolChangedEvent += this.OnToolChanged;
            }
        }

        /// <summary>
        /// Updates the obstacles.
        /// </summary>
        [Conditional("DEBUG")]
        private void UpdateObstacles()
        {
            // Because of the Conditional attribute, calls to this method are only compiled in
            // DEBUG builds.
            ModelVisual3D visual = new ModelVisual3D();
            // WPF multiplies row vectors by this matrix, so a point (x, y, z) becomes (x, -z, y).
            // For example, (0, 0, 1) maps to (0, -1, 0), and every obstacle added below inherits
            // this rotation.
            visual.Transform = new MatrixTransform3D(new Matrix3D(
                1, 0, 0, 0,
                0, 0, 1, 0,
                0, -1, 0, 0,
                0, 0, 0, 1));

            // The obstacle container hangs under the robot's AttachVisual, so this needs a robot
            // created by CreateScene.
            this.robot.AttachVisual.Children.Add(visual);

            IEnumerable<InaccessibleSpaceData> obstacles = this.dataService.GetObstacles();
            foreach (InaccessibleSpaceData nextObstacle in obstacles)
            {
                InaccessibleSpaceData data = nextObstacle;
                ObstacleElement visualObstacle = new ObstacleElement(data);
                visual.Children.Add(visualObstacle);

                // Create a transformation.
                Vector center = data.Cuboid.Center;
                // A fixed offset is added to each cuboid center before the parent rotation
                // applies. A center of (1, 2, 3) becomes (1, 2.05, 2.75).
                Vector3D translation = new Vector3D(center.X, center.Y, center.Z);
                translation += new Vector3D(
                    0.00000,
                    +(0.050),
                    -(0.250));

                visualObstacle.Transform =
                    new TranslateTransform3D(translation);
            }
        }

        /// <summary>
        /// Handles the status message changed.
        /// </summary>
        /// <param name="sender">
        /// Message originator.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        private void HandleStatusMessageChanged(object sender, StatusEventArgs e)
        {
            // A non-null message is accepted when ShowAllClients is set, when CdsId is empty, when
            // its context matches CdsId, or when its context is empty. Nothing in this class
            // assigns CdsId, so it stays Guid.Empty and the second clause passes.
            if (e.StatusMessage != null &&
                (this.ShowAllClients ||
                 (CdsId.Equals(Guid.Empty) || e.StatusMessage.Context.Equals(CdsId)) ||
                 e.StatusMessage.Context.Equals(Guid.Empty)))
            {
                // On a FormatException, StatusMessage keeps its previous text.
                try
                {
                    // Try to translate the message using the localization extensions.
                    this.StatusMessage = e.StatusMessage.GetLocalizedMessage();
                }
                catch (FormatException)
                {
                    // this is okay, since we've tried our very best to get
                    // a human-readable representation of the status message contents.
                }
            }
        }

        /// <summary>
        /// Handles the status update.
        /// </summary>
        /// <param name="data">Data received from server.</param>
        private void HandleStatusUpdate(object data)
        {
            // The wrapper uses the synchronous Invoke, so the calling thread waits until the
            // packet has been handled on the dispatcher.
            Action<Action> invoke = action => this.Dispatcher.Invoke(action);

            try
            {
                // A non-packet argument throws InvalidCastException, which none of the catch
                // clauses below handle.
                DataLoggingPacket packet = (DataLoggingPacket)data;

                bool consumed = false;
                invoke.Invoke(
                    () =>
                    {
                        // The robot gets the packet first. Only if it does not consume the packet
                        // are the modules tried in order, and the first IStateObserver module that
                        // consumes it ends the loop.
                        if ((this.robot != null) && !((IStateObserver)this.robot).ConsumeUpdatePacket(packet))
                        {
                            foreach (Module m in this.robot.Modules)
                            {
                                IStateObserver observer = m as IStateObserver;
                                if ((observer != null) && observer.ConsumeUpdatePacket(packet))
                                {
                                    consumed = true;
                                    break;
                                }
                            }
                        }
                    });
            }
            catch (PalException exception)
            {
                logger.ErrorException("Error while processing status update.", exception);
            }

            catch (System.TimeoutException exception)
            {
                logger.ErrorException("Communication error while processing status update.", exception);
            }
            catch (CommunicationException exception)
            {
                logger.ErrorException("Communication error while processing status update.", exception);
            }
        }

        /// <summary>
        /// Handles the axis position update.
        /// </summary>
        /// <param name="data">The data.</param>
        private void HandleAxisPositionUpdate(object data)
        {
            // Each call marshals a single position update to the dispatcher and waits for it to
            // complete.
            Action<Action> invoke = action => this.Dispatcher.Invoke(action);
            DataLoggingPacket packet = (DataLoggingPacket)data;
            Guid dataLoggerId = packet.ObjectId;
            // This unboxing cast needs packet.Data to be a boxed double. It runs before the
            // early-return check below.
            double value = (double)packet.Data;

            // Packets are dropped when initialization found no arm, failed with a caught
            // exception, or built no scene.
            if (this.robotArm == null || this.robot == null)
            {
                return;
            }

            // The packet's ObjectId is compared with the X drive, then Y, then Z. A packet from
            // any other logger changes nothing.
            if (this.driveX != null && this.driveX.ObjectId.Equals(dataLoggerId))
            {
                invoke.Invoke(() => this.robot.XPosition = value);
            }
            else
            {
                if (this.driveY != null && this.driveY.ObjectId.Equals(dataLoggerId))
                {
                    invoke.Invoke(() => this.robot.YPosition = value);
                }
                else
                {
                    if (this.driveZ != null && this.driveZ.ObjectId.Equals(dataLoggerId))
                    {
                        // The Z position is applied to the robot head, while X and Y go to the
                        // robot itself.
                        invoke.Invoke(() => this.robot.RobotHead.ZPosition = value);
                    }
                }
            }
            
        }

        /// <summary>
        /// Handles the temperature update.
        /// </summary>
        /// <param name="data">The data.</param>
        private void HandleTemperatureUpdate(object data)
        {
            Action<Action> invoke = action => this.Dispatcher.Invoke(action);

            // The temperature subscription has its own topic, but packets are cast and unboxed the
            // same way as axis packets.
            DataLoggingPacket packet = (DataLoggingPacket)data;
            Guid dataLoggerId = packet.ObjectId;
            double value = (double)packet.Data;

            // The whole lookup and update runs on the dispatcher because parameters is the
            // observable collection exposed through DataParameters.
            invoke.Invoke(
                delegate()
                {
                    // OnToolChanged takes the same lock while it changes dataLoggers and
                    // parameters.
                    lock (this.dataLoggersLock)
                    {
                        // Check if there is an existing data parameter object with the given name.
                        DataParameter existingParameter =
                            this.parameters.FirstOrDefault(
                                candidate => candidate.DataLogger.ObjectId.Equals(dataLoggerId));
                        // Rows are matched by the data logger's ObjectId. A later packet from the
                        // same logger only updates the value and never adds a second row.
                        if (existingParameter != null)
                        {
                            // The ValueSI setter converts the SI value into the parameter
                            // description's unit when one exists.
                            existingParameter.ValueSI = value;
                        }
                        else
                        {
                            IMachineObjectData dataLogger;
                            // Packets from publishers that are not in the dictionary are dropped,
                            // for example ones removed by a tool change until a later refresh adds
                            // them back.
                            if (this.dataLoggers.TryGetValue(dataLoggerId, out dataLogger))
                            {
                                // Otherwise create a new data parameter and add it to the collection.
                                DataParameter dataParameter =
                                    new DataParameter(dataLogger, packet.ParameterName);
                                // The value is set before Add, so the row appears in the
                                // collection with its first reading.
                                dataParameter.ValueSI = value;
                                this.parameters.Add(dataParameter);
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Called when the tool is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel.ToolChangeEventArgs"/> instance containing the event data.</param>
        private void OnToolChanged(object sender, ToolChangeEventArgs e)
        {
            // ToolChangeEventArgs.Empty triggers a full refresh. Any other argument names the
            // machine object whose children are pruned.
            if (e == ToolChangeEventArgs.Empty)
            {
                // All data is re-initialized.
                lock (this.dataLoggersLock)
                {
                    // Only publishers whose ObjectId is not yet in the dictionary are added.
                    // Existing entries and their parameter rows are kept.
                    IEnumerable<IMachineObjectData> dataLoggers =
                        this.dataService.GetMachineObjects(
                            MachineObjectReference.FromCapability("IDataPublisher"),
                            ParameterFragment.MachineObjectData,
                            true);

                    foreach (IMachineObjectData dataLogger in dataLoggers)
                    {
                        if (!this.dataLoggers.ContainsKey(dataLogger.ObjectId))
                        {
                            this.dataLoggers.Add(dataLogger.ObjectId, dataLogger);
                        }
                    }
                }
            }
            else
            {
                // The tool is replaced, so only the new tool params are initialized.
                IMachineObjectData machineObject =
                    this.dataService.GetMachineObject(e.MachineObjectReference);

                // Each child of the changed object that is a known publisher loses both its
                // dictionary entry and its parameter row.
                if (machineObject != null && machineObject.Children != null)
                {
                    lock (this.dataLoggersLock)
                    {
                        // Remove data logger objects
                        foreach (MachineObjectReference child in machineObject.Children.ToArray())
                        {
                            if (this.dataLoggers.ContainsKey(child.ObjectId))
                            {
                                // This can be null when no packet has created a row for that
                                // logger yet. Removing null from the collection just returns
                                // false.
                                DataParameter dataParameter =
                                    this.parameters.FirstOrDefault(
                                        candidate =>
                                            candidate.DataLogger.ObjectId.Equals(child.ObjectId));

                                this.parameters.Remove(dataParameter);
                                this.dataLoggers.Remove(child.ObjectId);
                            }
                        }
                    }

                    // This notification comes on top of the collection's own change events, so
                    // bindings re-read DataParameters as a whole.
                    this.OnPropertyChanged("DataParameters");
                }
            }
        }

        /// <summary>
        /// Gets the data parameters.
        /// </summary>
        /// <value>The data parameters.</value>
        public IEnumerable<DataParameter> DataParameters
        {
            get
            {
                // The live collection is returned, so consumers see later additions and removals.
                return this.parameters;
            }
        }

        /// <summary>
        /// Handles the connection progress update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Telbezo.Palplus.PalPlusApi.Remote.ConnectionProgressEventArgs"/> instance containing the event data.</param>
        private void HandleConnectionProgressUpdate(object sender, ConnectionProgressEventArgs e)
        {
            // The progress text goes through the StatusMessage setter, which raises a change only
            // when the text differs.
            StatusMessage = e.StatusText;

        }

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
        public bool IsConnected
        {
            get
            {
                // This is false until Initilaize has stored a factory.
                if (this.serviceFactory == null)
                {
                    return false;
                }

                IMachineRemoteService remoteService =
                    this.serviceFactory.GetService(typeof(IMachineRemoteService)) as IMachineRemoteService;
                // Any connection state other than ConnectionState.Disconnected reports true.
                return remoteService != null && remoteService.ConnectionState != ConnectionState.Disconnected;
            }
        }

        /// <summary>
        /// Gets or sets the status message.
        /// </summary>
        /// <value>The status message.</value>
        public string StatusMessage
        {
            get
            {
                return this.statusMessage;
            }

            internal set
            {
                // Strings are compared by value, so setting the same text again raises no
                // notification.
                if (this.statusMessage != value)
                {
                    this.statusMessage = value;
                    this.OnPropertyChanged("StatusMessage");
                }
            }
        }

        /// <summary>
        ///  Value indicating whether to show all clients.
        /// </summary>
        internal bool ShowAllClients
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes the specified viewport.
        /// </summary>
        /// <param name="viewport">
        /// The viewport.
        /// </param>
        public void Initialize(Viewport3D viewport)
        {
            if (viewport == null)
            {
                throw new ArgumentNullException("viewport");
            }

            // The viewport is kept for CreateScene, which passes it to each new Robot on Connect.
            this.viewport = viewport;

            // Create a top level root.
            ModelVisual3D lightRoot = VisualFactory.CreateVisual("LightRoot");

            // When the factory returns no light root, the viewport is left without one and no
            // error is raised.
            if (lightRoot != null)
            {
                viewport.Children.Add(lightRoot);
            }
        }

        /// <summary>
        /// Updates the model.
        /// </summary>
        private void UpdateModel()
        {
            // The guard is on dataService, which InitializeModel assigns.
            if (this.dataService != null)
            {
                this.robot.Reload();
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            // Dispose reads serviceFactory directly, so it relies on Initilaize having run.
            IMachineRemoteService remoteService =
                this.serviceFactory.GetService(typeof(IMachineRemoteService)) as IMachineRemoteService;

            if (remoteService != null)
            {
                // This is the counterpart of the subscription made in Initilaize.
                remoteService.ConnectionProgressUpdated -=
                    this.HandleConnectionProgressUpdate;
            }

            // The status service is only set once InitializeModel has run, which is why this is
            // null-checked.
            if (this.statusService != null)
            {
                this.statusService.StatusMessageChanged -=
                    this.HandleStatusMessageChanged;
            }

            if (this.robot != null)
            {
                // The robot is detached first, and then the tool handler added in CreateScene is
                // removed from its head.
                this.robot.Detach();

                if (this.robot.RobotHead != null)
                {
                    this.robot.RobotHead.ToolChangedEvent -= this.OnToolChanged;
                }
            }
        }

        /// <summary>
        /// The robot image.
        /// </summary>
        internal static BitmapImage RobotImage =
            new BitmapImage(
                new Uri("pack://application:,,,/PalPlusControls;component/Resources/robot.png"));
    }
}
