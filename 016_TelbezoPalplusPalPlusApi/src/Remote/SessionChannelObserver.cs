namespace Telbezo.Palplus.PalPlusApi.Remote
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

    /// <summary>
    /// Implements a channel observer which uses sessions to determine the state
    /// of the connection. It binds to the <see cref="IClientChannel.Faulted"/> event,
    /// which is called when a session becomes faulted (e.g. connection lost).
    /// </summary>
    /// <remarks>
    /// This class implements session-full invocation.
    /// </remarks>
    internal class SessionChannelObserver : IChannelObserver
    {
        private readonly RemotePalPlusMachineService machineService;
        private TimeSpan openTimeout;

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionChannelObserver"/> class.
        /// </summary>
        /// <param name="machineService">The machine service.</param>
        public SessionChannelObserver(RemotePalPlusMachineService machineService)
        {
            if (machineService == null)
            {
                throw new ArgumentNullException("machineService");
            }

            this.machineService = machineService;
        }

        /// <summary>
        /// Starts the channel observer's watch loop.
        /// </summary>
        public void Start()
        {
        }

        /// <summary>
        /// Stops the channel observer's watch loop and all activity.
        /// </summary>
        public void Stop()
        {
        }

        /// <summary>
        /// Observation begins when the client proxy was initialized.
        /// </summary>
        public void BeginObserve(PalPlusMachineWebserviceSoapClient clientProxy)
        {
            // Handlers must be removed in EndObserve with the same method groups, otherwise the
            // proxy keeps this observer alive and faults are reported twice.
            clientProxy.InnerChannel.Faulted += this.HandleChannelFaulted;
            clientProxy.InnerChannel.Opened += this.InnerChannel_Opened;
            clientProxy.InnerChannel.Opening += this.InnerChannelOnOpening;
            // Keeps the caller's timeout so it can be restored after opening; until then calls are
            // limited to 10 seconds.
            this.openTimeout = clientProxy.InnerChannel.OperationTimeout;
            clientProxy.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(10);
        }

        private void InnerChannelOnOpening(object sender, EventArgs eventArgs)
        {
            var channel = (IClientChannel)sender;
            // Each reopening uses the short 10 second timeout, so a failed connect is detected
            // quickly.
            channel.OperationTimeout = TimeSpan.FromSeconds(10);
        }

        private void InnerChannel_Opened(object sender, EventArgs e)
        {
            var channel = (IClientChannel)sender;
            // Once open, the saved timeout is restored so long-running calls are not cut off at 10
            // seconds.
            channel.OperationTimeout = this.openTimeout;
        }

        /// <summary>
        /// Stops observation of a given client proxy.
        /// </summary>
        public void EndObserve(PalPlusMachineWebserviceSoapClient clientProxy)
        {
            clientProxy.InnerChannel.Faulted -= this.HandleChannelFaulted;
            clientProxy.InnerChannel.Opened -= this.InnerChannel_Opened;
            clientProxy.InnerChannel.Opening -= this.InnerChannelOnOpening;
        }

        private void HandleChannelFaulted(object sender, EventArgs e)
        {
            var channel = (IClientChannel)sender;

            var state = channel.State;

            // Without AutoReconnect a fault is not recorded here.
            if (this.machineService.AutoReconnect
                && state == CommunicationState.Faulted)
            {
                this.machineService.ChannelState = ChannelState.Faulted;
                this.machineService.LostUnderlyingConnection = true;
            }
        }

        /// <summary>
        /// Releases all resources of this instance.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
