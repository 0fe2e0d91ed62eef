/*
 * Implements the client side of a SOAP web service for a remote machine, with one object serving
 * control, data, execution, maintenance, status and connection operations. Most operations check
 * the connection, convert arguments with XmlObjectFactory, call the service through Call, and
 * convert replies with DataObjectFactory. Connect opens a proxy, starts a client session, fills a
 * local description cache, and then starts the event and status dispatchers; Disconnect and
 * Dispose undo this. ChannelState drives ConnectionState, which sets or resets the channelReady
 * event that callers wait on. Activity batches run asynchronously on a second channel and are
 * tracked so they can be interrupted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Cryptography;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using NLog;
using System.ServiceModel.Channels;
using RobotAxis = Telbezo.Palplus.Base.RobotAxis;
using RobotPart = Telbezo.Palplus.Base.RobotPart;
using RobotResources = Telbezo.Palplus.Base.RobotResources;
using TeachingMode = Telbezo.Palplus.Base.TeachingMode;
using Notification = Telbezo.Palplus.Base.Notification;
using StackDrawerMagnetPlateLocation = Telbezo.Palplus.Base.StackDrawerMagnetPlateLocation;
using SystemMessageSeverity = Telbezo.Palplus.Base.Messaging.SystemMessageSeverity;
using Vector = Telbezo.Palplus.Base.Mathematics.Vector;
using MachineObjectChangedType = Telbezo.Palplus.Base.MachineObjectChangedType;
using AccessLevels = Telbezo.Palplus.Base.AccessLevels;
using ParameterFragment = Telbezo.Palplus.Base.ParameterFramework.ParameterFragment;


namespace Telbezo.Palplus.PalPlusApi.Remote
{
    /// <summary>
    /// Every interface listed here is served by the same soapClient proxy and the same dataStore
    /// cache. The constructor hands this same object to its event receivers, status receivers and
    /// channel observer, so all of them share its connection state and proxy.
    /// </summary>
    internal class RemotePalPlusMachineService : RemoteServiceBase,
        IMachineControlService,
        IMachineDataService,
        IMachineExecutionService,
        IMachineMaintenanceService,
        IMachineRemoteService,
        IConnectionContext,
        IClientProxyFactory<PalPlusMachineWebserviceSoapClient>,
        IMachineStatusService
    {
        #region Member Fill

        /// <summary>
        /// Denominator of every ConnectionProgressEventArgs raised here. UpdateCache reports steps
        /// 1, 2 and 3 of 4 and finishes with 4 of 4, while Disconnect reports 0 of 4. If a new
        /// progress step is added during connection, this count has to grow so that the final step
        /// still equals it.
        /// </summary>
        const int ConnectionTaskCount = 4; // IncreaseConnectionStatusTaskCountIfNewSyncEventsOccur

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Null means the token has not been computed yet. The AuthenticationToken getter fills it
        /// on first use, and the ClientId setter clears it when the id really changes, so the
        /// cached token always belongs to the current id.
        /// </summary>
        private Guid? _authenticationToken = null;

        /// <summary>
        /// CLIENT_VERSION_NUMBER
        /// </summary>
        public static readonly Version RequiredProtocolVersion = ProtocolVersions.RemotePalPlusMachineService_Version;

        private Guid _clientId;
        /// <summary>
        /// Outward state reported to callers. It is written only through the ConnectionState
        /// setter, and that setter is driven by the ChannelState setter.
        /// </summary>
        private ConnectionState connectionState;
        /// <summary>
        /// Session lifecycle state. Connect and Reconnect set it to Opening while they work and to
        /// Opened on success; Disconnect moves it through Closing to Closed. Reconnect acts only
        /// while it is Faulted.
        /// </summary>
        private ChannelState channelState;
        /// <summary>
        /// Built once by the transport factory and shared by every proxy that CreateProxy makes,
        /// including the temporary proxy used by the availability check.
        /// </summary>
        private readonly Binding clientBinding;
        /// <summary>
        /// Chosen in the constructor by whether the transport supports sessions. It watches
        /// whichever proxy ClientProxy currently holds.
        /// </summary>
        private readonly IChannelObserver channelObserver;
        private bool disposed;
        /// <summary>
        /// role and description are stored after a successful availability check so that Reconnect
        /// can reopen the session with the same values. host and port hold the endpoint as resolved
        /// by the transport factory.
        /// </summary>
        private string role;
        private string host;
        private int port;
        private readonly EventDispatcher eventDispatcher;
        /// <summary>
        /// Set in ConnectInternal only after the client session has opened. ApplySubscription and
        /// the parameterless CreateProxy build their addresses from it, so both need a completed
        /// connection.
        /// </summary>
        private Uri connectionEndpoint;
        /// <summary>
        /// Main proxy that every synchronous call goes through. Replace it only through ClientProxy
        /// so that the channel observer moves with it.
        /// </summary>
        private PalPlusMachineWebserviceSoapClient soapClient;
        /// <summary>
        /// Second channel created from the same ChannelFactory with ActivityOperationTimeout. It is
        /// used only by BeginExecuteActivities and EndExecuteActivities.
        /// </summary>
        private PalPlusMachineWebserviceSoap activityCallChannel;
        private readonly ITransportFactory transportFactory;
        /// <summary>
        /// Holds the status receivers and their subscription handlers. AddDataLoggingSubscription
        /// registers handlers here, and Reconnect walks them to re-apply their subscriptions on the
        /// server.
        /// </summary>
        private readonly StatusDispatcher statusDispatcher;

        #endregion

        /// <summary>
        /// Helper class to control client operations based on their returned result.
        /// </summary>
        internal class InterruptableAsyncResult : IAsyncResult
        {
            /// <summary>
            /// Result returned by the channel's BeginExecuteActivityAsync. Every IAsyncResult
            /// member forwards to it, and EndExecuteActivities hands it back to the channel.
            /// </summary>
            private IAsyncResult decoratedResult;

            /// <summary>
            /// Interrupts this instance.
            /// </summary>
            public void Interrupt()
            {
                try
                {
                    // The flag is raised before the handle is signalled, so a thread woken by the
                    // signal already sees IsInterrupted, and EndExecuteActivities treats the batch
                    // as interrupted instead of reading its results.
                    IsInterrupted = true;
                    // The cast expects the wrapped handle to be a ManualResetEvent. Any exception
                    // here, including a different handle type, lands in the catch and is only
                    // traced, and IsInterrupted stays true.
                    ManualResetEvent waitHandle = (ManualResetEvent)this.decoratedResult.AsyncWaitHandle;
                    waitHandle.Set(); // Force a call to EndExecuteActivities even if the operations were not finished. The Actions results need only to be available afterwards.
                }
                catch (Exception e)
                {
                    logger.Trace("Interrupt Activity Async Call", e);
                }
            }

            /// <summary>
            /// Each wrapper starts out not interrupted. BeginExecuteActivities creates one per
            /// batch and registers it in activeExecuteActivityAsyncResults.
            /// </summary>
            internal InterruptableAsyncResult(IAsyncResult decoratedResult)
            {
                this.decoratedResult = decoratedResult;
                IsInterrupted = false;
            }

            /// <summary>
            /// Gets a value that indicates whether a asynchronous operation completed synchronously.
            /// </summary>
            /// <returns>
            /// True if the asynchronous operation completed synchronously; otherwise, false.
            /// </returns>
            public bool CompletedSynchronously
            {
                get { return this.decoratedResult.CompletedSynchronously; }
            }

            /// <summary>
            /// Gets a user-defined object that qualifies or contains information about an asynchronous operation.
            /// </summary>
            /// <returns>
            /// A user-defined object that qualifies or contains information about an asynchronous operation.
            /// </returns>
            public object AsyncState
            {
                get { return this.decoratedResult.AsyncState; }
            }

            /// <summary>
            /// Gets a <see cref="T:System.Threading.WaitHandle"/> that is used to wait for an asynchronous operation to
            /// complete.
            /// </summary>
            /// <returns>
            /// A <see cref="T:System.Threading.WaitHandle"/> that is used to wait for an asynchronous operation to
            /// complete.
            /// </returns>
            public WaitHandle AsyncWaitHandle
            {
                get { return this.decoratedResult.AsyncWaitHandle; }
            }

            /// <summary>
            /// Gets a value that indicates whether the asynchronous operation has completed.
            /// </summary>
            /// <returns>
            /// true if the operation is complete; otherwise, false.
            /// </returns>
            public bool IsCompleted
            {
                get { return this.decoratedResult.IsCompleted; }
            }

            /// <summary>
            /// Gets the decorated result.
            /// </summary>
            /// <value>The decorated result.</value>
            public IAsyncResult InnerDecoratedResult
            {
                // EndExecuteActivities must pass this inner result, not the wrapper, to the
                // channel's End method, because an APM End method only accepts the result its own
                // Begin produced.
                get { return this.decoratedResult; }
            }

            /// <summary>
            /// Gets a value indicating whether this instance is interrupted.
            /// </summary>
            /// <value><c>true</c> if this instance is interrupted; otherwise, <c>false</c>.</value>
            public bool IsInterrupted { get; private set; }
        }

        /// <summary>
        /// Timeouts for the extra channels created by CreateChannelWithTimeout. The main proxy
        /// keeps the timeout of its binding.
        /// </summary>
        internal class RemoteConnectionSettings
        {
            internal RemoteConnectionSettings()
            {
                // One day for activity batches. OpenProxy reads this value once when it creates
                // activityCallChannel, so a change takes effect only on the next connection.
                ActivityOperationTimeout = TimeSpan.FromDays(1);
                // 1200 seconds, which is 20 minutes, for backup operations. Each backup call reads
                // it again, so a change applies to the next call.
                BackupRestoreOperationTimeout = TimeSpan.FromSeconds(1200);
            }


            public TimeSpan ActivityOperationTimeout { get; set; }
            public TimeSpan BackupRestoreOperationTimeout { get; set; }
        }

        /// <summary>
        /// Activity batches that are still pending, guarded by a lock on the list itself.
        /// BeginExecuteActivities adds entries; EndExecuteActivities or a failed begin removes
        /// them; InterruptAllWaitingActivityExecuteAsyncCalls clears the whole list.
        /// </summary>
        private readonly List<IAsyncResult> activeExecuteActivityAsyncResults = new List<IAsyncResult>();
        /// <summary>
        /// Capability names reported by the server during UpdateCache. The array is empty until the
        /// first connect, and CheckProtocolCapability searches it by exact name.
        /// </summary>
        private string[] protocolCapabilities = new string[] { };
        private bool autoReconnect = true;

        /// <summary>
        /// Set only while ConnectionState is Connected and after Dispose. CheckOrWait blocks on it,
        /// and Check polls it with a zero timeout.
        /// </summary>
        readonly ManualResetEvent channelReady = new ManualResetEvent(false);
        private string description = string.Empty;

        /// <summary>
        /// Local store of activity, machine object and capability descriptions. The description
        /// getters answer from it without a server call. UpdateCache, the Fetch methods and
        /// UpdateMachineObjectDescription fill it.
        /// </summary>
        readonly DataCache dataStore = new DataCache();
        /// <summary>
        /// Data versions last loaded into dataStore. They start empty, so the first UpdateCache
        /// fetches whenever the server reports a non-empty version. A later connect to a server
        /// that reports the same versions skips the fetch and keeps the current contents.
        /// </summary>
        private string activitiesVersion = string.Empty;
        private string machineObjectsVersion = string.Empty;

        /// <summary>
        /// Assigns only ClientId. The binding, settings, dispatchers and observer stay null, so
        /// members that use them need the public constructor.
        /// </summary>
        [Obsolete("Testing only!")]
        internal RemotePalPlusMachineService(Guid clientId)
        {
            ClientId = clientId;
        }



        /// <summary>
        /// Validates its arguments and then wires this instance to its helpers: event receivers,
        /// status receivers and a channel observer, each of which receives this object. No
        /// connection is made here.
        /// </summary>
        internal RemotePalPlusMachineService(ITransportFactory transportFactory, Guid clientId)
        {
            if (transportFactory == null)
                throw new ArgumentNullException("transportFactory");
            // An empty Guid is rejected even though OpenClientSession may replace the id later
            // during Connect.
            if (clientId == Guid.Empty)
                throw new ArgumentException("Invalid clientId specified.");

            ConnectionSettings = new RemoteConnectionSettings();

            ServiceLogging.LogComponentInformation(logger, "PalPlus API", typeof(RemotePalPlusMachineService).Assembly);

            this.transportFactory = transportFactory;
            ClientId = clientId;
            // Created once; every proxy of this instance reuses this binding.
            clientBinding = this.transportFactory.CreateBinding();

            // ServicePointManager.DefaultConnectionLimit applies to the whole process, so this
            // affects every HTTP client in the application. The limit is only raised, never
            // lowered: a limit of 2 becomes 10, while a limit of 20 is logged and left at 20.
            if (ServicePointManager.DefaultConnectionLimit < 10)
            {
                logger.Info(
                    "Changing connection limit from {0} to {1}.",
                    ServicePointManager.DefaultConnectionLimit,
                    10);

                ServicePointManager.DefaultConnectionLimit = 10;
            }
            else
            {
                logger.Info(
                    "Leaving connection limit at {0}.",
                    ServicePointManager.DefaultConnectionLimit);
            }

            eventDispatcher = new EventDispatcher();

            statusDispatcher = new StatusDispatcher();
            // Both status receivers are always added. ApplySubscription tries the TCP receiver
            // first and falls back to a polling address when the server returns a negative
            // subscription id.
            statusDispatcher.AddReceiver(new TcpStatusSubscriptionReceiver(this));
            statusDispatcher.AddReceiver(new PollingStatusSubscriptionReceiver(this, this));

            // Transports that support callbacks get a callback receiver, and all others poll for
            // events; either way exactly one event receiver is set.
            if (transportFactory.SupportsCallback)
            {
                eventDispatcher.SetReceivers(new[] { new CallbackEventReceiver(this, this, transportFactory) });
            }
            else
            {
                eventDispatcher.SetReceivers(new PollingEventReceiver[] { new PollingEventReceiver(this, this) });
            }
            // Transports without sessions get a polling observer, and session-capable transports
            // get a session observer.
            if (!transportFactory.SupportsSession)
            {
                channelObserver = new PollingChannelObserver(this);
            }
            else
            {
                channelObserver = new SessionChannelObserver(this);
            }

            // The observer starts before any proxy exists. It begins watching a proxy only when
            // OpenProxy assigns ClientProxy.
            channelObserver.Start();
        }

        /// <summary>
        /// The public constructor creates this with the defaults from RemoteConnectionSettings.
        /// Replace it or change its values before Connect to alter the activity timeout.
        /// </summary>
        internal RemoteConnectionSettings ConnectionSettings { get; set; }

        internal PalPlusMachineWebserviceSoapClient ClientProxy
        {
            get { return soapClient; }
            // Moves observation from the old proxy to the new one. The old proxy is neither closed
            // nor aborted here; CloseProxy does that separately. Assigning null only stops the
            // observation.
            set
            {
                if (soapClient != null)
                {
                    channelObserver.EndObserve(soapClient);
                }
                soapClient = value;
                if (soapClient != null)
                {
                    channelObserver.BeginObserve(soapClient);
                }
            }
        }

        public ITransportFactory TransportFactory
        {
            get { return transportFactory; }
        }

        #region IMachineRemoteService Implementierung

        public Guid ClientId
        {
            get { return _clientId; }
            set
            {
                // Only a real change clears the cached token. Assigning the same id keeps the
                // token, so Connect and Reconnect can reassign the id without cost.
                if (!_clientId.Equals(value))
                {
                    _clientId = value;
                    _authenticationToken = null;
                }
            }
        }

        /// <summary>
        /// Gets the authentication token used to authenticate the local CAL client. The authenticationToken
        /// is stable among all connections from this client to any PAL.
        /// </summary>
        /// <value>The authentication token.</value>
        internal Guid AuthenticationToken
        {
            // Computed lazily from ClientId and the edition's identity token, then cached until
            // ClientId changes. The same client id therefore always yields the same token,
            // whichever server it connects to. The edition is logged each time the token is
            // computed.
            get
            {
                if (!_authenticationToken.HasValue)
                {
                    logger.Info("Client {0} edition", EditionHelper.Current);
                    Guid secretToken = EditionHelper.GetClientIdentityToken();
                    _authenticationToken = MD5Helper.CalculateMD5HashAsGuid(ClientId, secretToken);
                }

                return _authenticationToken.Value;
            }
        }

        public bool IsReadOnly { get { return false; } }

        public event EventHandler<StateDescriptionEventArgs> OperationModeChanged;

        public event EventHandler SystemAlarmsChanged;

        /// <summary>
        /// Retrieves state information via SOAP-Call instead of using cache.
        /// </summary>
        /// <returns>A description of the current operational state.</returns>
        public StateDescription GetStateDescription()
        {
            CheckConnected();

            // The OperationModeChanged event delivers the same description as its payload; this
            // method reads it on demand with a round trip.
            return Call(() => DataObjectFactory.CreateStateDescription(soapClient.GetStateDescription()));
        }

        public void EnterOperationSetupMode(Guid clientId)
        {
            CheckConnected();

            Call(() => soapClient.EnterOperationSetupMode(clientId));
        }

        public void EnterBackupRestoreMode(Guid clientId)
        {
            CheckConnected();

            Call(() => soapClient.EnterBackupRestoreMode(clientId));
        }

        public void EnterActivityExecutionMode(Guid clientId)
        {
            CheckConnected();

            Call(() => soapClient.EnterActivityExecutionMode(clientId));
        }

        public void SetExclusiveAccess(Guid clientId)
        {
            CheckConnected();

            Call(() => soapClient.SetExclusiveAccess(clientId));
        }

        public void SetSharedAccess(Guid clientId)
        {
            CheckConnected();

            Call(() => soapClient.SetSharedAccess(clientId));
        }

        /// <summary>
        /// The local RobotResources value is converted to the webservice enum by XmlObjectFactory,
        /// and the server's boolean answer is returned as received.
        /// </summary>
        public bool LockResource(Guid clientId, RobotResources resource)
        {
            CheckConnected();

            return
                Call<bool>(() => soapClient.LockResource(clientId, XmlObjectFactory.ToRobotResources(resource)));
        }

        public bool UnlockResource(Guid clientId, RobotResources resource)
        {
            CheckConnected();

            return
                Call<bool>(() => soapClient.UnlockResource(clientId, XmlObjectFactory.ToRobotResources(resource)));
        }

        /// <summary>
        /// Unlike its neighbours, this method does not call CheckConnected first, so connection
        /// problems surface only from Call.
        /// </summary>
        public bool CanLockResource(Guid clientId, RobotResources resources)
        {
            return
                Call<bool>(() => soapClient.CanLockResource(clientId, XmlObjectFactory.ToRobotResources(resources)));
        }

        public void ResolveAlarm(ISystemMessage message, MessageAction alarmAction)
        {
            if (message == null)
                throw new ArgumentNullException("message");
            if (alarmAction == null)
                throw new ArgumentNullException("alarmAction");

            CheckConnected();

            bool actionFound = false;

            // The server identifies the chosen action by its position in AvailableActions, so the
            // loop counts up to the first action that equals alarmAction. Example: actions Retry,
            // Abort and Ignore with alarmAction Abort send index 1. If an action appears twice,
            // the first match wins.
            int actionIndex = 0;
            foreach (MessageAction action in message.AvailableActions)
            {
                if (action.Equals(alarmAction))
                {
                    actionFound = true;
                    break;
                }

                ++actionIndex;
            }

            // An action that the message does not offer never reaches the server; it raises
            // PalInvalidResourceException instead.
            if (actionFound)
                Call(() => soapClient.ResolveAlarm(message.Id, actionIndex));
            else
                throw new PalInvalidResourceException("invalid alarmAction specified");
        }

        /// <summary>
        /// Sets whether the PAL is operating in a terminal-based operating environment. If this is the case, it stays in
        /// operation even if access levels are lost. It blocks any attempts to switch from online setup mode into
        /// support mode.
        /// </summary>
        public bool IsTerminalOperation
        {
            // Write-only: each assignment is pushed to the server and nothing is kept locally, so
            // the value cannot be read back here.
            set
            {
                CheckConnected();

                Call(() => soapClient.SetIsTerminalOperation(value));
            }
        }

        /// <summary>
        /// Activates collision avoidance checks on the remote system.
        /// </summary>
        public void EnableCollisionAvoidance()
        {
            CheckConnected();

            // Both collision avoidance methods map onto the same service operation, passing true
            // here and false in DisableCollisionAvoidance.
            Call(() => soapClient.EnableCollisionAvoidance(true));
        }

        /// <summary>
        /// Deactivates collision avoidance checks on the remote system.
        /// </summary>
        public void DisableCollisionAvoidance()
        {
            CheckConnected();

            Call(() => soapClient.EnableCollisionAvoidance(false));
        }

        public bool IsToolEepromAccessEnabled(MachineObjectReference robotArm)
        {
            CheckConnected();

            ReferenceType robotArmReference = XmlObjectFactory.CreateMachineObjectReference(robotArm);
            return Call(() => soapClient.IsToolEepromAccessEnabled(robotArmReference));
        }

        public void EnableToolEepromAccess(MachineObjectReference robotArm)
        {
            CheckConnected();

            ReferenceType robotArmReference = XmlObjectFactory.CreateMachineObjectReference(robotArm);
            Call(() => soapClient.EnableToolEepromAccess(robotArmReference));
        }

        public void DisableToolEepromAccess(MachineObjectReference robotArm)
        {
            CheckConnected();

            ReferenceType robotArmReference = XmlObjectFactory.CreateMachineObjectReference(robotArm);
            Call(() => soapClient.DisableToolEepromAccess(robotArmReference));
        }

        public AccessLevels CheckAccessLevels()
        {
            return Call(() => DataObjectFactory.ToAccessLevels(soapClient.CheckAccessLevels()));
        }


        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe on another thread between the
        /// null check and the invocation cannot leave a null delegate. Every On helper in this
        /// class uses the same pattern.
        /// </summary>
        private void OnOperationModeChanged(StateDescriptionEventArgs args)
        {
            var eventListener = this.OperationModeChanged;
            if (eventListener != null)
            {
                eventListener(this, args);
            }
        }

        private void OnSystemAlarmsChanged()
        {
            var eventListener = this.SystemAlarmsChanged;
            if (eventListener != null)
            {
                eventListener(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Internal so that other code in the assembly can raise NotificationReceived; the
        /// NotificationReceived consumer registered in RegisterEventConsumers also calls it.
        /// </summary>
        internal void OnNotificationReceived(NotificationEventArgs args)
        {
            var eventListener = NotificationReceived;
            if (eventListener != null)
            {
                eventListener(this, args);
            }
        }

        #endregion

        #region IMachineDataService Implementierung

        public event EventHandler<MachineObjectEventArgs> MachineObjectChanged;

        public ISystemInformation GetSystemInformation()
        {
            CheckConnected();

            try
            {
                SystemInformationType xmlInformation = Call(() => soapClient.GetSystemInformation());

                // A missing or empty protocolVersion becomes 0.0.0 so that the Version constructor
                // does not throw. softwareVersion gets no such fallback and is parsed exactly as
                // received.
                return new SystemInformation
                {
                    Name = xmlInformation.name,
                    ProductId = xmlInformation.productId,
                    SerialNumber = xmlInformation.serialNumber,
                    ProtocolVersion = new Version(string.IsNullOrEmpty(xmlInformation.protocolVersion) ? "0.0.0" : xmlInformation.protocolVersion),
                    ProductVersion = xmlInformation.productVersion,
                    ChangeSet = xmlInformation.changeSet,
                    SoftwareVersion = new Version(xmlInformation.softwareVersion)
                };
            }
            catch (FaultException e)
            {
                // ThrowException gets the first chance to translate the fault. If it returns, the
                // bare throw rethrows the original FaultException with its stack trace intact. The
                // same pattern recurs throughout this class.
                ThrowException(e);
                throw;
            }
        }

        /// <summary>
        /// Retrieves all existing <see cref="MachineObject"/>s that match the specified <paramref name="name"/>.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        /// <remarks>There can be more than one machine object with the same name (e.g. after multiple calls to <see
        /// cref="CloneMachineObject"/>)! The function always returns all machine objects that match the specified name,
        /// no matter how many (which can also be zero).</remarks>
        public IEnumerable<IMachineObjectData> GetMachineObjectByName(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            CheckConnected();

            IEnumerable<IMachineObjectData> machineObjects;
            try
            {
                MachineObjectType[] xmlObjects = Call(() => soapClient.GetMachineObjectByName(name));

                List<IMachineObjectData> result = new List<IMachineObjectData>();
                // A null array from the server counts as no match and yields an empty list. Each
                // object is paired with its cached description, looked up by descriptionName.
                if (xmlObjects != null)
                {
                    foreach (MachineObjectType xmlObject in xmlObjects)
                    {
                        result.Add(DataObjectFactory.CreateMachineObject(
                                       FindMachineObjectDescription(xmlObject.descriptionName),
                                       xmlObject));
                    }
                }
                machineObjects = result;
            }
            catch (FaultException fex)
            {
                ThrowException(fex);
                throw;
            }

            return machineObjects;
        }

        /// <summary>
        /// Retrieves all existing <see cref="MachineObject"/>s that match the specified <paramref name="pathNames"/>.
        /// </summary>
        /// <param name="pathNames"></param>
        /// <returns></returns>
        /// <remarks>There can be more than one machine object with the same name (e.g. after multiple calls to <see
        /// cref="CloneMachineObject"/>)! The function always returns all machine objects that match the specified name,
        /// no matter how many (which can also be zero).</remarks>
        public IEnumerable<IMachineObjectData> GetMachineObjectByName(IEnumerable<string> pathNames)
        {
            if (pathNames == null)
                throw new ArgumentNullException("pathNames");

            CheckConnected();

            IEnumerable<IMachineObjectData> machineObjects;
            try
            {
                // Unlike the single-name overload, this sends the whole sequence as one path to
                // GetMachineObjectByNamePath. The replies are converted the same way, and a null
                // reply also yields an empty list.
                MachineObjectType[] xmlObjects = Call(() => soapClient.GetMachineObjectByNamePath(pathNames.ToArray()));

                List<IMachineObjectData> result = new List<IMachineObjectData>();
                if (xmlObjects != null)
                {
                    foreach (MachineObjectType xmlObject in xmlObjects)
                    {
                        result.Add(DataObjectFactory.CreateMachineObject(
                                       FindMachineObjectDescription(xmlObject.descriptionName),
                                       xmlObject));
                    }
                }
                machineObjects = result;
            }
            catch (FaultException fex)
            {
                ThrowException(fex);
                throw;
            }

            return machineObjects;
        }

        public IEnumerable<string> GetMachineObjectPath(MachineObjectReference reference)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            CheckConnected();

            try
            {
                ReferenceType referenceObject = XmlObjectFactory.CreateMachineObjectReference(reference);
                return Call(() => soapClient.GetMachineObjectPath(referenceObject));
            }
            catch (FaultException e)
            {
                ThrowException(e);
                throw;
            }
        }

        /// <summary>
        /// Retrieves the contents of a <see cref="MachineObject"/>.
        /// </summary>
        /// <param name="objectReference">A reference to the <see cref="MachineObject"/>.</param>
        /// <param name="refetchDescription">Specifies whether an up-to-date description shall be fetched from the
        /// server.</param>
        /// <returns></returns>
        /// <remarks>A <see cref="MachineObject"/> must exist to be fetched with this method. <para>A
        /// <see cref="MachineObject"/> may have more than one <see cref="Parameter"/> with the same name but different
        /// <see cref="ModificationSlot"/>s.</para></remarks>
        public IMachineObjectData GetMachineObject(MachineObjectReference objectReference, ParameterFragment parameterFragment, bool refetchDescription)
        {
            if (objectReference == null)
                throw new ArgumentNullException("objectReference");
            // Description and capability references can match many objects, so they are rejected
            // with PalAmbiguousResourceException before any server call.
            if (objectReference.IsDescriptionReference || objectReference.IsCapabilityReference)
                throw new PalAmbiguousResourceException("The specified MachineObjectReference does not reference a single MachineObject");

            CheckConnected();

            ReferenceType referenceObject = XmlObjectFactory.CreateMachineObjectReference(objectReference);
            // With refetchDescription set, the object's description is first reloaded from the
            // server into dataStore, so the conversion below uses the current description instead
            // of the cached one.
            if (refetchDescription)
            {
                UpdateMachineObjectDescription(referenceObject);
            }

            // Store a (immutable) reference to the current object
            MachineObjectType xmlObject =
                Call(() => soapClient.GetMachineObject(referenceObject, XmlObjectFactory.ToParameterFragment(parameterFragment)));

            // A null reply is returned as null rather than raising an exception.
            return xmlObject == null
                       ? null
                       : DataObjectFactory.CreateMachineObject(FindMachineObjectDescription(xmlObject.descriptionName), xmlObject);
        }

        /// <summary>
        /// Retrieves the contents of a <see cref="MachineObject"/>.
        /// </summary>
        /// <param name="objectReference">A reference to the <see cref="MachineObject"/>.</param>
        /// <returns></returns>
        /// <remarks>A <see cref="MachineObject"/> must exist to be fetched with this method. <para>A
        /// <see cref="MachineObject"/> may have more than one <see cref="Parameter"/> with the same name but different
        /// <see cref="ModificationSlot"/>s.</para></remarks>
        public IMachineObjectData GetMachineObject(MachineObjectReference objectReference, ParameterFragment parameterFragment)
        {
            return GetMachineObject(objectReference, parameterFragment, false);
        }

        public IMachineObjectData GetMachineObject(MachineObjectReference objectReference)
        {
            CheckConnected();
            // Overload chain: this form checks the connection and asks for ParameterFragment.All.
            // The two-argument form passes refetchDescription as false to the full form, which
            // checks the connection again.
            return GetMachineObject(objectReference, ParameterFragment.All);
        }

        public bool HasMachineObject(MachineObjectReference objectReference)
        {
            CheckConnected();

            return Call(() => soapClient.HasMachineObjects(XmlObjectFactory.CreateMachineObjectReference(objectReference)));
        }

        public IMachineObjectData CreateMachineObject(MachineObjectReference reference)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            CheckConnected();

            ReferenceType newObjectReference = XmlObjectFactory.CreateMachineObjectReference(reference);
            MachineObjectType xmlObject = Call(() => soapClient.CreateMachineObject(newObjectReference));
            // The server returns the created object, and its descriptionName selects the cached
            // description that wraps it.
            return DataObjectFactory.CreateMachineObject(FindMachineObjectDescription(xmlObject.descriptionName), xmlObject);
        }

        public IMachineObjectData CreateMachineObject(MachineObjectReference child, MachineObjectReference parent)
        {
            if (child == null)
                throw new ArgumentNullException("child");
            if (parent == null)
                throw new ArgumentNullException("parent");

            CheckConnected();

            ReferenceType parentReferenceObject = XmlObjectFactory.CreateMachineObjectReference(parent);
            ReferenceType newObjectReference = XmlObjectFactory.CreateMachineObjectReference(child);
            // The child reference goes first and the parent second, matching the parameter order
            // of CreateMachineObjectChild.
            MachineObjectType xmlObject = Call(() => soapClient.CreateMachineObjectChild(newObjectReference, parentReferenceObject));
            return DataObjectFactory.CreateMachineObject(FindMachineObjectDescription(xmlObject.descriptionName), xmlObject);
        }

        public IMachineObjectData CopyMachineObject(MachineObjectReference machineObjectSource,
                                                    MachineObjectReference machineObjectTarget)
        {
            if (machineObjectSource == null)
                throw new ArgumentNullException("machineObjectSource");
            if (machineObjectTarget == null)
                throw new ArgumentNullException("machineObjectTarget");

            CheckConnected();

            ReferenceType referenceObject = XmlObjectFactory.CreateMachineObjectReference(machineObjectSource);
            // Only the target's ObjectName is sent. Its description name and object id do not
            // reach the server.
            MachineObjectType xmlObject = Call(() => soapClient.CopyMachineObject(referenceObject, machineObjectTarget.ObjectName));

            return DataObjectFactory.CreateMachineObject(FindMachineObjectDescription(xmlObject.descriptionName), xmlObject);
        }

        public MachineObjectReference CreateVial(MachineObjectReference target, int index, uint sampleScopeId)
        {
            if (target == null)
                throw new ArgumentNullException("target");

            CheckConnected();

            ReferenceType xmlVial = Call(() => soapClient.CreateVial(XmlObjectFactory.CreateMachineObjectReference(target), index, sampleScopeId));

            // A null reference from the server is reported as PalOperationFailedException instead
            // of being returned.
            if (xmlVial == null)
            {
                throw new PalOperationFailedException("Internal error");
            }

            return DataObjectFactory.CreateMachineObjectReference(xmlVial);
        }

        public void DeleteMachineObject(MachineObjectReference reference)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            CheckConnected();

            Call(() => soapClient.DeleteMachineObject(XmlObjectFactory.CreateMachineObjectReference(reference)));
        }

        public IEnumerable<IMachineObjectData> GetMachineObjects()
        {
            CheckConnected();

            return GetMachineObjects(ParameterFragment.All);
        }

        public IEnumerable<InaccessibleSpaceData> GetObstacles()
        {
            CheckConnected();

            List<InaccessibleSpaceData> inaccessibleAreas = new List<InaccessibleSpaceData>();

            InaccessibleSpaceType[] xmlAreas =
                Call<InaccessibleSpaceType[]>(() => soapClient.GetObstacles());

            foreach (InaccessibleSpaceType xmlArea in xmlAreas)
            {
                inaccessibleAreas.Add(DataObjectFactory.CreateInaccessibleSpace(xmlArea));
            }

            return inaccessibleAreas;
        }

        /// <summary>
        /// Sets all <see cref="ModificationSlot.EditorLevel"/> parameters of the specified
        /// <see cref="MachineObject"/> to their default values.
        /// </summary>
        /// <param name="machineObjectReference"></param>
        /// <remarks>In addition, this function sets all <see cref="ModificationSlot.EditorLevel"/>
        /// <see cref="TransformationMatrixParameter"/> of the specified <see cref="MachineObject"/>'s child objects to
        /// the identity matrix.</remarks>
        public void ResetMachineObjectParameters(MachineObjectReference machineObjectReference)
        {
            if (machineObjectReference == null)
                throw new ArgumentNullException("machineObjectReference");

            CheckConnected();

            Call(() =>
                     soapClient.ResetAllMachineObjectParameters(
                         XmlObjectFactory.CreateMachineObjectReference(machineObjectReference)));
        }

        public void ResetMachineObjectParameters(MachineObjectReference machineObjectReference,
                                                 IEnumerable<IParameterDescription> parameters)
        {
            if (machineObjectReference == null)
                throw new ArgumentNullException("machineObjectReference");

            CheckConnected();

            // Only the parameter names are sent to the server. A null parameters sequence makes
            // Select throw ArgumentNullException before any call.
            List<string> parameterNames = parameters
                .Select(parameter => parameter.Name)
                .ToList();

            Call(() =>
                     soapClient.ResetMachineObjectParameters(
                         XmlObjectFactory.CreateMachineObjectReference(machineObjectReference), parameterNames.ToArray
                             ()));
        }

        /// <summary>
        /// Reads the templates of a physical device and creates <see cref="MachineObject"/>s from it.
        /// </summary>
        /// <param name="pathToTemplateDirectory">Path of the directory containing the template files.</param>
        /// <returns>The parent <see cref="MachineObject"/>.</returns>
        /// <remarks>This operation creates a <see cref="MachineObject"/> describing the physical device itself and all
        /// <see cref="MachineObject"/>s that are contained in the device topology.</remarks>
        public IEnumerable<IMachineObjectData> ImportTemplates(string pathToTemplateDirectory)
        {
            if (pathToTemplateDirectory == null)
                throw new ArgumentNullException("pathToTemplateDirectory");

            CheckConnected();

            IEnumerable<IMachineObjectData> machineObject;
            try
            {
                MachineObjectType[] xmlMachineObjects =
                    Call(() => soapClient.ImportTemplates(pathToTemplateDirectory));

                List<IMachineObjectData> result = new List<IMachineObjectData>();
                // As in GetMachineObjectByName, a null reply yields an empty list, and each object
                // is wrapped with its cached description.
                if (xmlMachineObjects != null)
                {
                    foreach (MachineObjectType xmlObject in xmlMachineObjects)
                    {
                        result.Add(DataObjectFactory.CreateMachineObject(
                                       FindMachineObjectDescription(xmlObject.descriptionName),
                                       xmlObject));
                    }
                }
                machineObject = result;
            }
            catch (FaultException fex)
            {
                ThrowException(fex);
                throw;
            }

            return machineObject;
        }

        /// <summary>
        /// Scans the file system for templates not yet registered and registers them in the <see
        /// cref="MachineConfiguration"/>.
        /// </summary>
        /// <param name="machineObjects"></param>
        public void RegisterTemplates(List<MachineObjectReference> machineObjects)
        {
            if (machineObjects == null)
                throw new ArgumentNullException("machineObjects");

            CheckConnected();

            try
            {
                // The list is copied into an array of the same length, in list order, and an empty
                // list sends an empty array. ExportTemplates and the three device configuration
                // methods below build their arrays the same way.
                ReferenceType[] referenceObjects = new ReferenceType[machineObjects.Count];
                int i = 0;
                foreach (MachineObjectReference machineObjectReference in machineObjects)
                {
                    referenceObjects[i++] = XmlObjectFactory.CreateMachineObjectReference(machineObjectReference);
                }
                Call(() => soapClient.RegisterTemplates(referenceObjects));
            }
            catch (FaultException fex)
            {
                ThrowException(fex);
                throw;
            }
        }

        /// <summary>
        /// Adds the <see cref="MachineObject"/> to the <see cref="MachineConfiguration"/>, saves it temporarily and
        /// creates Templates for all objects contained in it.
        /// </summary>
        /// <param name="machineObjects"></param>
        /// <remarks>If anything goes wrong, there is no guarantees about the final state of the <see
        /// cref="MachineConfiguration"/>, although it should not be corrupted.</remarks>
        public void ExportTemplates(List<MachineObjectReference> machineObjects)
        {
            if (machineObjects == null)
                throw new ArgumentNullException("machineObjects");

            CheckConnected();

            try
            {
                ReferenceType[] referenceObjects = new ReferenceType[machineObjects.Count];
                int i = 0;
                foreach (MachineObjectReference machineObjectReference in machineObjects)
                {
                    referenceObjects[i++] = XmlObjectFactory.CreateMachineObjectReference(machineObjectReference);
                }
                Call(() => soapClient.ExportTemplates(referenceObjects));
            }
            catch (FaultException fex)
            {
                ThrowException(fex);
                throw;
            }
        }

        /// <summary>
        /// Make the given configuration active.
        /// </summary>
        /// <param name="machineObjects"></param>
        public void ImportDeviceConfig(List<MachineObjectReference> machineObjects)
        {
            if (machineObjects == null)
                throw new ArgumentNullException("machineObjects");

            CheckConnected();

            try
            {
                ReferenceType[] referenceObjects = new ReferenceType[machineObjects.Count];
                int i = 0;
                foreach (MachineObjectReference machineObjectReference in machineObjects)
                {
                    referenceObjects[i++] = XmlObjectFactory.CreateMachineObjectReference(machineObjectReference);
                }
                Call(() => soapClient.ImportDeviceConfig(referenceObjects));
            }
            catch (FaultException fex)
            {
                ThrowException(fex);
                throw;
            }
        }

        /// <summary>
        /// Compile and export the given configuration for treansfer to the PAL.
        /// </summary>
        /// <param name="machineObjects"></param>
        public void ExportDeviceConfig(List<MachineObjectReference> machineObjects)
        {
            if (machineObjects == null)
                throw new ArgumentNullException("machineObjects");

            CheckConnected();

            try
            {
                ReferenceType[] referenceObjects = new ReferenceType[machineObjects.Count];
                int i = 0;
                foreach (MachineObjectReference machineObjectReference in machineObjects)
                {
                    referenceObjects[i++] = XmlObjectFactory.CreateMachineObjectReference(machineObjectReference);
                }
                Call(() => soapClient.ExportDeviceConfig(referenceObjects));
            }
            catch (FaultException fex)
            {
                ThrowException(fex);
                throw;
            }
        }

        /// <summary>
        /// Persists DeviceTemplates based on given TemplateReferences to File.
        /// </summary>
        /// <param name="machineObjects"></param>
        public void PersistDeviceConfig(List<MachineObjectReference> machineObjects)
        {
            if (machineObjects == null)
                throw new ArgumentNullException("machineObjects");

            CheckConnected();

            try
            {
                ReferenceType[] referenceObjects = new ReferenceType[machineObjects.Count];
                int i = 0;
                foreach (MachineObjectReference machineObjectReference in machineObjects)
                {
                    referenceObjects[i++] = XmlObjectFactory.CreateMachineObjectReference(machineObjectReference);
                }
                Call(() => soapClient.PersistDeviceConfig(referenceObjects));
            }
            catch (FaultException fex)
            {
                ThrowException(fex);
                throw;
            }
        }

        /// <summary>
        /// Gets the meta information version of <see cref="ActivityDescription"/> structures.
        /// This may change with any new driver version.
        /// </summary>
        /// <returns>The driver version currently active.</returns>
        public Version GetActivityDataVersion()
        {
            // Asks the server every time instead of reading activitiesVersion, so the result is
            // current even when the cache was loaded from storage. The string must parse as a
            // Version, such as 1.4.2, or the Version constructor throws.
            CheckConnected();

            DataVersionType dataVersion = Call(() => soapClient.GetDataVersion());
            return new Version(dataVersion.activities);
        }

        /// <summary>
        /// Gets the meta information version of object descriptions <see cref="IMachineObjectDescriptionData"/>
        /// structures. This may change with any new driver version.
        /// </summary>
        /// <returns>The driver version currently active.</returns>
        public Version GetMachineObjectDataVersion()
        {
            CheckConnected();

            DataVersionType dataVersion = Call(() => soapClient.GetDataVersion());
            return new Version(dataVersion.machineObjects);
        }

        public void SetSignal(MachineObjectReference inputSignal, bool signalOn)
        {
            if (inputSignal == null)
                throw new ArgumentNullException("inputSignal");

            CheckConnected();

            Call(() => soapClient.SetSignal(XmlObjectFactory.CreateMachineObjectReference(inputSignal), signalOn));
        }

        public void ResetTeachPoints()
        {
            Call(() => soapClient.ResetTeachPoints());
        }

        public void ResetTeachingAndCalibration(string robotArmModuleIdentification)
        {
            Call(() => soapClient.ResetTeachingAndCalibration(robotArmModuleIdentification));
        }

        /// <summary>
        /// Sets a new location of a stack drawer's level separator.
        /// </summary>
        public void SetStackDrawerMagnetPlateLocation(MachineObjectReference stackDrawer,
                                                       StackDrawerMagnetPlateLocation location)
        {
            // Casts between the local enum and the webservice enum by numeric value, so both enums
            // must keep identical underlying values for each location.
            PalPlusWebservice.StackDrawerMagnetPlateLocation xmlLocation = (PalPlusWebservice.StackDrawerMagnetPlateLocation)location;
            ReferenceType xmlStackDrawer = XmlObjectFactory.CreateMachineObjectReference(stackDrawer);

            Call(() => soapClient.SetStackDrawerMagnetPlateLocation(xmlStackDrawer, xmlLocation));
        }

        /// <summary>
        /// Gets the <see cref="MachineObject"/>s (including all <see cref="Parameter"/>s) that are associated with
        /// existing <see cref="PalObjectDescription"/>s.
        /// </summary>
        /// <returns>An collection of all matching <see cref="MachineObject"/>s. If no <see cref="MachineObject"/>
        /// matches, an empty collection is returned.</returns>
        public IEnumerable<IMachineObjectData> GetMachineObjects(ParameterFragment parameterFragment)
        {
            CheckConnected();

            List<IMachineObjectData> machineObjects = new List<IMachineObjectData>();
            // This overload passes the cached description on without checking it. The overload
            // with a recurse flag instead skips objects whose description is missing.
            foreach (MachineObjectType xmlObject in Call(() => soapClient.GetMachineObjects(XmlObjectFactory.ToParameterFragment(parameterFragment))))
            {
                machineObjects.Add(
                    DataObjectFactory.CreateMachineObject(FindMachineObjectDescription(xmlObject.descriptionName), xmlObject));
            }

            return machineObjects;
        }

        /// <summary>
        /// Retrieves all machine objects available of the connected PAL System.
        /// </summary>
        /// <param name="parameterFragment">A flags enum that configures which additional data shall be fetched in
        /// advance.</param>
        /// <param name="recurse">Specifies the depth of the returned tree.</param>
        /// <returns>All fetched objects valid in the current EntityCategory context.</returns>
        public IEnumerable<IMachineObjectData> GetMachineObjects(ParameterFragment parameterFragment, bool recurse)
        {
            CheckConnected();

            List<IMachineObjectData> machineObjects = new List<IMachineObjectData>();

            // recurse chooses between GetMachineObjectsRecursive and GetMachineObjects. Both
            // branches drop, and log as an error, any object whose description is not in
            // dataStore, so the result can be shorter than the server's reply.
            if (recurse)
            {
                foreach (MachineObjectType xmlObject in
                    Call(() => soapClient.GetMachineObjectsRecursive(XmlObjectFactory.ToParameterFragment(parameterFragment))))
                {
                    var descriptionData = FindMachineObjectDescription(xmlObject.descriptionName);
                    if (descriptionData == null)
                    {
                        logger.Error("Cannot find {0} Description. ", xmlObject.descriptionName);
                        continue;
                    }

                    machineObjects.Add(DataObjectFactory.CreateMachineObject(descriptionData, xmlObject));
                }
            }
            else
            {
                foreach (MachineObjectType xmlObject in
                    Call(() => soapClient.GetMachineObjects(XmlObjectFactory.ToParameterFragment(parameterFragment))))
                {
                    var descriptionData = FindMachineObjectDescription(xmlObject.descriptionName);
                    if (descriptionData == null)
                    {
                        logger.Error("Cannot find {0} Description. ", xmlObject.descriptionName);
                        continue;
                    }

                    machineObjects.Add(
                        DataObjectFactory.CreateMachineObject(descriptionData, xmlObject));
                }
            }

            return machineObjects;
        }

        public IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference descriptionReference)
        {
            CheckConnected();

            return GetMachineObjects(descriptionReference, ParameterFragment.All);
        }

        public IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference descriptionReference,
                                                                 ParameterFragment parameterFragment)
        {
            return GetMachineObjects(descriptionReference, parameterFragment, false);
        }

        /// <summary>
        /// Retrieves all machine objects available of the connected PAL System.
        /// </summary>
        /// <param name="descriptionReference">Address of the <see cref="MachineObjectDescription"/> that shall be
        /// queried for <see cref="MachineObject"/> instances.</param>
        /// <param name="parameterFragment">A flags enum that configures which additional data shall be fetched in
        /// advance.</param>
        /// <param name="recurse">Specifies the depth of the returned tree.</param>
        /// <returns>All fetched objects valid in the current EntityCategory context.</returns>
        public IEnumerable<IMachineObjectData> GetMachineObjects(
            MachineObjectReference descriptionReference,
            ParameterFragment parameterFragment,
            bool recurse)
        {
            CheckConnected();

            // The null check comes after CheckConnected, so on a disconnected instance the
            // connection problem is reported first.
            if (descriptionReference == null)
                throw new ArgumentNullException("descriptionReference");

            List<IMachineObjectData> machineObjects = new List<IMachineObjectData>();

            MachineObjectType[] xmlObjects =
                Call(() => soapClient.GetMachineObjectsOfType(XmlObjectFactory.CreateMachineObjectReference(descriptionReference),
                                                              XmlObjectFactory.ToParameterFragment(parameterFragment),
                                                              recurse));

            // Filtering by type and the recursion are done by the server. Objects whose
            // description is unknown are skipped here without logging.
            foreach (MachineObjectType xmlObject in xmlObjects)
            {
                IMachineObjectDescriptionData descriptionData = FindMachineObjectDescription(xmlObject.descriptionName);
                if (descriptionData != null)
                {
                    machineObjects.Add(DataObjectFactory.CreateMachineObject(descriptionData, xmlObject));
                }
            }

            return machineObjects;
        }

        public ITree<MachineObjectReference> GetMachineObjectTree(MachineObjectReference machineObject)
        {
            // A null machineObject is sent as a null reference. SingleOrDefault returns null for
            // an empty reply but throws InvalidOperationException if more than one tree comes
            // back, so use GetMachineObjectTrees when several roots are possible.
            MachineObjectTreeType[] xmlResult = Call(() => soapClient.GetMachineObjectTree(machineObject == null ? null : XmlObjectFactory.CreateMachineObjectReference(machineObject)));
            MachineObjectTreeType xmlObject = xmlResult.SingleOrDefault();
            if (xmlObject == null)
            {
                return null;
            }

            return DataObjectFactory.CreateMachineObjectTree(xmlObject);
        }

        public IEnumerable<ITree<MachineObjectReference>> GetMachineObjectTrees()
        {
            // Passing null asks for every root tree, and each tree is converted as a whole.
            MachineObjectTreeType[] xmlObjects = Call(() => soapClient.GetMachineObjectTree(null));

            List<ITree<MachineObjectReference>> roots = new List<ITree<MachineObjectReference>>();
            foreach (var xmlObject in xmlObjects)
            {
                roots.Add(DataObjectFactory.CreateMachineObjectTree(xmlObject));
            }

            return roots;
        }

        /// <summary>
        /// Served from dataStore only, so the descriptions are as current as the last UpdateCache
        /// or fetch.
        /// </summary>
        public IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptions()
        {
            CheckConnected();

            return dataStore.GetMachineObjectDescriptions();
        }

        public IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptionsByCapability(string capability)
        {
            if (capability == null)
                throw new ArgumentNullException("capability");

            CheckConnected();

            try
            {
                var result = new List<IMachineObjectDescriptionData>();
                // Filters the cached descriptions locally with HasCapability and makes no server
                // call. The FaultException branch applies only if the cache or HasCapability
                // raises one.
                foreach (var description in dataStore.GetMachineObjectDescriptions())
                {
                    if (!description.HasCapability(capability))
                        continue;

                    result.Add(description);
                }
                return result;
            }
            catch (FaultException fex)
            {
                ThrowException(fex);
                throw;
            }
        }

        public IEnumerable<IMachineObjectDescriptionData> GetSupportedMachineObjectChildren(MachineObjectReference reference)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            CheckConnected();

            // The reference is built by hand with only descriptionName and name, so no objectId is
            // sent. Each returned type is resolved through dataStore by its descriptionName.
            var requestReference = new ReferenceType();
            requestReference.descriptionName = reference.DescriptionName;
            requestReference.name = reference.ObjectName;

            var result = new List<IMachineObjectDescriptionData>();
            foreach (var type in Call(() => soapClient.GetSupportedMachineObjectChildren(requestReference)))
            {
                result.Add(dataStore.GetMachineObjectDescription(type.descriptionName));
            }
            return result;
        }

        public IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName)
        {
            // Null or empty names are rejected before the connection check.
            if (string.IsNullOrEmpty(descriptionName))
                throw new ArgumentException("invalid descriptionName specified");

            CheckConnected();

            return dataStore.GetMachineObjectDescription(descriptionName);
        }

        public IEnumerable<ICapabilityDescriptionData> GetCapabilityDescriptions()
        {
            CheckConnected();
            return dataStore.GetCapabilityDescriptions();
        }

        public ICapabilityDescriptionData GetCapabilityDescription(string capabilityName)
        {
            if (string.IsNullOrEmpty(capabilityName))
                throw new ArgumentException("invalid capabilityName specified");

            CheckConnected();

            return dataStore.GetCapabilityDescription(capabilityName);
        }

        /// <summary>
        /// Retrieves the activity descriptions of all available activities.
        /// </summary>
        /// <returns>The descriptions of all available activities.</returns>
        /// <remarks>This method retrieves the descriptions of all activities that
        /// are available with a staged AutomationModule and that are available for clients to execute.
        /// It will not return descriptions of activities that are not available because required resources
        /// are not present or in incompatible versions. It will also not return any description of activies
        /// that are only "internal" to some composite activity.</remarks>
        public IEnumerable<IActivityDescriptionData> GetActivityDescriptions()
        {
            CheckConnected();

            // Asks the cache with includeUnavailable set to false, so unavailable activities are
            // left out. The overload below lets the caller include them.
            return dataStore.GetActivityDescriptions(false);
        }

        public IEnumerable<IActivityDescriptionData> GetActivityDescriptions(bool includeUnavailable)
        {
            CheckConnected();

            return dataStore.GetActivityDescriptions(includeUnavailable);
        }

        /// <summary>
        /// Retrieves an <see cref="ActivityDescription"/> of the specified
        /// <paramref name="activityName"/>.
        /// </summary>
        /// <param name="activityName">The name of the description to retrieve.</param>
        /// <returns>An <see cref="ActivityDescription"/> of the specified activity.</returns>
        /// <remarks>
        /// Use this function to retrieve a single <see cref="ActivityDescription"/> by its name. This operation fails
        /// during the <see cref="OperationModeEditing"/> and <see cref="OperationModeInitializing"/> state as activity
        /// descriptions are not available in these states.
        /// </remarks>
        public IActivityDescriptionData GetActivityDescription(string activityName)
        {
            if (string.IsNullOrEmpty(activityName))
                throw new ArgumentException("invalid ActivityName specified");

            CheckConnected();

            return dataStore.GetActivityDescription(activityName, false);
        }

        public IActivityDescriptionData GetActivityDescription(string activityName, bool includeUnavailable)
        {
            if (String.IsNullOrEmpty(activityName))
                throw new ArgumentException("invalid ActivityName specified");

            CheckConnected();

            return dataStore.GetActivityDescription(activityName, includeUnavailable);
        }

        /// <summary>
        /// Skips CheckConnected, so a disconnected instance answers from whatever the cache
        /// currently holds.
        /// </summary>
        public bool CheckActivityAvailability(string activityName)
        {
            // is not supported natively on the remote service, but it is easy to simulate
            return dataStore.GetActivityDescription(activityName, false) != null;
        }

        /// <summary>
        /// Only the description name is sent, so all objects of one description get the same list.
        /// The replies are converted directly rather than taken from dataStore.
        /// </summary>
        public IEnumerable<IActivityDescriptionData> GetUtilityActivities(MachineObjectReference machineObjectReference)
        {
            if (machineObjectReference == null)
                throw new ArgumentNullException("machineObjectReference");

            CheckConnected();

            var result = new List<IActivityDescriptionData>();
            foreach (var activity in
                Call(() => soapClient.GetUtilityActivities(machineObjectReference.DescriptionName)))
            {
                result.Add(DataObjectFactory.CreateActivityDescription(activity));
            }
            return result;
        }

        /// <summary>
        /// Retrieves all machine objects available of the connected PAL System.
        /// </summary>
        /// <returns>A collection of references to all objects available.</returns>
        public IEnumerable<MachineObjectReference> GetMachineObjectsReferences(MachineObjectReference option)
        {
            if (option == null)
                throw new ArgumentNullException("option");

            CheckConnected();

            var result = new List<MachineObjectReference>();
            foreach (ReferenceType xmlReference in
                Call(() => soapClient.GetMachineObjectsReferences(XmlObjectFactory.CreateMachineObjectReference(option))))
            {
                result.Add(DataObjectFactory.CreateMachineObjectReference(xmlReference));
            }
            return result;
        }


        /// <summary>
        /// Only the parameter's Name is sent, together with the object reference. Matching
        /// references come back in reply order.
        /// </summary>
        public IEnumerable<MachineObjectReference> GetMatchingObjects(MachineObjectReference machineObjectReference,
                                                                      ParameterDescription<MachineObjectReference>
                                                                          parameter)
        {
            if (machineObjectReference == null)
                throw new ArgumentNullException("machineObjectReference");
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            CheckConnected();

            var result = new List<MachineObjectReference>();
            ReferenceType referenceData = XmlObjectFactory.CreateMachineObjectReference(machineObjectReference);
            foreach (ReferenceType xmlReference in
                Call(() => soapClient.GetMatchingMachineObjects(referenceData, parameter.Name)))
            {
                result.Add(DataObjectFactory.CreateMachineObjectReference(xmlReference));
            }
            return result;
        }

        public string GenerateObjectName(MachineObjectReference descriptionReference)
        {
            if (descriptionReference == null)
                throw new ArgumentNullException("descriptionReference");

            CheckConnected();

            // Only description references are accepted. An object reference raises
            // PalInvalidResourceException, which carries its description name.
            if (!descriptionReference.IsDescriptionReference)
                throw new PalInvalidResourceException(descriptionReference.DescriptionName);

            return Call(() => soapClient.GenerateObjectName(descriptionReference.DescriptionName));
        }

        public void SaveMachineObject(IMachineObjectData machineObjectData)
        {
            if (machineObjectData == null)
                throw new ArgumentNullException("machineObjectData");

            CheckConnected();

            // The whole object is converted by XmlObjectFactory before Call, so a conversion error
            // is raised outside Call.
            var xmlData = XmlObjectFactory.CreateMachineObject(machineObjectData);
            Call(() => soapClient.SaveMachineObject(xmlData));
        }

        public void Teach(RobotResources robotResource, MachineObjectReference machineObjectReference,
                          IEnumerable<Vector> teachPoints)
        {
            // Accepts exactly LeftHead or exactly RightHead. A single value cannot equal both, so
            // the exclusive or is false only when the value equals neither. None, or any other
            // value such as a combination of both heads, throws ArgumentException.
            if (!((robotResource == RobotResources.LeftHead) ^ (robotResource == RobotResources.RightHead)))
                throw new ArgumentException("robotResource");
            if (machineObjectReference == null)
                throw new ArgumentNullException("machineObjectReference");
            if (teachPoints == null)
                throw new ArgumentNullException("teachPoints");

            CheckConnected();

            var xmlRobotResources = XmlObjectFactory.ToRobotResources(robotResource);
            var xmlMachineObjectReference = XmlObjectFactory.CreateMachineObjectReference(machineObjectReference);
            var xmlTeachPoints = XmlObjectFactory.CreateTeachPoints(teachPoints);

            Call(() => soapClient.Teach(xmlRobotResources, xmlMachineObjectReference, xmlTeachPoints));
        }

        #endregion

        #region IMachineControlService Implementierung

        public IEnumerable<ISystemMessage> GetSystemMessages()
        {
            CheckConnected();

            var messages = new List<ISystemMessage>();
            foreach (var xmlMessage in Call(() => soapClient.GetSystemMessages()))
            {
                messages.Add(DataObjectFactory.CreateSystemMessage(xmlMessage));
            }

            return messages;
        }

        public void PersistMachineConfiguration()
        {
            CheckConnected();

            Call(() => soapClient.PersistMachineConfiguration());
        }

        #endregion

        #region IMachineMaintenanceService Implementierung

        public void MoveToPosition(Guid clientId, MachineObjectReference reference, RobotAxis robotAxis,
                                   RobotPart robotPart, Quantity position, bool waitForTermination)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            CheckConnected();
            PalPlusWebservice.RobotAxis robotAxisArgument;
            // Axis and part are mapped by name onto the webservice enums. Any value outside the
            // listed cases throws ArgumentException before the server is called.
            // GetWebserviceRobotAxis holds the same axis mapping.
            switch (robotAxis)
            {
                case RobotAxis.X:
                    robotAxisArgument = PalPlusWebservice.RobotAxis.X;
                    break;
                case RobotAxis.Y:
                    robotAxisArgument = PalPlusWebservice.RobotAxis.Y;
                    break;
                case RobotAxis.Z:
                    robotAxisArgument = PalPlusWebservice.RobotAxis.Z;
                    break;
                case RobotAxis.V:
                    robotAxisArgument = PalPlusWebservice.RobotAxis.V;
                    break;
                case RobotAxis.W:
                    robotAxisArgument = PalPlusWebservice.RobotAxis.W;
                    break;
                default:
                    throw new ArgumentException("invalid robotAxis specified");
            }
            PalPlusWebservice.RobotPart robotPartArgument;
            switch (robotPart)
            {
                case RobotPart.None:
                    robotPartArgument = PalPlusWebservice.RobotPart.None;
                    break;
                case RobotPart.Tool:
                    robotPartArgument = PalPlusWebservice.RobotPart.Tool;
                    break;
                case RobotPart.Head:
                    robotPartArgument = PalPlusWebservice.RobotPart.Head;
                    break;
                default:
                    throw new ArgumentException("invalid robotPart specified");
            }
            // The position is sent as its SI value, and waitForTermination is forwarded unchanged.
            Call(() =>
                 soapClient.MoveToPosition(clientId, XmlObjectFactory.CreateMachineObjectReference(reference),
                                           robotAxisArgument, robotPartArgument,
                                           position.ValueSI, waitForTermination));
        }

        /// <summary>
        /// Moves the specified <paramref name="robotPart"/> of the specified
        /// <paramref name="reference"/> simultaneoulsy to two positions at the
        /// <paramref name="firstAxis"/> and <paramref name="secondAxis"/> until the
        /// position has been reached.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="reference"></param>
        /// <param name="firstAxis">The axis at which the first position shall be reached. This axis must be configured as part of the <paramref name="reference"/>.</param>
        /// <param name="secondAxis">The axis at which the second position shall be reached. This axis must be configured as part of the <paramref name="reference"/>.</param>
        /// <param name="robotPart"></param>
        /// <param name="position">The 3-element vector that contains the two positions (for <paramref name="firstAxis"/> and <paramref name="secondAxis"/>). The unit of the position must be the units of the two axes.</param>
        public void MoveToPositionSynchronized(Guid clientId, MachineObjectReference reference, RobotAxis firstAxis,
                                   RobotAxis secondAxis, RobotPart robotPart, Quantity position)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            CheckConnected();
            // Both axes go through GetWebserviceRobotAxis, so an invalid first axis fails before
            // the second axis is checked.
            PalPlusWebservice.RobotAxis firstAxisArgument = this.GetWebserviceRobotAxis(firstAxis);
            PalPlusWebservice.RobotAxis secondAxisArgument = this.GetWebserviceRobotAxis(secondAxis);

            PalPlusWebservice.RobotPart robotPartArgument;
            switch (robotPart)
            {
                case RobotPart.None:
                    robotPartArgument = PalPlusWebservice.RobotPart.None;
                    break;
                case RobotPart.Tool:
                    robotPartArgument = PalPlusWebservice.RobotPart.Tool;
                    break;
                case RobotPart.Head:
                    robotPartArgument = PalPlusWebservice.RobotPart.Head;
                    break;
                default:
                    throw new ArgumentException("invalid robotPart specified");
            }
            
            Call(() =>
                 soapClient.MoveToPositionSynchronized(clientId, XmlObjectFactory.CreateMachineObjectReference(reference),
                                                            firstAxisArgument, secondAxisArgument, robotPartArgument,
                                                            position.ValueSI));
        }

        /// <summary>
        /// Gets the webservice robot axis enum corresponding to the <paramref name="robotAxis"/> (business API enum).
        /// </summary>
        /// <param name="robotAxis">The robot axis to convert to a webservice robot axis.</param>
        /// <returns>The webservice robot axis corresponding to the specified <paramref name="robotAxis"/>.</returns>
        /// <exception cref="ArgumentException">No corresponding webservice robot axis exists for the specified <paramref name="robotAxis"/>.</exception>
        private PalPlusWebservice.RobotAxis GetWebserviceRobotAxis(RobotAxis robotAxis)
        {
            // Shared axis mapping: X, Y, Z, V and W map to the webservice values of the same name,
            // and any other value throws.
            switch (robotAxis)
            {
                case RobotAxis.X:
                    return PalPlusWebservice.RobotAxis.X;
                case RobotAxis.Y:
                    return PalPlusWebservice.RobotAxis.Y;
                case RobotAxis.Z:
                    return PalPlusWebservice.RobotAxis.Z;
                case RobotAxis.V:
                    return PalPlusWebservice.RobotAxis.V;
                case RobotAxis.W:
                    return PalPlusWebservice.RobotAxis.W;
                default:
                    throw new ArgumentException("invalid robotAxis specified");
            }
        }

        public Quantity GetPosition(MachineObjectReference reference, RobotAxis robotAxis, RobotPart robotPart)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            CheckConnected();

            // Description references are rejected because a position can only be read from a
            // concrete object.
            if (reference.IsDescriptionReference)
            {
                throw new PalInvalidResourceException(
                    "specified reference is not a reference to a MachineObject but to a MachineObjectDescription");
            }

            // The reference is built by hand here, including objectId as the string from
            // ObjectId.ToString(), instead of through XmlObjectFactory.
            ReferenceType referenceObject = new ReferenceType();
            referenceObject.name = reference.ObjectName;
            referenceObject.descriptionName = reference.DescriptionName;
            referenceObject.objectId = reference.ObjectId.ToString();
            PalPlusWebservice.RobotAxis robotAxisArgument;
            switch (robotAxis)
            {
                case RobotAxis.X:
                    robotAxisArgument = PalPlusWebservice.RobotAxis.X;
                    break;
                case RobotAxis.Y:
                    robotAxisArgument = PalPlusWebservice.RobotAxis.Y;
                    break;
                case RobotAxis.Z:
                    robotAxisArgument = PalPlusWebservice.RobotAxis.Z;
                    break;
                case RobotAxis.V:
                    robotAxisArgument = PalPlusWebservice.RobotAxis.V;
                    break;
                case RobotAxis.W:
                    robotAxisArgument = PalPlusWebservice.RobotAxis.W;
                    break;
                default:
                    throw new ArgumentException("invalid robotAxis specified");
            }
            PalPlusWebservice.RobotPart robotPartArgument;
            switch (robotPart)
            {
                case RobotPart.None:
                    robotPartArgument = PalPlusWebservice.RobotPart.None;
                    break;
                case RobotPart.Tool:
                    robotPartArgument = PalPlusWebservice.RobotPart.Tool;
                    break;
                case RobotPart.Head:
                    robotPartArgument = PalPlusWebservice.RobotPart.Head;
                    break;
                default:
                    throw new ArgumentException("invalid robotPart specified");
            }
            // The server's number is wrapped as a Quantity in metres.
            return Call(() => new Quantity(soapClient.GetPosition(referenceObject, robotAxisArgument, robotPartArgument), "m"));
        }

        public void DisableTeaching(Guid clientId, MachineObjectReference reference)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            CheckConnected();

            ReferenceType referenceObject = XmlObjectFactory.CreateMachineObjectReference(reference);
            Call(() => soapClient.DisableTeaching(clientId, referenceObject));
        }

        public void EnableTeaching(Guid clientId, TeachingMode mode, MachineObjectReference reference)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            CheckConnected();

            PalPlusWebservice.TeachingMode xmlTeachingMode;
            // PenetratingTarget maps to PenetrationDepth and Released maps to Released; every
            // other mode falls back to Axes.
            if (mode == TeachingMode.PenetratingTarget)
                xmlTeachingMode = PalPlusWebservice.TeachingMode.PenetrationDepth;
            else if (mode == TeachingMode.Released)
                xmlTeachingMode = PalPlusWebservice.TeachingMode.Released;
            else
                xmlTeachingMode = PalPlusWebservice.TeachingMode.Axes;

            ReferenceType referenceObject = XmlObjectFactory.CreateMachineObjectReference(reference);
            Call(() => soapClient.EnableTeaching(clientId, xmlTeachingMode, referenceObject));
        }

        #endregion

        #region IMachineExecutionService Implementierung

        public IEnumerable<IActivityData> GetRunningActivities(RobotResources resource)
        {
            CheckConnected();

            // Only None, LeftHead and RightHead are supported; any other value throws
            // PalInvalidResourceException before the call.
            PalPlusWebservice.RobotResources xmlRobotResource;
            switch (resource)
            {
                case RobotResources.None:
                    xmlRobotResource = PalPlusWebservice.RobotResources.None;
                    break;
                case RobotResources.LeftHead:
                    xmlRobotResource = PalPlusWebservice.RobotResources.LeftHead;
                    break;
                case RobotResources.RightHead:
                    xmlRobotResource = PalPlusWebservice.RobotResources.RightHead;
                    break;
                default:
                    throw new PalInvalidResourceException("unsupported robot resource");
            }
            var list = new List<IActivityData>();
            foreach (ActivityType xmlActivity in
                Call(() => soapClient.GetRunningActivities(xmlRobotResource)))
            {
                // Each running activity gets its description from FindActivityDescription. That
                // method may refetch all descriptions from the server, and it throws if the name
                // is still unknown.
                list.Add(
                    DataObjectFactory.CreateActivity(FindActivityDescription(xmlActivity.activityName), xmlActivity));
            }
            return list;
        }

        public IActivitySession BeginActivitySession(Guid clientId, RobotResources resource, string scopeName)
        {
            CheckConnected();

            // The session receives this service in three roles. The clientId, resource and scope
            // name are passed through unchanged.
            return new ActivitySession(this, this, this, clientId, resource, scopeName);
        }

        internal void InterruptAllWaitingActivityExecuteAsyncCalls()
        {
            // Runs under the same lock as the begin and end methods, so no batch is added or
            // removed while the list is being walked.
            lock (activeExecuteActivityAsyncResults)
            {
                try
                {
                    foreach (var activeCall in activeExecuteActivityAsyncResults)
                    {
                        // Every entry is added by BeginExecuteActivities as an
                        // InterruptableAsyncResult, so the cast holds for all of them.
                        InterruptableAsyncResult interruptableCall = (InterruptableAsyncResult)activeCall;
                        interruptableCall.Interrupt();
                    }
                }
                finally
                {
                    // expect those results to be processed correctly at program end.
                    activeExecuteActivityAsyncResults.Clear();
                }
            }
        }

        public IAsyncResult BeginExecuteActivities(Guid clientId, RobotResources resource,
                                                   IEnumerable<IActivityData> activities,
                                                   uint sessionId, AsyncCallback callback)
        {
            if (activities == null)
                throw new ArgumentNullException("activities");

            CheckConnected();

            // The sequence is materialized once here for conversion. ToActivityString enumerates
            // the original activities again, but only to log a failure.
            IActivityData[] activityArray = activities.ToArray();
            InterruptableAsyncResult interruptableResult = null;
            Exception failureException = null;
            try
            {
                AsyncActivityExecutionDataType asyncCallObject = new AsyncActivityExecutionDataType();
                ActivityType[] xmlActivities = new ActivityType[activityArray.Length];
                for (int i = 0; i < activityArray.Length; ++i)
                    xmlActivities[i] = XmlObjectFactory.CreateActivity(activityArray[i]);
                asyncCallObject.Activity = xmlActivities;
                // clientId travels as a string and resource as its integer value, so the local
                // RobotResources numbering is what the server receives.
                asyncCallObject.clientId = clientId.ToString();
                asyncCallObject.resource = (int)resource;
                asyncCallObject.sessionId = sessionId;

                // Uses activityCallChannel with its long timeout instead of soapClient. The
                // callback is passed through, and the caller must later hand the returned wrapper
                // to EndExecuteActivities.
                IAsyncResult activityResult = Call(() => activityCallChannel.BeginExecuteActivityAsync(new ExecuteActivityAsyncRequest(asyncCallObject), callback, null));
                interruptableResult = new InterruptableAsyncResult(activityResult);

                lock (activeExecuteActivityAsyncResults)
                {
                    // The wrapper is registered only after the begin call has succeeded, so an
                    // interrupt reaches every batch that is actually pending.
                    activeExecuteActivityAsyncResults.Add(interruptableResult);
                }

                return interruptableResult;
            }
            catch (FaultException fex)
            {
                failureException = fex;
                ThrowException(fex);
                throw;
            }
            catch (CommunicationException cex)
            {
                // The CommunicationException is replaced by PalOperationFailedException. The
                // original is kept only for the trace log written in finally.
                failureException = cex;
                // This operation is supposed to throw, if the commnication is faulty.
                throw new PalOperationFailedException("Communication interrupted while executing activities");
            }
            finally
            {
                // failureException is set only in the catch blocks, so finally logs and cleans up
                // after a failure and does nothing on the normal return path.
                if (failureException != null)
                {
                    logger.TraceException("BeginExecuteActivities Activities:" + ToActivityString(activities), failureException);

                    if (interruptableResult != null)
                    {
                        lock (activeExecuteActivityAsyncResults)
                        {
                            activeExecuteActivityAsyncResults.Remove(interruptableResult);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each name is written with AppendLine and followed by a comma, so every comma begins the
        /// next line. For names A and B the result is A, a line break, then ",B", a line break, and
        /// a final comma. Used only for the trace message.
        /// </summary>
        private string ToActivityString(IEnumerable<IActivityData> activities)
        {
            var stringBuilder = new StringBuilder();
            foreach (IActivityData activityData in activities)
            {
                stringBuilder.AppendLine(activityData.ActivityName);
                stringBuilder.Append(",");
            }
            return stringBuilder.ToString();

        }

        public IEnumerable<IActivityResultData> EndExecuteActivities(IAsyncResult result, bool throwOnError)
        {
            if (result == null)
                throw new ArgumentNullException("result");

            CheckConnected();

            List<IActivityResultData> activityResults = new List<IActivityResultData>();
            try
            {
                // The cast requires the wrapper returned by BeginExecuteActivities, and the
                // channel's End method receives that wrapper's inner result.
                InterruptableAsyncResult interruptableResult = (InterruptableAsyncResult)result;
                ExecuteActivityAsyncResponse soapResult = activityCallChannel.EndExecuteActivityAsync(interruptableResult.InnerDecoratedResult);
                // An interrupted batch or a null response becomes a FaultException, which the
                // catch below passes to ThrowException. If ThrowException returns, the method
                // returns the empty result list.
                if (interruptableResult.IsInterrupted || soapResult == null)
                {
                    throw new FaultException("Communication Channel has been interrupted.");
                }

                // Results are converted in reply order. With throwOnError set, the first failed
                // result stops the loop and its RuntimeError is thrown. Example: with three
                // results of which the second failed, the first two are converted and the third is
                // never examined.
                foreach (ActivityResultType soapActivtyResult in soapResult.ExecuteActivityAsyncResult)
                {
                    IActivityResultData result1 = DataObjectFactory.CreateActivityResult(FindActivityDescription(soapActivtyResult.activityName), soapActivtyResult);

                    activityResults.Add(result1);

                    // Cancel immediately
                    // controller may choose to not continue with the remaining activities
                    if ((throwOnError) && (result1.HasFailed))
                    {
                        throw result1.RuntimeError;
                    }
                }
            }
            catch (FaultException fex)
            {
                ThrowException(fex);
            }
            catch (CommunicationException cex)
            {
                // Only the innermost exception is traced. The new CommunicationException carries
                // only a message and no inner exception.
                Exception i = cex.GetBaseException();
                if (i != null)
                {
                    logger.TraceException("EndExecuteActivities BASE", i);
                }

                throw new CommunicationException("Communication interrupted while executing activities");
            }
            finally
            {
                // The removal runs on every path, so a finished, failed or interrupted batch never
                // stays registered.
                lock (activeExecuteActivityAsyncResults)
                {
                    activeExecuteActivityAsyncResults.Remove(result);
                }
            }

            return activityResults;
        }

        /// <exception cref="PalMultipleExceptions">An exception containing multiple sub exceptions. The sub exceptions
        /// are always <see cref="PalException"/>s.</exception>
        public void ExecutePlausibilityChecks()
        {
            CheckConnected();

            Call(() => soapClient.ExecutePlausibilityChecks());
        }

        public uint CreateActivitySession(Guid clientId, string sessionName)
        {
            CheckConnected();
            return Call<uint>(() => soapClient.CreateActivitySession(clientId, sessionName));
        }

        public void CloseActivitySession(uint scopeId)
        {
            CheckConnected();
            Call(() => soapClient.CloseActivitySession(scopeId));
        }

        public void EmitActivityEvent(uint scopeId, ActivityEventData activityEvent)
        {
            CheckConnected();

            // Arguments are copied by index with Count and ElementAt, which keeps their order;
            // names and values are passed as they are.
            ActivityEventDataType activityEventType = new ActivityEventDataType();
            activityEventType.eventName = activityEvent.EventName;
            activityEventType.timeStamp = activityEvent.TimeStamp;
            activityEventType.EventArguments =
                new ActivityEventArgumentDataType[activityEvent.EventArguments.Count()];
            for (int i = 0; i < activityEvent.EventArguments.Count(); ++i)
            {
                ActivityEventArgumentData argument = activityEvent.EventArguments.ElementAt(i);
                ActivityEventArgumentDataType argumentType = new ActivityEventArgumentDataType();
                argumentType.name = argument.Name;
                argumentType.value = argument.Value;
                activityEventType.EventArguments[i] = argumentType;
            }

            Call(() => soapClient.EmitActivityEvent(scopeId, activityEventType));
        }

        public IEnumerable<ActivityEventData> GetActivityEvents(uint scopeId)
        {
            CheckConnected();

            var activityEvents = new List<ActivityEventData>();
            var soapActivityEvents = Call(() => soapClient.GetActivityEvents(scopeId));
            foreach (ActivityEventDataType soapEvent in soapActivityEvents)
            {
                var arguments = new List<ActivityEventArgumentData>();
                // A null argument array from the server yields an event with an empty argument
                // list.
                if (soapEvent.EventArguments != null)
                {
                    foreach (ActivityEventArgumentDataType soapEventArgument in soapEvent.EventArguments)
                    {
                        arguments.Add(new ActivityEventArgumentData(soapEventArgument.name, soapEventArgument.value));
                    }
                }
                activityEvents.Add(new ActivityEventData(soapEvent.eventName, arguments, soapEvent.timeStamp));
            }

            return activityEvents;
        }

        public void MoveToolToPosition(Guid clientId, MachineObjectReference reference, Vector position)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            CheckConnected();

            // Each coordinate is passed through the vector unit's ConvertFromSI, and the unit
            // symbol is sent with the numbers so that the server reads them in that unit.
            PalPlusWebservice.Vector xmlVector = new PalPlusWebservice.Vector();
            xmlVector.x = position.Unit.ConvertFromSI(position.X);
            xmlVector.y = position.Unit.ConvertFromSI(position.Y);
            xmlVector.z = position.Unit.ConvertFromSI(position.Z);
            // If no unit was specified, using an empty unit tag will cause the remote system to assume SI or prompt 
            // an error if not specified by the current edition, depending on whether strict editions are enabled.
            xmlVector.unit = position.Unit.UnitSymbol ?? string.Empty;

            Call(() =>
                 soapClient.MoveToolToPosition(clientId, XmlObjectFactory.CreateMachineObjectReference(reference),
                                               xmlVector));
        }

        public void MoveHeadToPosition(Guid clientId, MachineObjectReference reference, Vector position)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            CheckConnected();

            PalPlusWebservice.Vector xmlVector = new PalPlusWebservice.Vector();
            xmlVector.x = position.Unit.ConvertFromSI(position.X);
            xmlVector.y = position.Unit.ConvertFromSI(position.Y);
            xmlVector.z = position.Unit.ConvertFromSI(position.Z);
            // If no unit was specified, using an empty unit tag will cause the remote system to assume SI or prompt 
            // an error if not specified by the current edition, depending on whether strict editions are enabled.
            xmlVector.unit = position.Unit.UnitSymbol ?? string.Empty;

            // Same conversion as MoveToolToPosition, sent to MoveHeadToPosition instead.
            Call(() =>
                 soapClient.MoveHeadToPosition(clientId, XmlObjectFactory.CreateMachineObjectReference(reference),
                                               xmlVector));
        }

        public Vector GetToolPosition(MachineObjectReference reference)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            CheckConnected();

            if (reference.IsDescriptionReference)
            {
                throw new PalInvalidResourceException(
                    "specified reference is not a reference to a MachineObject but to a MachineObjectDescription");
            }

            ReferenceType referenceObject = new ReferenceType();
            referenceObject.name = reference.ObjectName;
            referenceObject.descriptionName = reference.DescriptionName;
            referenceObject.objectId = reference.ObjectId.ToString();
            // A null vector from the server is reported as XmlException. Otherwise the coordinates
            // are wrapped together with the unit symbol the server sent.
            PalPlusWebservice.Vector xmlVector = Call(() => soapClient.GetToolPosition(referenceObject));
            if (xmlVector != null)
                return new Vector(xmlVector.x, xmlVector.y, xmlVector.z, xmlVector.unit);
            else
                throw new XmlException("invalid tool position received from server");
        }

        public Vector GetHeadPosition(MachineObjectReference reference)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            CheckConnected();

            if (reference.IsDescriptionReference)
            {
                throw new PalInvalidResourceException(
                    "specified reference is not a reference to a MachineObject but to a MachineObjectDescription");
            }

            ReferenceType referenceObject = new ReferenceType();
            referenceObject.name = reference.ObjectName;
            referenceObject.descriptionName = reference.DescriptionName;
            referenceObject.objectId = reference.ObjectId.ToString();
            PalPlusWebservice.Vector xmlVector = Call(() => soapClient.GetHeadPosition(referenceObject));
            if (xmlVector != null)
                return new Vector(xmlVector.x, xmlVector.y, xmlVector.z, xmlVector.unit);
            else
                throw new XmlException("invalid head position received from server");
        }

        public void ExecuteActivity(Guid clientId, IActivityData activityData)
        {
            if (activityData == null)
                throw new ArgumentNullException("activityData");

            CheckConnected();

            // Single-activity counterpart of BeginExecuteActivities. It runs synchronously through
            // soapClient, and the activity description is not checked locally first.
            var xmlData = XmlObjectFactory.CreateActivity(activityData);
            Call(() => soapClient.ExecuteActivity(clientId, xmlData));
        }

        public void PauseActivityExecution(Guid clientId)
        {
            CheckConnected();

            Call(() => soapClient.PauseActivityExecution(clientId));
        }

        public void AbortActivity(Guid clientId)
        {
            CheckConnected();

            Call(() => soapClient.AbortActivity(clientId));
        }

        public void AbortActivitySession(Guid clientId, uint sessionId)
        {
            CheckConnected();

            Call(() => soapClient.AbortActivitySession(clientId, sessionId));
        }

        public void ResumeActivityExecution(Guid clientId)
        {
            CheckConnected();

            Call(() => soapClient.ResumeActivityExecution(clientId));
        }

        public bool GetStorageDeviceState()
        {
            return Call(() => soapClient.GetStorageDeviceState());
        }

        public void ResetConfiguration(string configurationName)
        {
            Call(() => soapClient.ResetConfiguration(configurationName));
        }

        public IEnumerable<string> GetConfigurations()
        {
            return Call(() => soapClient.GetConfigurations());
        }

        public void EmitSystemMessage(ISystemMessage systemMessage)
        {
            if (systemMessage == null)
                throw new ArgumentNullException("systemMessage");

            PalPlusWebservice.SystemMessageSeverity xmlSeverity;
            // Error and Warning map by name, and every other severity is sent as Info.
            switch (systemMessage.MessageSeverity)
            {
                case SystemMessageSeverity.Error:
                    xmlSeverity = PalPlusWebservice.SystemMessageSeverity.Error;
                    break;
                case SystemMessageSeverity.Warning:
                    xmlSeverity = PalPlusWebservice.SystemMessageSeverity.Warning;
                    break;
                default:
                    xmlSeverity = PalPlusWebservice.SystemMessageSeverity.Info;
                    break;
            }
            Call(() => soapClient.EmitSystemMessage(systemMessage.Id, systemMessage.LocalizationKey, xmlSeverity));
        }

        /// <summary>
        /// Gets the list of PalBus devices configured in the maintenance level.
        /// The entries contain a reference to a PalBus device and respective logical address.
        /// </summary>
        public IEnumerable<PalBusDeviceData> GetPalBusDevices()
        {
            List<PalBusDeviceData> palBusDevices = new List<PalBusDeviceData>();

            foreach (var palBusDeviceType in Call(() => soapClient.GetPalBusDevices()))
            {
                palBusDevices.Add(DataObjectFactory.CreatePalBusDeviceObject(palBusDeviceType));
            }

            return palBusDevices;
        }

        /// <summary>
        /// Gets list of not completely configured composite machine objects.
        /// </summary>
        /// <returns>List of references to the incomplete composites.</returns>
        public IEnumerable<MachineObjectReference> GetIncompleteComposites()
        {
            // The composite and missing-device helpers below copy each server reply into a new
            // list in reply order. Like several maintenance calls, they skip CheckConnected and
            // leave connection errors to Call.
            List<MachineObjectReference> references = new List<MachineObjectReference>();

            foreach (ReferenceType xmlReference in Call(() => soapClient.GetIncompleteComposites()))
            {
                references.Add(DataObjectFactory.CreateMachineObjectReference(xmlReference));
            }

            return references;
        }

        /// <summary>
        /// Gets names of missing required device functions from not completely configured composite object.
        /// </summary>
        /// <param name="composite">Reference to the composite object (see <see cref="MachineObjectReference"/>) to get the device functions of.</param>
        /// <returns>List of device function names.</returns>
        public IEnumerable<string> GetIncompleteDeviceFunctions(MachineObjectReference composite)
        {
            List<string> names = new List<string>();

            foreach (string name in Call(() => soapClient.GetIncompleteDeviceFunctions(XmlObjectFactory.CreateMachineObjectReference(composite))))
            {
                names.Add(name);
            }

            return names;
        }

        /// <summary>
        /// Gets list of references to the objects can be added to required device function slot of a composite object as child.
        /// </summary>
        /// <param name="composite">Composite object (see <see cref="MachineObjectReference"/>)</param>
        /// <param name="deviceFunction">Name of the device function of the composite</param>
        /// <returns>Names of the potential child objects for the missing device function</returns>
        public IEnumerable<MachineObjectReference> GetCandidatesForDeviceFunction(MachineObjectReference composite,
                                                                                 string deviceFunction)
        {
            List<MachineObjectReference> candidates = new List<MachineObjectReference>();

            foreach (
                ReferenceType xmlReference in
                    Call(
                        () =>
                        soapClient.GetCandidatesForDeviceFunction(
                            XmlObjectFactory.CreateMachineObjectReference(composite), deviceFunction)))
            {
                candidates.Add(DataObjectFactory.CreateMachineObjectReference(xmlReference));
            }

            return candidates;
        }

        /// <summary>
        /// Adds the passed child <see cref="MachineObject"/> to the passed composite <see cref="MachineObject"/>.
        /// </summary>
        /// <param name="compositeMachineObject">The composite <see cref="MachineObject"/> the child shall be added to.</param>
        /// <param name="child">The child <see cref="MachineObject"/> to add.</param>
        public void AddToComposite(MachineObjectReference compositeMachineObject, MachineObjectReference child)
        {
            Call(() => soapClient.AddToComposite(XmlObjectFactory.CreateMachineObjectReference(compositeMachineObject), XmlObjectFactory.CreateMachineObjectReference(child)));
        }

        /// <summary>
        /// Removes the specified child <see cref="MachineObject"/>.
        /// </summary>
        /// <param name="child">The child <see cref="MachineObject"/> to remove.</param>
        public void RemoveFromComposite(MachineObjectReference child)
        {
            Call(() => soapClient.RemoveFromComposite(XmlObjectFactory.CreateMachineObjectReference(child)));
        }

        /// <summary>
        /// Gets list of references to the missing devices in PAL object space.
        /// </summary>
        public IEnumerable<MachineObjectReference> GetMissingDevices()
        {
            List<MachineObjectReference> references = new List<MachineObjectReference>();

            foreach (ReferenceType xmlReference in Call(() => soapClient.GetMissingDevices()))
            {
                references.Add(DataObjectFactory.CreateMachineObjectReference(xmlReference));
            }

            return references;
        }

        /// <summary>
        /// Gets list of references to the MachineObjects can be added to missing device as real hardware device.
        /// </summary>
        /// <param name="missingDevice">The missing <see cref="MachineObject"/> to get the candidates for.</param>
        /// <returns>Names of the potential child objects for the missing device</returns>
        public IEnumerable<MachineObjectReference> GetCandidatesForMissingDevice(MachineObjectReference missingDevice)
        {
            List<MachineObjectReference> references = new List<MachineObjectReference>();

            foreach (ReferenceType xmlReference in Call(() => soapClient.GetCandidatesForMissingDevice(XmlObjectFactory.CreateMachineObjectReference(missingDevice))))
            {
                references.Add(DataObjectFactory.CreateMachineObjectReference(xmlReference));
            }

            return references;
        }

        /// <summary>
        /// Replaces the specified missing <see cref="MachineObject"/> with the specified <see cref="MachineObject"/>.
        /// With this function a composite can be completed.
        /// </summary>
        /// <param name="oldMachineObject">Reference to the original <see cref="MachineObject"/> which shall be replaced.</param>
        /// <param name="newMachineObject"> Reference to the new <see cref="MachineObject"/> which shall replace the old.</param>
        public void ReplaceMissingDevice(MachineObjectReference oldMachineObject, MachineObjectReference newMachineObject)
        {
            // The old reference is sent first and the new one second, matching the order of the
            // service operation.
            Call(() => soapClient.ReplaceMissingDevice(XmlObjectFactory.CreateMachineObjectReference(oldMachineObject), XmlObjectFactory.CreateMachineObjectReference(newMachineObject)));
        }

        /// <summary>
        /// Replaces the old type of robot with a type new robot instance.
        /// </summary>
        /// <param name="oldRobotArm">Reference of the old robot preferably a missing device.</param>
        public void ChangeRobotType(MachineObjectReference oldRobotArm)
        {
            Call(() => soapClient.ChangeRobotType(XmlObjectFactory.CreateMachineObjectReference(oldRobotArm)));
        }

        #endregion

        #region Backup/Restore


        public void CreateDiagnosticsBackup(Guid clientId)
        {
            try
            {
                // A fresh channel with BackupRestoreOperationTimeout is used instead of
                // soapClient. The as-cast lets using dispose the channel when it implements
                // IDisposable and skip disposal otherwise.
                var backupChannel = CreateChannelWithTimeout(ConnectionSettings.BackupRestoreOperationTimeout);
                using (backupChannel as IDisposable)
                {
                    backupChannel.CreateDiagnosticsBackup(clientId);
                }
            }
            catch (TimeoutException)
            {
                // A timeout becomes PalOperationFailedException. Faults go to ThrowException, and
                // if that returns, the method ends normally.
                throw new PalOperationFailedException("The backup operation timed out.");
            }
            catch (FaultException pex)
            {
                ThrowException(pex);
            }
        }

        public void PurgeMachineObject(MachineObjectReference oldMachineObject)
        {
            Call(() => soapClient.PurgeMachineObject(XmlObjectFactory.CreateMachineObjectReference(oldMachineObject)));
        }

        public void CreateUserBackup(Guid clientId, string comment)
        {
            try
            {
                var backupChannel = CreateChannelWithTimeout(ConnectionSettings.BackupRestoreOperationTimeout);
                using (backupChannel as IDisposable)
                {
                    // A null comment is sent as an empty string.
                    backupChannel.CreateUserBackup(clientId, comment ?? string.Empty);
                }
            }
            catch (TimeoutException)
            {
                throw new PalOperationFailedException("The backup operation timed out.");
            }
            catch (FaultException pex)
            {
                ThrowException(pex);
            }
        }

        protected PalPlusMachineWebserviceSoap CreateChannelWithTimeout(TimeSpan timeout)
        {
            // Needs an existing soapClient, whose ChannelFactory supplies the new channel; only
            // the per-operation timeout differs from the main proxy. The backup callers dispose
            // the channel they receive.
            var channel = soapClient.ChannelFactory.CreateChannel();
            ((IContextChannel)channel).OperationTimeout = timeout;
            return channel;
        }

        public bool IsBackupRunning()
        {
            return Call(() => soapClient.IsBackupRunning());
        }

        public IEnumerable<BackupArchiveData> GetBackupArchives()
        {
            var archives = new List<BackupArchiveData>();
            foreach (var xmlBackup in Call(() => soapClient.GetBackupArchives()))
            {
                archives.Add(DataObjectFactory.CreateBackupArchive(xmlBackup));
            }
            return archives;
        }

        public void RestoreBackup(Guid clientId, BackupArchiveData backup)
        {
            if (backup == null)
            {
                throw new ArgumentNullException("backup");
            }
            // The server identifies the archive by its FileName alone.
            Call(() => soapClient.RestoreBackup(clientId, backup.FileName));
        }

        public void CopyBackup(Guid clientId, BackupArchiveData backup)
        {
            if (backup == null)
            {
                throw new ArgumentNullException("backup");
            }
            Call(() => soapClient.CopyBackup(clientId, backup.FileName));
        }

        public int GetNumberOfChunksForBackup(Guid clientId, BackupArchiveData backup)
        {
            if (backup == null)
            {
                throw new ArgumentNullException("backup");
            }
            // Pairs with GetBackup, which transfers the archive one chunk per call, selected by
            // index.
            return Call(() => soapClient.GetNumberOfChunksForBackup(clientId, backup.FileName));
        }

        public byte[] GetBackup(Guid clientId, BackupArchiveData backup, int requestedChunk)
        {
            try
            {
                var backupChannel = CreateChannelWithTimeout(ConnectionSettings.BackupRestoreOperationTimeout);
                using (backupChannel as IDisposable)
                {
                    // The request carries the archive's FileName as backupFilePath, together with
                    // the chunk index; the bytes returned belong to that one chunk.
                    var getBackupRequest = new GetBackupRequest();
                    getBackupRequest.clientId = clientId;
                    getBackupRequest.backupFilePath = backup.FileName;
                    getBackupRequest.requestedChunk = requestedChunk;
                    return backupChannel.GetBackup(getBackupRequest).GetBackupResult;
                }
            }
            catch (TimeoutException)
            {
                throw new PalOperationFailedException("The backup operation timed out.");
            }
            catch (FaultException pex)
            {
                ThrowException(pex);
            }
            // Reached only when ThrowException returns without throwing, in which case the caller
            // gets null instead of data.
            return null;
        }

        #endregion

        #region System Settings

        public DateTime GetDateTime()
        {
            return Call(() => soapClient.GetDateTime());
        }

        public void SetDateTime(DateTime newDateTime)
        {
            Call(() => soapClient.SetDateTime(newDateTime));
        }

        public IEnumerable<string[]> GetSupportedTimeZones()
        {
            List<string[]> resultList = new List<string[]>();

            foreach (var result in Call(() => soapClient.GetSupportedTimeZones()))
            {
                // Each entry is split on '|', so a|b|c becomes the three-element array a, b, c,
                // and an entry without '|' becomes a one-element array.
                resultList.Add(result.Split('|'));
            }

            return resultList;
        }

        public IEnumerable<string> GetSupportedCultures()
        {
            return Call(() => soapClient.GetSupportedCultures());
        }

        public IEnumerable<string> GetSupportedUICultures()
        {
            return Call(() => soapClient.GetSupportedUICultures());
        }

        public SystemSettings GetSystemSettings()
        {
            var xmlSettings = Call(() => soapClient.GetSystemSettings());

            // A null reply yields null rather than empty settings.
            if (xmlSettings != null)
                return DataObjectFactory.CreateSystemSettings(xmlSettings);

            return null;
        }

        public void SetSystemSettings(SystemSettings settings)
        {
            Call(() => soapClient.SetSystemSettings(XmlObjectFactory.CreateSystemSettings(settings)));
        }

        #endregion

        #region System Control

        public void RestartSystem(Guid clientId)
        {
            // Only the Begin half of the asynchronous operation is called, with no callback or
            // state, so the method returns once the request has started and the outcome of the
            // restart is not observed here.
            Call(() => soapClient.BeginRestartSystem(clientId, null, null));
        }

        public void ShutdownSystem(Guid clientId)
        {
            Call(() => soapClient.ShutdownSystem(clientId));
        }

        #endregion

        #region IConnectionContext Implementierung

        /// <summary>
        /// Raised by the ConnectionState setter on every real change, on the thread that caused the
        /// change.
        /// </summary>
        public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;

        /// <summary>
        /// Raised synchronously by NotifyStatusUpdated during Connect, Disconnect and failed
        /// connection attempts.
        /// </summary>
        public event EventHandler<ConnectionProgressEventArgs> ConnectionProgressUpdated;

        /// <summary>
        /// clientId is not used. The answer comes from the local ConnectionState, and Reconnecting
        /// counts as not alive, even though IsConnected treats it as connected.
        /// </summary>
        public bool KeepAlive(Guid clientId)
        {
            if (ConnectionState == ConnectionState.Connected)
                return true;
            return false;
        }

        bool IConnectionContext.CheckOrWait()
        {
            // Blocks until ConnectionState reaches Connected or the instance is disposed, because
            // channelReady is set only then.
            return channelReady.WaitOne();
        }

        bool IConnectionContext.Check()
        {
            // A zero timeout reports readiness without waiting.
            return channelReady.WaitOne(0, false);
        }

        public IConnectionContext ConnectionContext
        {
            get { return this; }
        }



        #endregion

        #region helper functions

        public bool IsDisposed { get { return disposed; } }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                try
                {
                    // With disposing false nothing is torn down; only the finally block sets the
                    // flag.
                    if (disposing)
                    {
                        // disposed is set before teardown, so IsDisposed already reads true while
                        // the helpers shut down. The finally block sets it again in case a helper
                        // throws.
                        disposed = true;
                        eventDispatcher.Dispose();
                        statusDispatcher.Dispose();
                        channelObserver.Dispose();
                        // Releases any thread blocked in CheckOrWait before the proxy is closed.
                        channelReady.Set();
                        // CloseProxy queues the close on the thread pool, so Dispose returns
                        // without waiting for the server.
                        CloseProxy();
                    }
                }
                finally
                {
                    disposed = true;
                }
            }
        }

        public ClientCheckResult CheckAvailability(string host, int port, string role)
        {
            string information;
            return CheckAvailabilityInternal(host, port, role, out information);
        }

        public ClientCheckResult CheckAvailability(string host, int port, string role, out string information)
        {
            return CheckAvailabilityInternal(host, port, role, out information);
        }

        private ClientCheckResult CheckAvailabilityInternal(string host, int port, string role, out string information)
        {
            information = string.Empty;
            if (string.IsNullOrEmpty(host))
                throw new ArgumentException("host");

            // Only HTTP transports are probed. Every other transport is reported as Success
            // without any network request.
            if (!(transportFactory is HttpTransportFactory))
                return ClientCheckResult.Success;

            // The version page is the service address with ?version appended. The request waits at
            // most 12000 milliseconds, which is 12 seconds, and bypasses any configured web proxy.
            string serviceAddress = string.Format("http://{0}:{1}/PalPlusWebservice", host, port);
            string versionAddress = serviceAddress + "?version";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(versionAddress);
            request.Timeout = 12000;
            request.Proxy = null;
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // Only a 200 answer is inspected. HttpWebRequest raises WebException for error
                    // status codes, and the catch below turns that into ServerOffline.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        Stream responseStream = response.GetResponseStream();
                        if (responseStream == null)
                        {
                            information = string.Format("No response from Server {0}", host);
                            return ClientCheckResult.ServerOffline;
                        }

                        StreamReader reader = new StreamReader(responseStream);
                        Version serverVersion;
                        // A readable but different version returns ProtocolMismatch with both
                        // versions in information. An unparsable version line reports the server
                        // version as 0.0.
                        if (!ValidateCompatibility(reader, out serverVersion))
                        {
                            information = string.Format("Client Driver Version={0} : PAL Server Version={1}", RequiredProtocolVersion, serverVersion);
                            return ClientCheckResult.ProtocolMismatch;
                        }

                        // The login check runs only when a role is given. A temporary proxy asks
                        // CanOpenClientSession, and any answer other than exactly OK is returned
                        // as the information text together with LoginDisallowed.
                        if (!string.IsNullOrEmpty(role))
                        {
                            using (PalPlusMachineWebserviceSoapClient checkProxy = ((IClientProxyFactory<PalPlusMachineWebserviceSoapClient>)this).CreateProxy(new EndpointAddress(serviceAddress)))
                            {
                                string answer = checkProxy.CanOpenClientSession(ClientId, AuthenticationToken, role);
                                if (!"OK".Equals(answer))
                                {
                                    information = answer;
                                    return ClientCheckResult.LoginDisallowed;
                                }
                            }
                        }

                        return ClientCheckResult.Success;
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception, including a failure of the login proxy, is only traced and ends
                // as ServerOffline below.
                logger.Trace("CheckAvailabilityInternal host:{0} port:{1} role:{2} Message:{3}", host, port, role, e.Message);
            }

            // Also reached when the response has a non-error status other than OK, since no branch
            // above returns for it.
            information = string.Format("No response from Server {0}", host);
            return ClientCheckResult.ServerOffline;
        }

        private static bool ValidateCompatibility(StreamReader reader, out Version version)
        {
            // The out value defaults to an empty Version, 0.0, so callers can print it even when
            // parsing fails.
            version = new Version();

            // The first line is skipped, and the second must have the form label:version. Example:
            // a second line label:1.2.3 yields 1.2.3. Version.Equals compares every component, so
            // a server reporting 1.2 does not match a required 1.2.0.
            string firstLine = reader.ReadLine();
            if (firstLine == null)
                return false;

            string versionLine = reader.ReadLine();
            if (versionLine == null)
                return false;

            string[] versionParts = versionLine.Split(':');
            // A line without a colon fails the check. With several colons, only the text between
            // the first and the second colon is parsed.
            if (versionParts.Length < 2)
                return false;

            try
            {
                version = new Version(versionParts[1]);
            }
            catch (FormatException)
            {
                return false;
            }

            return RequiredProtocolVersion.Equals(version);
        }

        internal void Reconnect()
        {
            // Acts only from Faulted; in any other channel state the call returns at once, so
            // repeated calls during a reconnect or after a close do nothing.
            if (ChannelState != ChannelState.Faulted)
                return;

            logger.Debug("Reconnect " + ClientId);
            try
            {
                // Opening does not change ConnectionState, so callers keep seeing Reconnecting
                // until Opened below turns it into Connected.
                ChannelState = ChannelState.Opening;

                // Reopens the session on the existing proxy with the stored role and description.
                // A non-empty returned id replaces ClientId, which also discards the cached
                // authentication token.
                Guid newClientId = soapClient.OpenClientSession(ClientId, AuthenticationToken, role, description);
                if (newClientId != Guid.Empty)
                {
                    ClientId = newClientId;
                }

                Uri address;
                // Every subscription handler of every status receiver is re-applied. A fault on
                // one handler is logged and the others continue, while any other exception aborts
                // the reconnect.
                foreach (StatusReceiverBase receiver in statusDispatcher.Receivers)
                {
                    foreach (StatusSubscriptionHandler handler in receiver.SubscriptionHandlers)
                    {
                        try
                        {
                            ApplySubscription(handler.Subscription, out address);
                        }
                        catch (FaultException fex)
                        {
                            logger.ErrorException("Unable to re-apply status subscription.", fex);
                        }
                    }
                }

                ChannelState = ChannelState.Opened;
                LostUnderlyingConnection = false;
            }
            catch (Exception e)
            {
                logger.ErrorException("Unable to reconnect: " + e.Message, e);
                // A Disconnect that has meanwhile moved the channel to Closing or Closed is
                // respected. Otherwise the channel returns to Faulted, so a later Reconnect can
                // try again.
                if (ChannelState != ChannelState.Closing && ChannelState != ChannelState.Closed)
                {
                    ChannelState = ChannelState.Faulted;
                }
                throw;
            }
        }

        public void Connect(string host, int port, string role, string description)
        {
            if (string.IsNullOrEmpty(host))
                throw new ArgumentException("host");
            // Only a Closed channel connects. Calling Connect while the channel is opening, open
            // or faulted returns silently.
            if (ChannelState != ChannelState.Closed)
                return;

            LostUnderlyingConnection = false;

            // Opening leaves ConnectionState unchanged. The Opened set in finally turns it into
            // Connected, because the previous channel state is Opening.
            ChannelState = ChannelState.Opening;


            // failureException is set by every catch block, so a failure of any type leaves the
            // channel Closed; only the listed types are wrapped by RaiseCommunicationError.
            Exception failureException = null;
            try
            {
                ConnectInternal(host, port, role, description);
            }
            catch (PalAccessDeniedException eax)
            {
                failureException = eax;
                RaiseCommunicationError("Communication error: " + eax.Message, eax);
            }
            catch (SocketException eax)
            {
                failureException = eax;
                RaiseCommunicationError("Communication failure: " + eax.Message, eax);
            }
            catch (EndpointNotFoundException eax)
            {
                // EndpointNotFoundException derives from CommunicationException, so its catch must
                // stay above the CommunicationException catch to get its own message.
                failureException = eax;
                RaiseCommunicationError("Cannot connect to endpoint: " + eax.Message, eax);
            }
            catch (TimeoutException eax)
            {
                failureException = eax;
                RaiseCommunicationError("Cannot connect to endpoint: " + eax.Message, eax);
            }
            catch (CommunicationException eax)
            {
                failureException = eax;
                RaiseCommunicationError("Communication error: " + eax.Message, eax);
            }
            catch (Exception eax)
            {
                failureException = eax;
                throw;
            }
            finally
            {
                if (failureException != null)
                {
                    // Closed sets ConnectionState to Disconnected and resets channelReady, so
                    // callers in CheckOrWait keep waiting after a failed attempt.
                    ChannelState = ChannelState.Closed;
                }
                else
                {
                    ChannelState = ChannelState.Opened;
                }
            }
        }

        public void Disconnect()
        {
            // A Closed channel is left alone; every other state, including Opening and Faulted, is
            // closed.
            if (ChannelState == ChannelState.Closed)
                return;

            try
            {
                // Closing does not change ConnectionState; the Closed set in finally makes it
                // Disconnected.
                ChannelState = ChannelState.Closing;

                NotifyStatusUpdated(new ConnectionProgressEventArgs("Closing connection..", 0, ConnectionTaskCount));

                try
                {
                    // Each step is guarded on its own, so a failing status dispatcher does not
                    // prevent the session close or the stopping of the dispatchers.
                    statusDispatcher.Disconnect();
                }
                catch (Exception e)
                {
                    logger.ErrorException("Unable to diconnect status dispatcher.", e);
                }

                try
                {
                    if (soapClient != null)
                    {
                        // The exception types listed below are ignored when the session is closed,
                        // because the connection is being torn down. Any other exception
                        // propagates, but finally still closes the channel and the proxy.
                        soapClient.CloseClientSession(ClientId);
                        logger.Info("Closed client session for client {0} with role {1}.", ClientId, role);
                    }
                }
                catch (PalException)
                {
                    // no op
                }
                catch (TimeoutException)
                {
                }
                catch (CommunicationException)
                {
                }
                catch (ObjectDisposedException)
                {
                    // no op
                }

                NotifyStatusUpdated(new ConnectionProgressEventArgs("Disconnected", 0, ConnectionTaskCount));

                eventDispatcher.Stop();
                statusDispatcher.Stop();
                channelObserver.Stop();
            }
            finally
            {
                // Prevent further actions if ClientSession is not acknowledged!
                ChannelState = ChannelState.Closed;

                // Runs even when a step above throws, and closes the proxy that is current at this
                // moment.
                CloseProxy();
            }
        }

        /// <summary>
        /// Reports an empty message with zero counts before throwing, so progress listeners see
        /// that the attempt has ended. The CommunicationException keeps the original exception as
        /// its inner exception.
        /// </summary>
        private void RaiseCommunicationError(string message, Exception e)
        {
            NotifyStatusUpdated(new ConnectionProgressEventArgs(string.Empty, 0, 0));

            throw new CommunicationException(message, e);
        }

        private void NotifyStatusUpdated(ConnectionProgressEventArgs args)
        {
            var handler = ConnectionProgressUpdated;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Gibt den Zustand der Verbindung an.
        /// </summary>
        public override bool IsConnected
        {
            get
            {
                // Reconnecting counts as connected, so calls are still accepted while the channel
                // recovers; KeepAlive is stricter.
                return connectionState == ConnectionState.Connected || connectionState == ConnectionState.Reconnecting;
            }
        }

        public bool AutoReconnect
        {
            get { return autoReconnect; }
            set { autoReconnect = value; }
        }

        public ConnectionState ConnectionState
        {
            get { return connectionState; }
            private set
            {
                // Only real changes have an effect. Connected sets channelReady; Disconnected and
                // Reconnecting reset it; any other state leaves it unchanged. The event is raised
                // after the field is updated and carries the old and the new state.
                if (connectionState != value)
                {
                    logger.Info("Changing connection state to: {0}", value);
                    ConnectionState oldState = connectionState;
                    connectionState = value;

                    if (value == ConnectionState.Connected)
                        channelReady.Set();
                    else if (value == ConnectionState.Disconnected || value == ConnectionState.Reconnecting)
                        channelReady.Reset();

                    var connectionStateChanged = ConnectionStateChanged;
                    if (connectionStateChanged != null)
                    {
                        connectionStateChanged(this, new ConnectionStateEventArgs(oldState, value));
                    }
                }
            }
        }

        public ChannelState ChannelState
        {
            get { return channelState; }
            set
            {
                if (channelState != value)
                {
                    logger.Info("Channel state: {0}", value);

                    ChannelState oldState = channelState;
                    // Closed maps to Disconnected, Opening followed by Opened maps to Connected,
                    // and Faulted maps to Reconnecting; other transitions leave ConnectionState
                    // unchanged. Example: Faulted, then Opening, then Opened during Reconnect ends
                    // in Connected. The connection state and its event change before channelState
                    // is stored, so event handlers still read the old ChannelState.
                    if (value == ChannelState.Closed)
                    {
                        ConnectionState = ConnectionState.Disconnected;
                    }
                    else if (oldState == ChannelState.Opening && value == ChannelState.Opened)
                    {
                        ConnectionState = ConnectionState.Connected;
                    }
                    else if (value == ChannelState.Faulted)
                    {
                        ConnectionState = ConnectionState.Reconnecting;
                    }

                    channelState = value;
                }
            }
        }

        public override Uri ConnectedEndpoint
        {
            get { return connectionEndpoint; }
        }

        private bool CheckProtocolCapability(string capabilityName)
        {
            // Handles a null array, and names must match exactly under the default case-sensitive
            // comparison.
            return protocolCapabilities != null && protocolCapabilities.Contains(capabilityName);
        }

        #endregion

        #region Event Management

        public void RegisterEventConsumer(string type, Action<object,object> consumer)
        {
            // Consumers are keyed by event type name, and UnregisterEventConsumer takes only that
            // name.
            eventDispatcher.RegisterConsumer(type, consumer.Invoke);
        }

        public void UnregisterEventConsumer(string type)
        {
            eventDispatcher.UnregisterConsumer(type);
        }

        #endregion

        #region Connection Initialisation

        /// <summary>
        /// Private connect implementation to be able to support connection establishment with closed channelfactory.
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        /// <param name="role"></param>
        private void ConnectInternal(string host, int port, string role, string description)
        {
            // The transport factory turns host and port into the service URI. host and port are
            // then replaced by the values in that URI, so the later steps and the stored fields
            // use the resolved endpoint.
            Uri remoteAddress = transportFactory.GetEndpointUri(host, port, "PalPlusWebservice");

            host = remoteAddress.Host;
            port = remoteAddress.Port;

            // Check availability of PAL
            string info;
            // Any result other than Success aborts with a CommunicationException that carries the
            // check's information text. No proxy has been opened yet at this point.
            ClientCheckResult result = CheckAvailabilityInternal(remoteAddress.Host, remoteAddress.Port, role, out info);
            switch (result)
            {
                case ClientCheckResult.ProtocolMismatch:
                    throw new CommunicationException("The server reports a protocol version that is not compatible with this client.\n" + info);
                case ClientCheckResult.LoginDisallowed:
                    throw new CommunicationException("The client is not allowed to login.\n" + info);
                case ClientCheckResult.ServerOffline:
                    throw new CommunicationException("The server is not responding to network requests.\n" + info);
            }

            // Stored only after the check has passed; Reconnect reuses role and description.
            this.host = host;
            this.port = port;
            this.role = role;
            this.description = description ?? string.Empty;

            logger.Info("Connecting client '{3}' to {0}:{1}, role '{2}', transport '{4}'.", host, port,
                        role, description, transportFactory.TransportProtocol);

            // Creates and opens the main proxy and the activity channel before the session is
            // requested.
            OpenProxy(remoteAddress);

            bool sessionStarted = false;
            try
            {
                // An empty Guid means "keep the current id", as in Reconnect.
                Guid newClientId = soapClient.OpenClientSession(ClientId, AuthenticationToken, role,
                                                                description ?? string.Empty);
                if (newClientId != Guid.Empty)
                {
                    ClientId = newClientId;
                }

                logger.Info("Opened client session for client {0} with role {1}.", ClientId, role);
                // From here on, the general catch closes the session opened above if a later step
                // fails.
                sessionStarted = true;

                NotifyStatusUpdated(
                    new ConnectionProgressEventArgs(string.Format("Connecting to {0}..", host), 0, ConnectionTaskCount));

                // Set before UpdateCache and the dispatchers start, so code that uses
                // ConnectedEndpoint already sees the new address.
                connectionEndpoint = remoteAddress;

                // Descriptions are cached before any event consumer is registered, because the
                // consumers registered last convert event payloads with dataStore.
                UpdateCache();
                eventDispatcher.SetEndpoint(host, port);
                eventDispatcher.Start();

                statusDispatcher.RemoteHost = host;
                statusDispatcher.Start();
                statusDispatcher.Connect();
                RegisterEventConsumers();
            }
            catch (FaultException fex)
            {
                // A FaultException is handed to ThrowException here and does not pass through the
                // session-closing branch below.
                ThrowException(fex);
            }
            catch
            {
                // Closing the session is best effort: its errors are swallowed so that the
                // original exception is the one rethrown.
                if (sessionStarted)
                {
                    try
                    {
                        soapClient.CloseClientSession(ClientId);
                    }
                    catch
                    {
                    }
                }
                throw;
            }
        }

        #endregion

        PalPlusMachineWebserviceSoapClient IClientProxyFactory<PalPlusMachineWebserviceSoapClient>.CreateProxy()
        {
            // Uses connectionEndpoint, so this overload is valid only after ConnectInternal has
            // set it.
            return ((IClientProxyFactory<PalPlusMachineWebserviceSoapClient>)this).CreateProxy(new EndpointAddress(connectionEndpoint));
        }

        PalPlusMachineWebserviceSoapClient IClientProxyFactory<PalPlusMachineWebserviceSoapClient>.CreateProxy(EndpointAddress endpointAddress)
        {
            // Every proxy shares clientBinding, and each call returns a new proxy that the caller
            // owns.
            PalPlusMachineWebserviceSoapClient soapClient = new PalPlusMachineWebserviceSoapClient(clientBinding, endpointAddress);
            // configure UDP messageheader only for ND, SNET (same namespace as class) and Http (different namespace) can handle soap header contents
            if(transportFactory.TransportProtocol==TransportProtocol.ND)
            {
                // The header behaviour receives ClientId as it is at the moment the proxy is
                // created.
                soapClient.ChannelFactory.Endpoint.Behaviors.Add(new MessageHeaderBehavior(ClientId));
            }
            return soapClient;
        }

        protected override void OpenProxy(Uri remoteAddress)
        {
            // Assigning through ClientProxy moves the channel observer to the new proxy before
            // that proxy is opened.
            ClientProxy = ((IClientProxyFactory<PalPlusMachineWebserviceSoapClient>)this).CreateProxy(new EndpointAddress(remoteAddress));
            // The proxy is opened only when its ChannelFactory is not already in the Opened state.
            if (ClientProxy.ChannelFactory.State != CommunicationState.Opened)
            {
                ClientProxy.Open();
            }

            // create additional communication object on same service to asynchronously manage activity executions
            // propagation mechanism for fault codes and proper timeout in place
            activityCallChannel = CreateChannelWithTimeout(ConnectionSettings.ActivityOperationTimeout);
        }

        /// <summary>
        /// Close runs on a thread pool thread so that callers such as Disconnect and Dispose do not
        /// block on a slow or dead server. The proxy is read when the work item is queued, so a
        /// connection opened before it runs keeps its own proxy. Aborted and faulted channels are
        /// ignored; other close errors are only logged.
        /// </summary>
        protected override void CloseProxy()
        {
            var localProxy = ClientProxy;
            Action closeProxyAction = () =>
                {
                    try
                    {
                        if ((channelObserver != null) && (localProxy != null))
                        {
                            logger.Trace("CloseProxy: EndObserve");
                            // The observer is detached from this proxy and stopped before the
                            // proxy is closed.
                            channelObserver.EndObserve(localProxy);
                            channelObserver.Stop();
                        }
                        if (localProxy != null)
                        {
                            logger.Trace("CloseProxy ProxyState:{0} Connection:{0}", localProxy.State, connectionState);
                            localProxy.Close();
                        }
                    }
                    catch (CommunicationObjectAbortedException)
                    {
                        // no op
                    }
                    catch (CommunicationObjectFaultedException)
                    {
                        // no op
                    }
                    catch (Exception e)
                    {
                        logger.ErrorException("CloseProxy cannot close properly.", e);
                    }
                };

            // fetch a few less relevant actions asynchronously
            ThreadPool.QueueUserWorkItem((c) =>
                                             {
                                                 closeProxyAction.Invoke();
                                             });
        }

        private void UpdateCache()
        {
            NotifyStatusUpdated(new ConnectionProgressEventArgs("Checking PAL version..", 1,
                                                                ConnectionTaskCount));
            Stopwatch stopwatch = Stopwatch.StartNew();
            // The capability list is replaced on every connect.
            protocolCapabilities = (soapClient.GetProtocolInformation());
            logger.Trace("UpdateCache:ProtocolInformation in {0} ms", stopwatch.ElapsedMilliseconds);

            // Reset and Start time each phase separately, so the last trace covers only the cache
            // load or the fetch.
            stopwatch.Reset();
            stopwatch.Start();
            DataVersionType dataVersion = soapClient.GetDataVersion();
            string remoteActivitiesVersion = dataVersion.activities;
            string remoteMachineObjectsVersion = dataVersion.machineObjects;
            logger.Trace("UpdateCache:GetDataVersion in {0} ms", stopwatch.ElapsedMilliseconds);
            stopwatch.Reset();
            stopwatch.Start();
            // Cache key made from both versions: activities version 2.1 and machine object version
            // 3.0 give A2.1_M3.0, so a change in either version selects a different cache entry.
            string remoteVersion = string.Format("A{0}_M{1}", dataVersion.activities, dataVersion.machineObjects);

            // The saved cache is used only when the global setting allows it and dataStore reports
            // a valid cache. If LoadCache returns false, for example for an unknown key, the
            // descriptions are fetched.
            bool useDataDescriptionCache = GlobalClientSettings.Current.RemoteService_UseDataDescriptionCache;

            if (useDataDescriptionCache)
            {
                useDataDescriptionCache = dataStore.HasValidDataCache;
            }

            bool requireFetch = true;
            if (useDataDescriptionCache)
            {
                requireFetch = !dataStore.LoadCache(remoteVersion);
            }

            if (requireFetch)
            {
                // Each kind is fetched only when its version differs from the version this
                // instance last loaded. Machine object and capability descriptions are both tied
                // to the machine object version.
                if (activitiesVersion != remoteActivitiesVersion)
                {
                    NotifyStatusUpdated(new ConnectionProgressEventArgs("Fetching Activity descriptions..", 2,
                                                                        ConnectionTaskCount));
                    FetchActivityDescriptions();
                }
                if (machineObjectsVersion != remoteMachineObjectsVersion)
                {
                    NotifyStatusUpdated(new ConnectionProgressEventArgs("Fetching MachineObject descriptions..", 3,
                                                                        ConnectionTaskCount));
                    FetchMachineObjectDescriptions();
                    FetchCapabilityDescriptions();
                }


                // A failed save is logged and ignored; the connection still succeeds with the
                // fetched data.
                try
                {
                    if (useDataDescriptionCache)
                        dataStore.SaveCache(remoteVersion);
                }
                catch (Exception e)
                {
                    logger.ErrorException("Cannot write Description Data Cache", e);
                }
            }


            // The versions are recorded even when the data came from the saved cache, so the next
            // connect compares against them.
            machineObjectsVersion = remoteMachineObjectsVersion;
            activitiesVersion = remoteActivitiesVersion;

            if (logger.IsTraceEnabled)
            {
                logger.Trace("Updated Description Cache in {0} ms", stopwatch.ElapsedMilliseconds);
            }

            // Final step, reported as ConnectionTaskCount of ConnectionTaskCount.
            NotifyStatusUpdated(new ConnectionProgressEventArgs("Connected", ConnectionTaskCount, ConnectionTaskCount));
        }

        private IMachineObjectDescriptionData FindMachineObjectDescription(string name)
        {
            // A null name throws. Otherwise the result is whatever dataStore holds, and callers
            // such as GetMachineObjects check it for null.
            if (name == null)
                throw new ArgumentNullException("name");

            return dataStore.GetMachineObjectDescription(name);
        }

        private void FetchCapabilityDescriptions()
        {
            // A description that fails to convert is logged and skipped, so the rest still load;
            // the machine object and activity fetches do the same.
            foreach (CapabilityDescriptionType type in soapClient.GetCapabilityDescriptions())
            {
                try
                {
                    CapabilityDescriptionData capabilityDescription = DataObjectFactory.CreateCapabilityDescription(type);
                    dataStore.UpdateCapabilityDescription(capabilityDescription);
                }
                catch (Exception e)
                {
                    logger.Error("Cannot deserialize Capability [{0}] description! {1}", type.name, e.Message);
                }
            }
        }

        private void FetchMachineObjectDescriptions()
        {
            foreach (MachineObjectDescriptionType xmlObjectDescription in soapClient.GetMachineObjectDescriptions())
            {
                try
                {
                    IMachineObjectDescriptionData machineObjectDescription =
                        DataObjectFactory.CreateMachineObjectDescription(xmlObjectDescription);

                    dataStore.UpdateMachineObjectDescription(machineObjectDescription);
                }
                catch (Exception e)
                {
                    logger.Error(
                        "Cannot deserialize MachineObject [{0}] description! {1}",
                        xmlObjectDescription.name,
                        e.Message);
                }
            }
        }

        private void UpdateMachineObjectDescription(ReferenceType objectReference)
        {
            // The server call sits outside the try, so its failure propagates. Only a conversion
            // failure is logged and ignored, and in that case dataStore is not updated.
            var xmlObjectDescription = soapClient.GetMachineObjectDescriptionByInstance(objectReference);
            try
            {
                IMachineObjectDescriptionData machineObjectDescription =
                    DataObjectFactory.CreateMachineObjectDescription(xmlObjectDescription);
                // Forcibly update description cache
                dataStore.UpdateMachineObjectDescription(machineObjectDescription);
            }
            catch (Exception e)
            {
                logger.Error(
                    "Cannot deserialize MachineObject [{0}] description! {1}",
                    xmlObjectDescription.name,
                    e.Message);
            }
        }

        private IActivityDescriptionData FindActivityDescription(string name)
        {
            // Looks the name up including unavailable activities. On a miss, all descriptions are
            // fetched once and the lookup is retried; a name that is still unknown throws
            // InvalidOperationException, which GetRunningActivities and EndExecuteActivities let
            // propagate.
            IActivityDescriptionData result = dataStore.GetActivityDescription(name, true);
            if (result == null)
            {
                // check if updated activity descriptions are available
                FetchActivityDescriptions();
                result = dataStore.GetActivityDescription(name, true);

                // if not, but required for execution, we can safely throw this exception
                if (result == null)
                    throw new InvalidOperationException("unable to find the ActivityDescription.");
            }
            return result;
        }

        private void FetchActivityDescriptions()
        {
            // Requests all activities, including unavailable ones, so that lookups with
            // includeUnavailable set can find them.
            foreach (ActivityDescriptionType xmlActivity in soapClient.GetActivityDescriptions(true))
            {
                try
                {
                    IActivityDescriptionData activity = DataObjectFactory.CreateActivityDescription(xmlActivity);
                    dataStore.UpdateActivityDescription(activity);
                }
                catch (Exception e)
                {
                    logger.Error(
                        "Cannot deserialize ActivityDescription [{0}] description! {1}",
                        xmlActivity.name,
                        e.Message);
                }
            }
        }

        /// <summary>
        /// The consumers that read a payload check its type and return when it does not match, so
        /// an unexpected payload is dropped instead of raising. SystemAlarmsChanged ignores its
        /// payload entirely.
        /// </summary>
        private void RegisterEventConsumers()
        {
            // the StateDescription is serialized as payload to the event; we can thus save a SOAP roundtrip here
            eventDispatcher.RegisterConsumer("OperationModeChanged",
                                             (message, detailElement) =>
                                                 {
                                                     StateDescriptionEventArgsType soapStateDescriptionEvent =
                                                         detailElement as StateDescriptionEventArgsType;
                                                     if (soapStateDescriptionEvent == null)
                                                         return;

                                                     StateDescription stateDescription =
                                                         DataObjectFactory.CreateStateDescription(
                                                             soapStateDescriptionEvent.StateDescription);

                                                     OnOperationModeChanged(
                                                         new StateDescriptionEventArgs(stateDescription));
                                                 });

            eventDispatcher.RegisterConsumer("NotificationReceived",
                                             (message, detailElement) =>
                                             {
                                                 NotificationEventArgsType soapNotificationEvent = detailElement as NotificationEventArgsType;

                                                 if (soapNotificationEvent == null)
                                                     return;
                                                 try
                                                 {
                                                     // The event name is parsed by member name into the
                                                     // local Notification enum.
                                                     OnNotificationReceived(
                                                             new NotificationEventArgs((Notification)Enum.Parse(typeof(Notification), soapNotificationEvent.@event)));
                                                 }
                                                 catch (ArgumentException)
                                                 {
                                                    //With an unknown element of the enumeration Notification a parsing error are thrown.
                                                 }
                                             });

            eventDispatcher.RegisterConsumer("SystemAlarmsChanged",
                                             (message, detailElement) =>
                                                 {
                                                     OnSystemAlarmsChanged();
                                                 });

            eventDispatcher.RegisterConsumer("StatusMessageChanged",
                                             (message, detailElement) =>
                                                 {
                                                     StatusMessageEventArgsType args =
                                                         detailElement as StatusMessageEventArgsType;
                                                     if (args == null)
                                                         return;

                                                     List<object> parameters = new List<object>();

                                                     if (args.Items != null)
                                                     {
                                                         foreach (object newParam in args.Items)
                                                         {
                                                             parameters.Add(
                                                                 DataObjectFactory.ToFormattableArgument(newParam));
                                                         }
                                                     }

                                                     // A null context becomes Guid.Empty. A non-null
                                                     // context must be a valid Guid string, or the Guid
                                                     // constructor throws inside the consumer.
                                                     OnStatusMessageChanged(new StatusEventArgs(new StatusMessage(args.context != null ? new Guid(args.context) : Guid.Empty, args.key, args.message, parameters.ToArray())));
                                                 });

            eventDispatcher.RegisterConsumer("MachineObjectChanged",
                                             (message, detailElement) =>
                                                 {
                                                     MachineObjectEventArgsType args =
                                                         detailElement as MachineObjectEventArgsType;
                                                     if (args == null)
                                                         return;

                                                     // The modified object is rebuilt with its cached
                                                     // description, and changedType is parsed by name
                                                     // into MachineObjectChangedType; an unknown name
                                                     // makes Enum.Parse throw inside the consumer.
                                                     IMachineObjectDescriptionData description = FindMachineObjectDescription(args.ModifiedMachineObject.descriptionName);
                                                     IMachineObjectData modifiedMachineObject = DataObjectFactory.CreateMachineObject(description, args.ModifiedMachineObject);

                                                     MachineObjectChangedType changeType =
                                                         (MachineObjectChangedType) Enum.Parse(typeof (MachineObjectChangedType), args.changedType);

                                                     // For Children with category which is not activated in the current
                                                     // process the Parent is always not set. As a consequence the Identification
                                                     // - which only uses Parent path - might fail. 
                                                     MachineObjectReference parentReference = DataObjectFactory.CreateMachineObjectReference(args.Parent);
                                                     
                                                     MachineObjectEventArgs machineObjectArgs =
                                                         new MachineObjectEventArgs(modifiedMachineObject,
                                                                                        parentReference,
                                                                                        changeType);

                                                     OnMachineObjectChanged(machineObjectArgs);
                                                 });
        }

        private IPAddress GetLocalAddress()
        {
            Socket localSocket;
            try
            {
                // Connecting a TCP socket to the connected endpoint shows which local IPv4 address
                // routes to it; the socket is disconnected right away.
                localSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                localSocket.Connect(ConnectedEndpoint.Host, ConnectedEndpoint.Port);
                localSocket.Disconnect(false);

                return ((IPEndPoint)localSocket.LocalEndPoint).Address;
            }
            catch { }

            // If anything above fails, the first IPv4 address of this host from DNS is used, or
            // null if there is none.
            IPAddress[] localAddresses = Dns.GetHostAddresses(Dns.GetHostName());
            IPAddress firstLocalIpv4 =
                localAddresses.FirstOrDefault(candidate => candidate.AddressFamily == AddressFamily.InterNetwork);
            return firstLocalIpv4;
        }

        public event EventHandler<StatusEventArgs> StatusMessageChanged;

        public event EventHandler<NotificationEventArgs> NotificationReceived;

        /// <summary>
        /// Emits a status message to all subscribers connected to the remote PAL system.
        /// </summary>
        /// <param name="activityScopeId">The activity scope identifier that allows to optionally associate a scope with the status message.</param>
        /// <param name="statusMessage">The status message object that shall be emitted.</param>
        /// <example>This example shows how to publish status information to the message buffer of a remote PAL system. Data that can be retrieved by clients
        /// using <see cref="ActivitySession.StatusMessageChanged"/>.
        /// <code>
        ///   session.EmitStatusMessage(new StatusMessage("18C0B77B-9589-416c-A037-BB36A5E54712", "0807C1B2-0100-415E-9CA1-084626E083AF", "Move Progress: {1}%", 7.54));
        /// </code>
        /// </example>
        public void EmitStatusMessage(uint activitySessionId, StatusMessage statusMessage)
        {
            if (statusMessage == null)
                throw new ArgumentNullException("statusMessage");

            CheckConnected();
            Call(() => soapClient.EmitStatusMessage(activitySessionId, XmlObjectFactory.CreateStatusMessage(statusMessage)));
        }

        private void OnStatusMessageChanged(StatusEventArgs args)
        {
            var eventListener = StatusMessageChanged;
            if (eventListener != null)
            {
                eventListener(this, args);
            }
        }



        private void OnMachineObjectChanged(MachineObjectEventArgs args)
        {
            var eventListener = MachineObjectChanged;
            if (eventListener != null)
            {
                eventListener(this, args);
            }
        }

        public IEnumerable<Uri> GetSupportedStatusEndpoints(StatusSubscriptionData subscription)
        {
            if (subscription == null)
                throw new ArgumentNullException("subscription");

            CheckConnected();

            try
            {
                // The request names a udp URI on the local address with port 0 and the path
                // dataLogging/receiver, plus the topic number. The server answers with the
                // endpoints it supports for that topic.
                var localAddress = GetLocalAddress();
                var requestObject = new StatusSubscriptionType();
                var localEndpointBuilder = new UriBuilder();
                localEndpointBuilder.Scheme = "udp";
                localEndpointBuilder.Host = localAddress.ToString();
                localEndpointBuilder.Port = 0;
                localEndpointBuilder.Path = "dataLogging/receiver";
                var localEndpoint = localEndpointBuilder.Uri;
                requestObject.address = localEndpoint.ToString();
                requestObject.topicId = (int)subscription.Topic;

                List<Uri> foundEndpoints = new List<Uri>();
                // A null array from the service counts as no endpoints.
                foreach (var endpointString in Call(() => soapClient.GetSupportedStatusEndpoints(requestObject) ?? new string[0]))
                {
                    foundEndpoints.Add(new Uri(endpointString));
                }

                return foundEndpoints;
            }
            catch (UriFormatException)
            {
                // If any returned string is not a valid URI, the whole result is an empty array
                // rather than a partial list.
                return new Uri[] { };
            }
        }

        public void Notify(Notification notificationEvent)
        {
            try
            {
                // The conversion goes by enum member name, so a local Notification with no
                // webservice value of the same name throws ArgumentException. That exception, and
                // any ArgumentException raised by the call itself, becomes
                // PalOperationFailedException.
                var notificationValue = (PalPlusWebservice.Notification)Enum.Parse(typeof(PalPlusWebservice.Notification), notificationEvent.ToString());
                Call(() => soapClient.NotifyTopic(notificationValue));
            }
            catch (ArgumentException)
            {
                throw new PalOperationFailedException("Could not notify clients with the specified notification arguments.");
            }
        }

        public int AddDataLoggingSubscription(Guid clientId, StatusSubscriptionData subscription)
        {
            if (subscription == null)
                throw new ArgumentNullException("subscription");

            // A handler is registered with the status dispatcher only for a non-negative id, and a
            // negative id is returned to the caller unchanged. The whole sequence runs inside one
            // Call.
            return Call(() =>
                            {
                                Uri endpoint;
                                var subscriptionId = ApplySubscription(subscription, out endpoint);
                                if (subscriptionId >= 0)
                                {
                                    statusDispatcher.AddSubscriptionHandler(subscriptionId, endpoint, subscription);
                                }
                                return subscriptionId;
                            });
        }
        
        private int ApplySubscription(StatusSubscriptionData subscription, out Uri address)
        {
            int subscriptionId = -1;
            address = null;

            // Prefers the TCP receiver: it first asks the server to send to a tcp URI on the
            // connected host, at the receiver's port with the path dataLogging/receiver. If there
            // is no TCP receiver, or the server returns a negative id, it retries with a soap URI
            // on the service port with the path dataLogging/polling.
            TcpStatusSubscriptionReceiver receiver = (TcpStatusSubscriptionReceiver)
                        statusDispatcher.Receivers.FirstOrDefault(candidate => candidate is TcpStatusSubscriptionReceiver);
            if (receiver != null)
            {
                UriBuilder endpointBuilder = new UriBuilder();
                endpointBuilder.Scheme = "tcp";
                endpointBuilder.Host = connectionEndpoint.Host;
                endpointBuilder.Port = TcpStatusSubscriptionReceiver.Port;
                endpointBuilder.Path = "dataLogging/receiver";
                address = endpointBuilder.Uri;

                var requestObject = new StatusSubscriptionType();
                requestObject.address = address.ToString();
                requestObject.topicId = (int)subscription.Topic;

                subscriptionId = soapClient.AddDataLoggingSubscription(ClientId, requestObject);
            }
            if (subscriptionId < 0)
            {
                UriBuilder endpointBuilder = new UriBuilder();
                endpointBuilder.Scheme = "soap";
                endpointBuilder.Port = connectionEndpoint.Port;
                endpointBuilder.Host = ConnectedEndpoint.Host;
                endpointBuilder.Path = "dataLogging/polling";
                address = endpointBuilder.Uri;

                var requestObject = new StatusSubscriptionType();
                requestObject.address = address.ToString();
                requestObject.topicId = (int)subscription.Topic;

                // The id from this second request is returned as it is, so a negative value
                // reaches the caller when both attempts are refused.
                subscriptionId = soapClient.AddDataLoggingSubscription(ClientId, requestObject);
            }
            return subscriptionId;
        }
        
        public void RemoveDataLoggingSubscription(int subscriptionId)
        {
            // The local handler is removed before the server call, so it is gone even if that call
            // fails.
            statusDispatcher.RemoveSubscriptionHandler(subscriptionId);

            Call(() => soapClient.RemoveDataLoggingSubscription(subscriptionId));
        }
    }
}
