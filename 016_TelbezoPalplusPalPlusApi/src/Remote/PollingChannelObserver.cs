namespace Telbezo.Palplus.PalPlusApi.Remote
{
    using System;
    using System.Net.Sockets;
    using System.ServiceModel;
    using System.Threading;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
    using Notification = Telbezo.Palplus.Base.Notification;
    using NLog;

    /// <summary>
    /// Implements a channel observer which continously invokes the
    /// keep alive webservice method from the service provider side.
    /// </summary>
    /// <remarks>
    /// This class implements session-less invocation, which is currently
    /// used to interact with the PAL+ service bridge.
    /// </remarks>
    internal class PollingChannelObserver : IChannelObserver
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Background thread, so it does not keep the process alive; it is created once and Start
        /// may only be called once.
        /// </summary>
        private readonly Thread keepAliveThread;
        private readonly RemotePalPlusMachineService machineService;
        /// <summary>
        /// Volatile because Stop writes it from another thread while the keep-alive loop reads it.
        /// </summary>
        private volatile int keepAliveRetries;
        private bool isStopped;

        /// <summary>
        /// Initializes a new instance of the <see cref="PollingChannelObserver"/> class.
        /// </summary>
        /// <param name="machineService">The machine service.</param>
        public PollingChannelObserver(RemotePalPlusMachineService machineService)
        {
            if (machineService == null)
            {
                throw new ArgumentNullException("machineService");
            }

            this.machineService = machineService;

            // Open keep-alive thread.
            this.keepAliveThread = new Thread(this.RunKeepAlive)
            {
                IsBackground = true
            };
        }

        /// <summary>
        /// Starts the channel observer's watch loop.
        /// </summary>
        public void Start()
        {
            this.keepAliveThread.Start();
        }

        /// <summary>
        /// Stops the channel observer's watch loop and all activity.
        /// </summary>
        public void Stop()
        {
            // The loop sees this on its next pass, which can be up to the 5 second sleep later.
            this.isStopped = true;

            // Important: Signal regular channel exit.
            this.keepAliveRetries = int.MaxValue;
        }

        /// <summary>
        /// Observation begins when the client proxy was initialized.
        /// </summary>
        public void BeginObserve(PalPlusMachineWebserviceSoapClient clientProxy)
        {
        }

        /// <summary>
        /// Stops observation of a given client proxy.
        /// </summary>
        public void EndObserve(PalPlusMachineWebserviceSoapClient clientProxy)
        {
        }

        /// <summary>
        /// Releases all resources of this instance.
        /// </summary>
        public void Dispose()
        {
        }
       
        private void RunKeepAlive()
        {
            try
            {
                this.RunKeepAliveInternal();
            }
            catch (Exception ex)
            {
                logger.FatalException("Unhandled exception occurred.", ex);
                // Rethrowing on a background thread ends the process under default .NET
                // unhandled-exception policy.
                throw;
            }
        }

        private void RunKeepAliveInternal()
        {
            PalPlusMachineWebserviceSoapClient keepAliveProxy = null;
            EndpointAddress lastAddress = null;

            while (!this.machineService.IsDisposed && !this.isStopped)
            {
                var proxy = this.machineService.ClientProxy;

                var state = this.machineService.ChannelState;

                // Keep-alive runs only on opened or faulted channels; faulted is included so a
                // successful call can trigger reconnection.
                if (state != ChannelState.Opened
                    && state != ChannelState.Faulted)
                {
                    Thread.Sleep(5000);
                    continue;
                }

                if (proxy == null)
                {
                    Thread.Sleep(5000);
                    continue;
                }

                // A separate proxy is used for keep-alive and rebuilt when missing, when the
                // endpoint address changed, or when the main or keep-alive proxy faulted.
                if (keepAliveProxy == null || 
                    keepAliveProxy.State == CommunicationState.Faulted ||
                    !object.Equals(lastAddress, proxy.Endpoint.Address) ||
                    proxy.State == CommunicationState.Faulted)
                {
                    keepAliveProxy =
                        ((IClientProxyFactory<PalPlusMachineWebserviceSoapClient>)this.machineService).CreateProxy(
                            lastAddress = this.machineService.ClientProxy.Endpoint.Address);

                    // A 10 second timeout keeps a dead connection from blocking the loop for the
                    // binding's 5 minute default.
                    keepAliveProxy.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 0, 10);
                }

                // perform actual keep alive call...
                Exception keepAliveEx = null;

                try
                {
                    keepAliveProxy.KeepAlive(this.machineService.ClientId);

                    // A successful call resets the failure count.
                    this.keepAliveRetries = 0;

                    // Reconnect when channel was faulted in another place.
                    if (this.machineService.ChannelState == ChannelState.Faulted)
                    {
                        // The server answered, so a channel marked faulted elsewhere can be
                        // reopened.
                        this.machineService.Reconnect();
                    }
                }
                catch (TimeoutException ex)
                {
                    keepAliveEx = ex;
                }
                catch (SocketException ex)
                {
                    keepAliveEx = ex;
                }
                catch (CommunicationException ex)
                {
                    keepAliveEx = ex;
                }

                if (keepAliveEx != null)
                {
                    // Uses the state read before the call, so an already faulted channel is not
                    // marked again; a client-initiated close is not treated as a lost connection.
                    if (this.machineService.AutoReconnect 
                            && state != ChannelState.Faulted 
                            && this.machineService.ChannelState != ChannelState.Closing 
                            && this.machineService.ChannelState != ChannelState.Closed)
                    {
                        // If AutoReconnect is enabled and we aren't already faulted, something
                        // went wrong while the client has not initiated the closing.
                        this.machineService.ChannelState = ChannelState.Faulted;
                        this.machineService.LostUnderlyingConnection = true;
                    }

                    // Three failures are counted first; from the fourth consecutive failure on,
                    // this branch runs every 5 seconds until a call succeeds.
                    if (this.keepAliveRetries >= 3)
                    {
                        // did not receive any keep alive command, assume not connected
                        if (!this.machineService.AutoReconnect &&
                            this.machineService.ChannelState != ChannelState.Closing &&
                            this.machineService.ChannelState != ChannelState.Closed)
                        {
                            // If there is no AutoReconnect enabled, but an error occurs, notify
                            // the user about the error in that place, implicating that the the channel 
                            // is now faulted.
                            this.machineService.OnNotificationReceived(
                                new NotificationEventArgs(Notification.ConnectionLostError));
                        }
                        else if (this.machineService.AutoReconnect && state != ChannelState.Faulted)
                        {
                            // If AutoReconnect is enabled and we aren't already faulted, something
                            // went wrong.
                            this.machineService.ChannelState = ChannelState.Faulted;
                            this.machineService.LostUnderlyingConnection = true;
                        }

                        // Re-reads the state, which may have just been set to Faulted above.
                        if (this.machineService.ChannelState == ChannelState.Faulted)
                        {
                            // Interrupt waiting activity execution calls as the communication partner
                            // is effectively lost.
                            this.machineService.InterruptAllWaitingActivityExecuteAsyncCalls();
                        }
                    }
                    else
                    {
                        this.keepAliveRetries++;

                        logger.Info("Keep-alive call failed, retries {0}", this.keepAliveRetries);
                    }
                }

                // Poll period: roughly 5 seconds plus the call time between keep-alives.
                Thread.Sleep(5000);
            }

            logger.Debug("Keep-alive terminated normally.");
        }
    }
}
