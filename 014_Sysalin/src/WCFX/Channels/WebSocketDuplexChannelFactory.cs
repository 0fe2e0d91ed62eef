/*
 * Builds client WebSocket duplex channels for a WCF binding. The constructor reads the transport
 * binding element and the binding context once, filling a shared WebSocketFactory, buffer pool,
 * message encoder factory and optional security and stream-upgrade providers, and every channel
 * created afterwards reuses them. Opening the factory opens the two providers, closing it closes
 * them, and GetProperty reports the security capabilities found during construction.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Sysalin.Utils;
using Sysalin.WebSockets;
using Sysalin.WCFX.Channels.WebSockets;

namespace Sysalin.WCFX.Channels
{
	internal class WebSocketDuplexChannelFactory<TChannel> : ChannelFactoryBase<TChannel> where TChannel : IChannel
	{

		private BufferManager _bufferManager;
		private MessageEncoderFactory _messageEncoderFactory;
        private int _maxMessageSize;
        private WebSocketFactory _socketFactory;
        private TransferModeX _transferMode;
        private CompressionScheme _compressionScheme;
        private TransportSecurityProvider _securityProvider;
        private StreamUpgradeProvider _streamUpgradeProvider;
        private ISecurityCapabilities _securityCapabilities;
		
        public WebSocketDuplexChannelFactory(WebSocketTransportBindingElement bindingElement, BindingContext context)
			: base(context.Binding)
		{
            _socketFactory = new WebSocketFactory();
			// MaxReceivedMessageSize values above int.MaxValue are clamped to it, and the same
			// value caps both the pooled buffer size and the message size.
			_bufferManager = BufferManager.CreateBufferManager(bindingElement.MaxBufferPoolSize, (int)Math.Min(bindingElement.MaxReceivedMessageSize, int.MaxValue));
            _maxMessageSize = (int)Math.Min(bindingElement.MaxReceivedMessageSize, int.MaxValue);
            _transferMode = bindingElement._transferMode;
            _socketFactory.CompressionScheme = bindingElement.CompressionScheme;
            _socketFactory.CompressionLevel = bindingElement.CompressionLevel;

            // User name credentials, when set, go to both the server and the proxy credential
            // slots of the socket factory; an empty user name leaves both untouched.
            var credentials = context.BindingParameters.Find<ClientCredentials>();
            if (credentials != null && !String.IsNullOrEmpty(credentials.UserName.UserName))
            {
                _socketFactory.ClientCredentials.Username = credentials.UserName.UserName;
                _socketFactory.ClientCredentials.Password = credentials.UserName.Password;
				_socketFactory.ProxyCredentials.Username = credentials.UserName.UserName;
				_socketFactory.ProxyCredentials.Password = credentials.UserName.Password;
            }

            // The encoding element is looked up first in the binding parameters, then in the
            // binding's elements; Remove returns the element it takes out, or null when none is
            // present.
            var messageEncodingBindingElement =
                context.BindingParameters.Remove<MessageEncodingBindingElement>();
            if (messageEncodingBindingElement == null)
            {
                messageEncodingBindingElement =
                    context.Binding.Elements.Remove<MessageEncodingBindingElement>();
            }

            if (messageEncodingBindingElement == null)
            {
				// With no encoding element anywhere, a FiMessageEncodingBindingElement set to SOAP
				// 1.2 with WS-Addressing 1.0 is used.
				messageEncodingBindingElement = new FiMessageEncodingBindingElement();
				messageEncodingBindingElement.MessageVersion = MessageVersion.Soap12WSAddressing10;
            }
			_messageEncoderFactory = 
				(MessageEncoderFactory)messageEncodingBindingElement.CreateMessageEncoderFactory();

            _compressionScheme = bindingElement.CompressionScheme;

            // Without transport security, both the security provider and the capabilities stay
            // null.
            var transportSecurity = bindingElement.Security.GetTransportSecurity();
            if (transportSecurity != null)
                _securityProvider = transportSecurity.BuildClientSecurityProvider(context);

            if (transportSecurity != null)
                _securityCapabilities = transportSecurity.GetSecurityCapabilities(context);

            // A stream upgrade element supplies its provider, and supplies its capabilities only
            // when transport security gave none.
            var streamUpgradeBindingElement = context.BindingParameters.Remove<StreamUpgradeBindingElement>();
            if (streamUpgradeBindingElement != null)
            {
                _streamUpgradeProvider = streamUpgradeBindingElement.BuildClientStreamUpgradeProvider(context);
                if (_securityCapabilities == null)
                    _securityCapabilities = streamUpgradeBindingElement.GetProperty<ISecurityCapabilities>(context);
            }

            _socketFactory.TraceSource = WCFXTrace.Source;
        }
		
		protected override TChannel OnCreateChannel(EndpointAddress address, Uri via)
		{
		    // Each call makes a new connection with its own session encoder, but shares the
		    // factory's socket factory, buffer pool and providers.
		    var activeChannel =
		        new WebSocketClientConnection(address, via,
                                              _socketFactory,
                                              _messageEncoderFactory.CreateSessionEncoder(),
                                              _bufferManager,
                                              _transferMode,
                                              _maxMessageSize);
            activeChannel.SecurityProvider = _securityProvider;
            activeChannel.StreamUpgradeProvider = _streamUpgradeProvider;
            // The local address is the anonymous URI; the remote address and via come from the
            // caller.
            return (TChannel)(object)new WebSocketDuplexChannel(this, activeChannel, 
                new EndpointAddress(EndpointAddress.AnonymousUri), address, via);
		}

        /// <summary>
        /// Opening runs synchronously here; a TimeoutException is caught and reported by passing
        /// false instead of true to SyncCompleteResult, while any other exception propagates out of
        /// BeginOpen.
        /// </summary>
        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
        {
            try
            {
                OnOpen(timeout);
                return new SyncCompleteResult(state, true);
            }
            catch (TimeoutException)
            {
                return new SyncCompleteResult(state, false);
            }
        }

        /// <summary>
        /// All open work was done in OnBeginOpen, so nothing remains to finish.
        /// </summary>
        protected override void OnEndOpen(IAsyncResult result)
        {
            
        }

        protected override void OnOpen(TimeSpan timeout)
        {
            if (_securityProvider != null)
                _securityProvider.Open(timeout);
            if (_streamUpgradeProvider != null)
                _streamUpgradeProvider.Open();
        }

        protected override void OnClose(TimeSpan timeout)
        {
            // Exceptions from closing either provider are discarded, so a failure in one still
            // lets the other close and lets base.OnClose run.
            try
            {
                if (_securityProvider != null)
                    _securityProvider.Close(timeout);
            }
            catch
            {
            }

            try
            {
                if (_streamUpgradeProvider != null)
                    _streamUpgradeProvider.Close(timeout);
            }
            catch
            {
            }

            base.OnClose(timeout);
        }

        /// <summary>
        /// Security capabilities found in the constructor take precedence; any other property, or a
        /// null capability, falls back to the base implementation.
        /// </summary>
        public override T GetProperty<T>()
        {
            if (typeof(T) == typeof(ISecurityCapabilities)
                && _securityCapabilities != null)
            {
                return (T)(object)_securityCapabilities;
            }
            else
                return base.GetProperty<T>();
        }

	}
}
