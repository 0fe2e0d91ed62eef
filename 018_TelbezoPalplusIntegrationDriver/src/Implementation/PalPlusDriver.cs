using System;
using System.Linq;
using System.Net;
using Microsoft.Win32;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Routing;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// Common part of the direct and the scheduled driver: the machine services it was created on, the
    /// service locator its services register in, the client id it works under, the connection and the
    /// driver state. Subclasses fill in what happens on startup, connect and disconnect.
    /// </summary>
    internal abstract class PalPlusDriver : IPalPlusDriver, IClientContext, IRoutingController
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly IMachineRemoteService remoteService;
        private readonly IMachineStatusService machineStatusService;
        private StatusMessage lastStatusMessage;
        private RouterService router;
        private bool isRunning;
        protected bool disposed;

        #region Construction

        protected PalPlusDriver(string description, IServiceFactory factory)
        {
            if (factory == null) throw new ArgumentNullException("factory");

            Description = description;
            PalPlusServices = factory;
            ClientId = Guid.NewGuid();
            HostAddress = new PalRemoteAddress();
            EnableKeepAlive = true;

            remoteService = factory.GetService<IMachineRemoteService>();
            machineStatusService = factory.GetService<IMachineStatusService>();

            ServiceLocator = new ServiceLocator(this);
            Features = new SupportedFeatures(this);
            TrayConfiguration = new TraySystemConfiguration(factory.GetService<IMachineDataService>());
            NotificationProcessor = new NotificationProcessor(this, machineStatusService);
            SignalProcessor = new SignalProcessor(this, machineStatusService);
            RobotInformationCenter = new RobotInformationCenter(this);

            remoteService.ConnectionStateChanged += HandleConnectionStateChanged;
            machineStatusService.StatusMessageChanged += HandleStatusMessageChanged;
        }

        #endregion Construction

        #region Properties

        internal string Description { get; private set; }

        /// <summary>The machine services the driver was created on.</summary>
        internal IServiceFactory PalPlusServices { get; private set; }

        internal ServiceLocator ServiceLocator { get; private set; }

        public IServiceLocator Services
        {
            get { return ServiceLocator; }
        }

        /// <summary>The id the driver works under on the machine; a recovered connection takes the stored one.</summary>
        public Guid ClientId { get; private set; }

        /// <summary>Where clients reach this driver; the client/server configuration carries it.</summary>
        internal PalRemoteAddress HostAddress { get; private set; }

        internal SupportedFeatures Features { get; private set; }

        internal TraySystemConfiguration TrayConfiguration { get; private set; }

        internal NotificationProcessor NotificationProcessor { get; private set; }

        internal SignalProcessor SignalProcessor { get; private set; }

        internal RobotInformationCenter RobotInformationCenter { get; private set; }

        internal bool EnableKeepAlive { get; set; }

        /// <summary>True where the driver runs on the offline (simulated) machine services.</summary>
        internal bool IsOfflineSimulation
        {
            get { return PalPlusServices.Any(setup => setup.ServiceType == typeof(IMachineOfflineService)); }
        }

        internal bool IsConnected
        {
            get { return remoteService.IsConnected; }
        }

        internal ConnectionState ConnectionState
        {
            get { return remoteService.ConnectionState; }
        }

        public bool IsRunning
        {
            get { return isRunning; }
        }

        public PalPlusDriverState DriverStatus
        {
            get
            {
                if (!remoteService.IsConnected)
                {
                    return PalPlusDriverState.Disconnected;
                }
                if (IsBusy)
                {
                    return PalPlusDriverState.Busy;
                }
                return IsProcessing ? PalPlusDriverState.Running : PalPlusDriverState.Ready;
            }
        }

        /// <summary>The last status message the machine sent for this client, or null.</summary>
        protected internal virtual StatusMessage StatusMessage
        {
            get { return lastStatusMessage; }
        }

        protected virtual bool IsBusy
        {
            get { return false; }
        }

        protected virtual bool IsProcessing
        {
            get { return false; }
        }

        #endregion Properties

        #region Events

        public event EventHandler<DriverStatusEventArgs> DriverStatusChanged;

        internal event EventHandler<StatusMessageEventArgs> StatusMessageChanged;

        internal event EventHandler ConnectDriver;

        internal event EventHandler DisconnectDriver;

        protected void OnDriverStatusChanged(DriverStatusEventArgs e)
        {
            var handler = DriverStatusChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion Events

        #region Startup, connect

        public void Startup(IPEndPoint driverEndpoint)
        {
            if (driverEndpoint != null)
            {
                HostAddress.Host = driverEndpoint.Address.ToString();
                HostAddress.Port = driverEndpoint.Port;
            }
            // Clients reach the robot through the driver: the router serves both web services on the driver's
            // endpoint and relays to the robot. A simulated machine has no controller to relay to.
            if (driverEndpoint != null && !IsOfflineSimulation)
            {
                router = new RouterService(this, new EventingService(GetIncomingTransport())) { StatusService = machineStatusService };
                router.Start(driverEndpoint);
            }
            StartupInternal(driverEndpoint);
            isRunning = true;
            logger.Info("Driver {0} started.", Description);
        }

        public void Shutdown()
        {
            if (remoteService.IsConnected)
            {
                Disconnect();
            }
            ShutdownInternal();
            if (router != null)
            {
                router.Dispose();
                router = null;
            }
            isRunning = false;
            logger.Info("Driver {0} shut down.", Description);
        }

        public RemoteAddress GetHostAddress()
        {
            return new RemoteAddress(HostAddress);
        }

        internal void Connect(string host, int port, string role)
        {
            remoteService.Connect(host, port, role, Description);
            // The machine knows the driver by the id its session was opened with (the server may hand out another).
            var remote = remoteService as RemotePalPlusMachineService;
            if (remote != null)
            {
                ClientId = remote.ClientId;
            }
            Features.Validate();
            if (router != null)
            {
                router.SetEndpoint(host, port);
            }
            ConnectInternal(host, port, role);

            var handler = ConnectDriver;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            OnDriverStatusChanged(new DriverStatusEventArgs(DriverStatus));
        }

        internal void Disconnect()
        {
            DisconnectInternal();

            var handler = DisconnectDriver;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            remoteService.Disconnect();
            OnDriverStatusChanged(new DriverStatusEventArgs(DriverStatus));
        }

        /// <summary>Hands the jobs of an earlier client id to this driver; only the scheduled driver has any.</summary>
        internal virtual void Recover(Guid clientId)
        {
        }

        /// <summary>Whether maintenance may run now; the scheduled driver asks its lock manager.</summary>
        public virtual bool AllowMaintenanceAccess(bool verifyLock)
        {
            return true;
        }

        /// <summary>The transport clients reach the driver's router with: that of its host address.</summary>
        public ITransportFactory GetIncomingTransport()
        {
            return RemoteMachineServiceFactory.CreateTransport(HostAddress.TransportProtocol);
        }

        /// <summary>The transport the router relays to the robot with: the driver's own.</summary>
        public ITransportFactory GetOutgoingTransport()
        {
            return remoteService.TransportFactory;
        }

        protected virtual void StartupInternal(IPEndPoint driverEndpoint)
        {
        }

        protected virtual void ShutdownInternal()
        {
        }

        protected virtual void ConnectInternal(string host, int port, string role)
        {
        }

        protected virtual void DisconnectInternal()
        {
        }

        #endregion Startup, connect

        #region Client id store

        /// <summary>Stores the current client id under the instance name, so a later connect can recover it.</summary>
        internal void StoreClientId(string instanceName)
        {
            using (RegistryKey key = DriverRegistry.GetClientIDsRegistryKey())
            {
                key.SetValue(instanceName ?? string.Empty, ClientId.ToString());
            }
        }

        /// <summary>The client id stored under the instance name, or Guid.Empty when none is stored.</summary>
        internal Guid RecoverClientId(string instanceName)
        {
            using (RegistryKey key = DriverRegistry.GetClientIDsRegistryKey())
            {
                Guid clientId;
                string value = key.GetValue(instanceName ?? string.Empty) as string;
                return Guid.TryParse(value, out clientId) ? clientId : Guid.Empty;
            }
        }

        internal void RemoveClientId(string instanceName)
        {
            using (RegistryKey key = DriverRegistry.GetClientIDsRegistryKey())
            {
                key.DeleteValue(instanceName ?? string.Empty, false);
            }
        }

        #endregion Client id store

        #region Handlers

        private void HandleConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            OnDriverStatusChanged(new DriverStatusEventArgs(DriverStatus));
        }

        private void HandleStatusMessageChanged(object sender, StatusEventArgs e)
        {
            if (e.StatusMessage == null)
            {
                return;
            }
            lastStatusMessage = e.StatusMessage;

            var handler = StatusMessageChanged;
            if (handler != null)
            {
                handler(this, new StatusMessageEventArgs(e.StatusMessage.GetLocalizedMessage()));
            }
        }

        #endregion Handlers

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                remoteService.ConnectionStateChanged -= HandleConnectionStateChanged;
                machineStatusService.StatusMessageChanged -= HandleStatusMessageChanged;
                if (router != null)
                {
                    router.Dispose();
                }
                SignalProcessor.Close();
                NotificationProcessor.DisableNotifications();
                RobotInformationCenter.Dispose();
                ServiceLocator.Dispose();
            }
            disposed = true;
        }

        #endregion IDisposable
    }
}
