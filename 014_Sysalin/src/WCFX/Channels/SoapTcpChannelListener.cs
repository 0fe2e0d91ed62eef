/*
 * Accepts soap.tcp session channels for one endpoint URI and hands them to Accept. The constructor
 * takes the binding element's buffer, size, transfer mode, timeout and compression settings and
 * builds the optional security and stream upgrade providers. OnOpen opens those providers and then
 * registers the listener with its port; OnClose and OnAbort take the registration away again.
 * While the listener is registered, each openChannel request reaches CreateChannel. CreateChannel
 * negotiates content types, builds the channel through the subclass's OnCreateChannel, binds the
 * channel to the requesting connection and queues it for Accept.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Listens for soap.tcp channels to one endpoint URI. Opening registers the endpoint with the
    /// service channel of its address and port (SoapTcpPort); each openChannel request for the
    /// endpoint creates a channel on the requesting connection (CreateChannel), which the listener
    /// then hands to Accept.
    /// </summary>
    internal abstract class SoapTcpChannelListener<TChannel> : SoapTcpChannelListenerBase<TChannel>, ISoapTcpChannelListener
        where TChannel : class, IChannel
    {
        /// <summary>
        /// One buffer pool, sized from the binding's pool and single-buffer limits, shared by every
        /// channel this listener creates.
        /// </summary>
        private readonly BufferManager _bufferManager;
        private readonly long _maxReceivedMessageSize;
        private readonly TransferModeX _transferMode;
        private readonly int _inactivityTimeoutMinutes;
        private readonly TransportCompression _transportCompression;
        private readonly int _transportCompressionLevel;
        private readonly TransportSecurityProvider _securityProvider;
        private readonly StreamUpgradeProvider _streamUpgrade;
        /// <summary>
        /// Set by OnOpen from the port registration; null until the listener has opened.
        /// </summary>
        private SoapTcpServiceChannelImpl _serviceChannel;

        internal SoapTcpServiceChannelImpl ServiceChannel
        {
            get { return _serviceChannel; }
        }

        protected SoapTcpChannelListener(SoapTcpTransportBindingElement bindingElement, BindingContext context)
            : base(bindingElement, context)
        {
            _bufferManager = BufferManager.CreateBufferManager(bindingElement.MaxBufferPoolSize, bindingElement.MaxBufferSize);
            _maxReceivedMessageSize = bindingElement.MaxReceivedMessageSize;
            _transferMode = bindingElement._transferMode;
            _inactivityTimeoutMinutes = bindingElement.InactivityTimeoutMinutes;
            _transportCompression = bindingElement.TransportCompression;
            _transportCompressionLevel = bindingElement.TransportCompressionLevel;

            TransportSecurity transportSecurity = bindingElement.Security.GetTransportSecurity();
            // The security and upgrade providers stay null when the binding has none, and every
            // later use checks for null first.
            if (transportSecurity != null) _securityProvider = transportSecurity.BuildServerSecurityProvider(context);

            // Remove returns the upgrade element and also takes it out of the binding parameters,
            // so this listener consumes it.
            StreamUpgradeBindingElement upgrade = context.BindingParameters.Remove<StreamUpgradeBindingElement>();
            if (upgrade != null) _streamUpgrade = upgrade.BuildServerStreamUpgradeProvider(context);
        }

        /// <summary>
        /// Each concrete listener builds its own channel type here. CreateChannel casts the result
        /// to TChannel, so the returned object must also be a TChannel.
        /// </summary>
        protected abstract SoapTcpDuplexChannel OnCreateChannel(MessageEncoder messageEncoder, MessageEncoderSelector messageEncoderSelector, BufferManager bufferManager, EndpointAddress localAddress, EndpointAddress remoteAddress, Uri via, TransferModeX transferMode, long maxReceivedMessageSize);

        #region ISoapTcpChannelListener

        public StreamUpgradeProvider StreamUpgrade
        {
            get { return _streamUpgrade; }
        }

        public TransportSecurityProvider SecurityProvider
        {
            get { return _securityProvider; }
        }

        public TransportCompression TransportCompression
        {
            get { return _transportCompression; }
        }

        public int TransportCompressionLevel
        {
            get { return _transportCompressionLevel; }
        }

        /// <summary>
        /// Opens a channel for the content types the client offers (in its order) that this
        /// endpoint's encoders take; the channel sends with the first of them. The connection
        /// takes this endpoint's inactivity timeout.
        /// </summary>
        public SoapTcpChannelSettings CreateChannel(SoapTcpChannelSettings settings, SoapTcpConnection connection)
        {
            // Opening is accepted as well as Opened, because OnOpen registers with the port before
            // the state becomes Opened, and requests can arrive from that moment.
            if (State != CommunicationState.Opened && State != CommunicationState.Opening)
                throw new CommunicationException("The endpoint is not listening.");

            MessageEncoder sessionEncoder;
            // Encoders that cannot build a session encoder throw NotSupportedException, and the
            // factory's plain encoder is used in its place.
            try
            {
                sessionEncoder = _messageEncoderFactory.CreateSessionEncoder();
            }
            catch (NotSupportedException)
            {
                sessionEncoder = _messageEncoderFactory.Encoder;
            }

            // The selector holds one encoder per configured encoding and picks the one that takes
            // a given content type.
            MessageEncoder[] encoders = new MessageEncoder[_messageEncodingSet.Length];
            for (int i = 0; i < encoders.Length; i++) encoders[i] = _messageEncodingSet[i].Encoder;
            MessageEncoderSelector selector = new MessageEncoderSelector(encoders);

            SoapTcpChannelSettings accepted = new SoapTcpChannelSettings();
            accepted.TargetWSURI = settings.TargetWSURI;
            MessageEncoder sendEncoder = null;
            // Example: the client offers [A, B, C], the session encoder takes none of them, and
            // the selector takes B and C. The accepted list is then [B, C] in the offered order,
            // and the channel sends with B's encoder.
            foreach (string mimeType in settings.MimeTypes)
            {
                MessageEncoder encoder = sessionEncoder.IsContentTypeSupported(mimeType) ? sessionEncoder : selector.SelectEncoder(mimeType);
                if (encoder == null) continue;
                accepted.MimeTypes.Add(mimeType);
                if (sendEncoder == null) sendEncoder = encoder;
            }
            if (sendEncoder == null)
                throw new FaultException<ServiceChannelException>(new ServiceChannelException(ServiceChannelErrorCode.CONTENT_NEGOTIATION_FAILED, 0, "None of the offered content types is supported by " + Uri), "Content negotiation failed.");

            // The remote address is null, and both the local address and via are the listener's
            // own URI.
            SoapTcpDuplexChannel channel = OnCreateChannel(sendEncoder, selector, _bufferManager, new EndpointAddress(Uri), null, Uri, _transferMode, _maxReceivedMessageSize);
            SoapTcpChannelContext context = new SoapTcpChannelContext(connection, channel, sendEncoder, accepted);
            // Registration gives the context its channel id. The session passed to SetSession is
            // read from the same context, and Init then links the context back to the channel and
            // its encoder.
            context.ChannelID = connection.RegisterChannel(context);
            channel.SetSession(context.Session);
            channel.Init(context);

            // Both the configured timeout and the running counter are reset to this endpoint's
            // value, so the channel opened last on a connection sets that connection's timeout.
            connection.InactivityTimeoutMinutes = connection.InactivityCounter = _inactivityTimeoutMinutes;

            // A false return means the channel was not queued for Accept. The channel is then
            // taken off the connection and the client gets an unknown-endpoint fault instead.
            if (!EnqueueAcceptedChannel((TChannel)(object)channel))
            {
                connection.UnregisterChannel(context);
                throw new FaultException<ServiceChannelException>(new ServiceChannelException(ServiceChannelErrorCode.UNKNOWN_ENDPOINT_ADDRESS, 0, Uri + " is closing."), "Unknown endpoint.");
            }
            return accepted;
        }

        #endregion

        protected override void OnOpen(TimeSpan timeout)
        {
            // The providers are opened before the port registration, so a connection routed here
            // finds them already open.
            if (_securityProvider != null) _securityProvider.Open(timeout);
            if (_streamUpgrade != null) _streamUpgrade.Open(timeout);
            // A port that already has a service channel gives that one back; the registration tells.
            _serviceChannel = SoapTcpPort.SetupEndpoint(this);
            // A null port list means this listener was not registered, so opening fails.
            if (Activation.ConnectionPortManager<ISoapTcpChannelListener>.GetListenerPorts(this) == null)
                throw new AddressAlreadyInUseException(String.Format("Cannot listen on {0}.", Uri));
        }

        /// <summary>
        /// Runs the whole open on the calling thread and returns a result that is already complete.
        /// Any callback runs before this method returns, which leaves OnEndOpen nothing to do.
        /// </summary>
        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
        {
            OnOpen(timeout);
            SyncCompleteResult result = new SyncCompleteResult(state, true);
            if (callback != null) callback(result);
            return result;
        }

        protected override void OnEndOpen(IAsyncResult result)
        {
        }

        protected override void OnClose(TimeSpan timeout)
        {
            // Closes in the reverse order of OnOpen: first the base close, then the port drops the
            // endpoint, and last the upgrade and security providers.
            base.OnClose(timeout);
            SoapTcpPort.CloseEndpoint(this);
            if (_streamUpgrade != null) _streamUpgrade.Close(timeout);
            if (_securityProvider != null) _securityProvider.Close(timeout);
        }

        protected override void OnAbort()
        {
            // Abort leaves the providers as they are and swallows any error from the port.
            base.OnAbort();
            try { SoapTcpPort.CloseEndpoint(this); }
            catch { }
        }
    }
}
