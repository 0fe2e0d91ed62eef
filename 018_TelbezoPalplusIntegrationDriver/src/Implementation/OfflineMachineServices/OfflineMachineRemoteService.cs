/*
 * Implements the machine remote service without touching a machine: availability checks always
 * succeed, and Connect and Disconnect only switch the connection and channel states, record or
 * clear the endpoint, and raise ConnectionStateChanged with the old and new states. Event consumer
 * registration is only logged, and the connection context answers every check with true.
 */
using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.OfflineMachineServices
{

  /// <summary>
  /// Provides a DriverService Interface to a set of instances
  /// </summary>
  internal class OfflineMachineRemoteService : IMachineRemoteService
  {
        static readonly Logger logger = LogManager.GetLogger(typeof(OfflineMachineRemoteService).FullName);

        /// <summary>
        /// Starts disconnected with a closed channel; AutoReconnect stays false until a caller sets
        /// it.
        /// </summary>
        internal OfflineMachineRemoteService()
        {
            this.ConnectionState = ConnectionState.NotConnected;
            this.ChannelState = ChannelState.Closed;
            this.ConnectionContext = new OfflineConnectionContext();
        }

        public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;
        public event EventHandler<ConnectionProgressEventArgs> ConnectionProgressUpdated;


        public ClientCheckResult CheckAvailability(string host, int port, string role)
        {
            return ClientCheckResult.Success;
        }

        public ClientCheckResult CheckAvailability(string host, int port, string role, out string information)
        {
            information = string.Empty;
            return ClientCheckResult.Success;
        }

        public void Connect(string host, int port, string role, string description)
        {
            this.endpoint = new UriBuilder { Host = host, Scheme = "http", Port = port }.Uri;

            // The prior state is captured before it is overwritten so the event reports the
            // transition; a second Connect raises Connected to Connected.
            var oldConnectionState = this.ConnectionState;
            this.ConnectionState = ConnectionState.Connected;
            this.ChannelState = ChannelState.Open;
            ConnectionStateChanged?.Invoke(this, new ConnectionStateEventArgs(oldConnectionState, this.ConnectionState));
        }

        public void Disconnect()
        {
            this.endpoint = null;
            // As in Connect, the prior state is captured first, and disconnecting while already
            // disconnected still raises the event.
            var oldConnectionState = this.ConnectionState;
            this.ConnectionState = ConnectionState.NotConnected;
            this.ChannelState = ChannelState.Closed;
            ConnectionStateChanged?.Invoke(this, new ConnectionStateEventArgs(oldConnectionState, this.ConnectionState));
        }

        public bool IsConnected { get { return this.ConnectionState == ConnectionState.Connected; } }

        public ConnectionState ConnectionState { get; set; }

        public ChannelState ChannelState { get; set; }

        Uri endpoint;

        public Uri ConnectedEndpoint { get { return this.endpoint; } }

        public bool AutoReconnect { get; set; }

        /// <summary>
        /// The consumer is not stored, so it is never called.
        /// </summary>
        public void RegisterEventConsumer(string type, Action<object, object> consumer)
        {
            logger.Debug("RegisterEventConsumer {0}", type);
        }

        public void UnregisterEventConsumer(string type)
        {
            logger.Debug("UnregisterEventConsumer {0}", type);
        }

        public ITransportFactory TransportFactory
        {
            // Each read creates a new factory instance.
            get { return new HttpTransportFactory(); }
        }

        public IConnectionContext ConnectionContext { get; set; }
    }

    /// <summary>
    /// Connection context whose Check and CheckOrWait both return true at once, without waiting.
    /// </summary>
    class OfflineConnectionContext : IConnectionContext
    {
        public bool CheckOrWait()
        {
            return true;
        }

        public bool Check()
        {
            return true;
        }
    }
}
