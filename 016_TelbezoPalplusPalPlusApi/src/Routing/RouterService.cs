/*
 * Hosts one WCF service instance that takes SOAP requests and relays them over client channels to
 * a remote machine endpoint or a scheduler endpoint. Eventing, locking, session and data-logging
 * calls are answered locally. Start opens the listening host and the eventing service. SetEndpoint
 * must then build the two outgoing proxies before ProcessMessage accepts any request. Data-logging
 * subscriptions are registered with StatusService, whose updates arrive in
 * ReceiveDataLoggingUpdate and are stored in a packet dictionary that GetDataLoggingUpdate reads
 * back. Both dictionaries are shared across concurrent calls and guarded by one lock object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Serialization;
using RobotResources = Telbezo.Palplus.PalPlusApi.PalPlusWebservice.RobotResources;

using NLog;

namespace Telbezo.Palplus.PalPlusApi.Routing
{
    /// <summary>
    /// One instance serves every call, and calls may run in parallel, so the shared dictionaries
    /// are guarded by lockHandle. AddressFilterMode.Any accepts messages whatever their To address,
    /// and MustUnderstand header checks are off so relayed headers do not fault the call.
    /// </summary>
    [ServiceBehavior(UseSynchronizationContext = false,
        Namespace = "http://telbezo.ch/pal3/api/v1/",
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple,
        AddressFilterMode = AddressFilterMode.Any,
        ValidateMustUnderstand = false)]
    internal sealed class RouterService : IRouterService, IDisposable
    {
        #region Inner members

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly string cacheVersion = string.Empty;

        private DataVersionType dataVersion;

        /// <summary>
        /// Subscriptions accepted by AddDataLoggingSubscription, keyed by the id StatusService
        /// returned; GetDataLoggingUpdate uses each stored topicId to filter packets.
        /// </summary>
        private readonly Dictionary<int, StatusSubscriptionType> statusSubscriptions = new Dictionary<int, StatusSubscriptionType>();

        /// <summary>
        /// Received data-logging packets, keyed by parameter name followed by object id; for
        /// example, parameter "Speed" on object 3 gives the key "Speed3".
        /// </summary>
        private readonly Dictionary<string, StatusTypePacket> dataLoggingPackets = new Dictionary<string, StatusTypePacket>();

        private readonly object lockHandle = new object();

        private bool disposed;

        /// <summary>
        /// Set only by SetEndpoint; ProcessMessage refuses requests until then.
        /// </summary>
        private bool started;

        private readonly IRoutingController controller;

        private ServiceHost serviceHost;

        private IRouterService machineServiceProxy;

        private IRouterService schedulerServiceProxy;

        private readonly EventingService eventingService;


        #endregion

        #region External API

        public RouterService(IRoutingController controller, EventingService eventingService)
        {
            if (eventingService == null) throw new ArgumentNullException("eventingService");
            if (controller == null) throw new ArgumentNullException("controller");

            this.eventingService = eventingService;
            this.controller = controller;
            // This is a process-wide setting that caps concurrent HTTP connections per host for
            // all outgoing clients, not only for this service.
            ServicePointManager.DefaultConnectionLimit = 10;
        }

        /// <summary>
        /// Gets the machine service proxy.
        /// </summary>
        /// <value>The machine service proxy.</value>
        private IRouterService MachineServiceProxy
        {
            get
            {
                // Null until SetEndpoint runs; in that case ThrowException raises a
                // CommunicationException instead of returning null.
                if (machineServiceProxy == null)
                    ThrowException<CommunicationException>("The routing service is not available.");
                return machineServiceProxy;
            }
        }

        /// <summary>
        /// Gets the scheduler service proxy.
        /// </summary>
        /// <value>The scheduler service proxy.</value>
        private IRouterService SchedulerServiceProxy
        {
            get
            {
                // Null until SetEndpoint runs, with the same CommunicationException as the machine
                // proxy.
                if (schedulerServiceProxy == null)
                    ThrowException<CommunicationException>("The routing service is not available.");
                return schedulerServiceProxy;
            }
        }

        public EventingService EventingService
        {
            get { return eventingService; }
        }

        internal void Start(IPEndPoint listeningEndpoint)
        {
            Exception ex = null;

            try
            {
                ITransportFactory transportFactory = controller.GetIncomingTransport();
                // The empty path makes the host root the base address, and the two endpoints below
                // are added relative to it under the same contract.
                var address = transportFactory.GetEndpointUri(listeningEndpoint.Address.ToString(), listeningEndpoint.Port, string.Empty);

                serviceHost = new ServiceHost(this, address);
                serviceHost.AddServiceEndpoint(typeof(IRouterService), transportFactory.CreateBinding(), "/PalPlusWebservice");
                serviceHost.AddServiceEndpoint(typeof(IRouterService), transportFactory.CreateBinding(), "/PalPlusSchedulerWebservice");
                // Faults sent to callers carry exception details; this relies on ServiceHost
                // having added its default ServiceDebugBehavior, which Find returns.
                serviceHost.Description.Behaviors.Find<ServiceDebugBehavior>().IncludeExceptionDetailInFaults = true;

                // Start also the event service.
                eventingService.Start(listeningEndpoint);

                // Start the service host.
                serviceHost.Open();
            }
            catch (InvalidOperationException e) { ex = e; }
            catch (CommunicationObjectFaultedException e) { ex = e; }
            catch (TimeoutException e) { ex = e; }

            // Only invalid-operation, faulted-object and timeout errors are wrapped; any other
            // exception passes through unwrapped.
            if (ex != null)
            {
                throw new PalOperationFailedException("Driver startup failed.", ex);
            }
        }

        internal void Stop()
        {
            // The eventing service is stopped first. A faulted host is skipped because Close on a
            // faulted communication object throws.
            eventingService.Stop();
            if (serviceHost != null && serviceHost.State != CommunicationState.Faulted)
            {
                serviceHost.Close();
            }
        }

        internal IMachineStatusService StatusService
        {
            get;
            set;
        }

        internal void SetEndpoint(string host, int port)
        {
            if (disposed)
                throw new ObjectDisposedException(ToString());
            if (host == null)
                throw new ArgumentNullException("host");
            // Both proxies share one binding from the outgoing transport and differ only in
            // endpoint path.
            ITransportFactory transportFactory = controller.GetOutgoingTransport();
            Binding binding = transportFactory.CreateBinding();

            // Create proxy for PalPlusWebservice
            var ws = new EndpointAddress(transportFactory.GetEndpointUri(host, port, "PalPlusWebservice"));
            var channel = new ChannelFactory<IRouterService>(binding, ws);
            // Turning off MustUnderstand checks lets replies carrying headers this client does not
            // process be accepted.
            channel.Endpoint.Behaviors.Add(new MustUnderstandBehavior(false));
            // The machine proxy gets a 20-minute operation timeout, while the scheduler proxy
            // keeps the binding's default.
            machineServiceProxy = channel.CreateChannel();
            ((IContextChannel)MachineServiceProxy).OperationTimeout = new TimeSpan(0,0,20,0);

            // Create proxy for PalPlusSchedulerWebservice
            var ss = new EndpointAddress(transportFactory.GetEndpointUri(host, port, "PalPlusSchedulerWebservice"));
            var schedulerChannel = new ChannelFactory<IRouterService>(binding, ss);
            schedulerChannel.Endpoint.Behaviors.Add(new MustUnderstandBehavior(false));
            schedulerServiceProxy = schedulerChannel.CreateChannel();

            started = true;
        }

        #endregion

        #region IRouterService members

        public StatusType GetDataLoggingUpdate(int subscriptionId)
        {
            var dataLoggingUpdate = new StatusType();
            StatusSubscriptionType subscription;
            lock (lockHandle)
            {
                // A known subscription gets only packets whose topic matches its topicId. An
                // unknown id, including one already removed, gets every stored packet regardless
                // of topic.
                if (statusSubscriptions.TryGetValue(subscriptionId, out subscription))
                {
                    var packetList = new List<StatusTypePacket>();
                    foreach (StatusTypePacket packet in dataLoggingPackets.Values)
                    {
                        if (packet.topicId == subscription.topicId)
                        {
                            packetList.Add(packet);
                        }
                    }
                    dataLoggingUpdate.Packet = packetList.ToArray();
                }
                else
                {
                    dataLoggingUpdate.Packet = dataLoggingPackets.Values.ToArray();
                }
            }
            return dataLoggingUpdate;
        }

        public GetEventMessagesResponse GetEventMessages(GetEventMessagesRequest request)
        {
            return eventingService.GetEventMessages(request);
        }

        public long GetEventMessageId()
        {
            return eventingService.GetEventMessageId();
        }

        /// <summary>
        /// Returns -1 when StatusService is unset, or when the address is null or does not start
        /// with "soap"; "udp" and "tcp" addresses are rejected the same way.
        /// </summary>
        public int AddDataLoggingSubscription(Guid clientId, StatusSubscriptionType subscription)
        {
            if (StatusService != null)
            {
                if (subscription.address != null && subscription.address.StartsWith("udp"))
                {
                    return -1;
                }
                if (subscription.address != null && subscription.address.StartsWith("tcp"))
                {
                    return -1;
                }
                if (subscription.address != null && subscription.address.StartsWith("soap"))
                {
                    // Registers under the controller's ClientId, not the clientId argument, with a
                    // local endpoint that calls ReceiveDataLoggingUpdate on each update. The
                    // returned id is both the key stored here and the value given back to the
                    // caller.
                    int subscriptionId = StatusService.AddDataLoggingSubscription(controller.ClientId,
                        new StatusSubscriptionData(DataLoggerEndpoint.CreateLocal(ReceiveDataLoggingUpdate), (SubscriptionTopics)subscription.topicId));
                    lock (lockHandle)
                    {
                        statusSubscriptions.Put(subscriptionId, subscription);
                    }
                    return subscriptionId;
                }
            }
            return -1;
        }

        public void RemoveDataLoggingSubscription(int subscriptionId)
        {
            // The local entry is dropped before StatusService is told, so from this point
            // GetDataLoggingUpdate for this id returns all packets.
            lock (lockHandle)
            {
                statusSubscriptions.Remove(subscriptionId);
            }
            StatusService.RemoveDataLoggingSubscription(subscriptionId);
        }

        public string[] GetProtocolInformation()
        {
            return new[] { "StatusPolling", "EventCallback" };
        }

        public bool LockResource(Guid clientId, RobotResources resource)
        {
            try
            {
                // The lock is granted whenever the controller allows maintenance access, whatever
                // the client or resource; any exception from the check yields false.
                if (controller.AllowMaintenanceAccess(true)) return true;
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        public bool UnlockResource(Guid clientId, RobotResources resource)
        {
            return true;
        }

        public bool CanLockResource(Guid clientId, RobotResources resource)
        {
            // Uses the same controller check with false and without LockResource's exception
            // handling, so errors from the check reach the caller.
            return controller.AllowMaintenanceAccess(false);
        }

        public Guid OpenClientSession(Guid clientId, string role, string description)
        {
            // Every session gets the controller's ClientId; the arguments are not used.
            return controller.ClientId;
        }

        public void CloseClientSession(Guid clientId)
        {
        }


        private bool IsCacheValid
        {
            // True only after GetDataVersion has stored a version whose runtimeId equals
            // cacheVersion.
            get { return dataVersion != null && dataVersion.runtimeId == cacheVersion; }
        }

        public DataVersionType GetDataVersion()
        {
            // Each call fetches from the machine proxy and overwrites the stored version that
            // IsCacheValid checks; before SetEndpoint it throws CommunicationException.
            return dataVersion = MachineServiceProxy.GetDataVersion();
        }

        #endregion

        #region Private members

        public Message ProcessMessage(Message requestMessage)
        {
            if (disposed) throw new ObjectDisposedException(ToString());
            if (!started) throw new InvalidOperationException("RouterService has not been started yet.");

            // A message can be read only once, so a buffered copy is made and a new message is
            // taken from it. The buffer size is left to the limits of the incoming binding.
            MessageBuffer messageBuffer = requestMessage.CreateBufferedCopy(int.MaxValue);

            // Consume a requestMessage for the robot.
            // Return a requestMessage from the robot.
            return RelayMessage(messageBuffer.CreateMessage());
        }

        private Message RelayMessage(Message requestMessage)
        {
            try
            {
                // Routes by the To header path: "/PalPlusSchedulerWebservice" starts with
                // "/PalPlusScheduler" and goes to the scheduler proxy, while "/PalPlusWebservice"
                // and any other path go to the machine proxy.
                if ((requestMessage.Headers.To.AbsolutePath).StartsWith("/PalPlusScheduler"))
                {
                    return SchedulerServiceProxy.ProcessMessage(requestMessage);
                }
                return MachineServiceProxy.ProcessMessage(requestMessage);
            }
            catch (Exception ex)
            {
                // Any failure, including a missing To header or a missing proxy, becomes a fault
                // message rather than an exception. For example, a missing proxy yields the reason
                // "PalOperationFailedException: CommunicationException: The routing service is not
                // available."
                return GenerateException("PalOperationFailedException", ex.Message);
            }
        }

        private static Message GenerateException(string exceptionType, string message)
        {
            // Builds a SOAP 1.2 fault with the Receiver code and a reason made of the type name
            // and the message; the trailing empty string is the fault action.
            return Message.CreateMessage(
                MessageVersion.Soap12WSAddressing10,
                new FaultCode(
                    System.Web.Services.Protocols.Soap12FaultCodes.ReceiverFaultCode.Name,
                    System.Web.Services.Protocols.Soap12FaultCodes.ReceiverFaultCode.Namespace),
                string.Format("{0}: {1}", exceptionType, message), string.Empty);
        }

        private static void ThrowException<TException>(string message) where TException : Exception
        {
            // The generic argument only supplies the name prefix, and the thrown type is always
            // CommunicationException; for example, ThrowException<CommunicationException> gives
            // "CommunicationException: The routing service is not available."
            throw new CommunicationException(string.Format("{0}: {1}", typeof(TException).Name, message));
        }

        #endregion

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Stop runs only on an explicit Dispose; from the finalizer the instance is just
                // marked disposed.
                if (disposing)
                {
                    Stop();
                }
                disposed = true;
            }
        }

        ~RouterService()
        {
            Dispose(false);
        }

        #endregion

        private void ReceiveDataLoggingUpdate(object data)
        {
            // This is the StatusService callback; the cast throws InvalidCastException if anything
            // other than a DataLoggingPacket arrives.
            var dataPacket = (DataLoggingPacket) data;

            StatusTypePacket statusPacket;
            if (dataPacket.IsValid)
            {
                lock (lockHandle)
                {
                    // The timestamp is sent as DateTime ticks and the topic as its integer value,
                    // which matches the topicId that subscriptions filter on.
                    statusPacket = new StatusTypePacket
                    {
                        name = dataPacket.ParameterName,
                        objectId = dataPacket.ObjectId.ToString(),
                        timestamp = dataPacket.TimeStamp.Ticks,
                        topicId = (int) dataPacket.Topic,
                        Items = new object[] {dataPacket.Data}
                    };
                    dataLoggingPackets.Put(dataPacket.ParameterName + dataPacket.ObjectId, statusPacket);
                }
            }
            else
            {
                // Invalid packets are logged and dropped, and a null payload is reported as
                // "unknown".
                string dataType = "unknown";
                if (dataPacket.Data != null)
                {
                    dataType = dataPacket.Data.GetType().Name;
                }
                logger.Error("Cannot handle DataLoggingUpdate. Invalid  DataPacket data type {0}", dataType);
            }
        }
    }
}
