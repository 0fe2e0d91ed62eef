/*
 * Configures the WebSocket transport and builds its channel factories and listener. The Scheme
 * follows the transport security type, so turning security on changes the addresses the binding
 * accepts. For request channels the client gets a WebSocketRequestChannelFactory; duplex session
 * channels get WebSocketDuplexChannelFactory on the client and WebSocketDuplexChannelListener on
 * the service. The copy constructor used by Clone copies every setting and takes the security
 * settings through their own Clone.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Sysalin.WebSockets;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// The WebSocket transport: duplex session channels both ways, and request channels on the
    /// client side (one request at a time without WS-Addressing, multiplexed with it).
    /// </summary>
    public class WebSocketTransportBindingElement : TransportBindingElement
    {
        /// <summary>
        /// Stored in the TransferModeX form; TransferMode converts it through TransferModeHelper on
        /// every access.
        /// </summary>
        internal TransferModeX _transferMode;
        private TransportSecuritySettings _security;

        public WebSocketTransportBindingElement()
        {
            // Defaults are buffered transfer, no transport security (so the scheme is ws), no
            // compression with a level of 3 in reserve, and no handshake authentication.
            _transferMode = TransferModeX.Buffered;
            _security = new TransportSecuritySettings();
            CompressionScheme = CompressionScheme.None;
            CompressionLevel = 3;
            AuthenticationScheme = AuthenticationSchemes.None;
        }

        /// <summary>
        /// base(source) copies the settings held by TransportBindingElement; the rest are copied
        /// here.
        /// </summary>
        protected WebSocketTransportBindingElement(WebSocketTransportBindingElement source)
            : base(source)
        {
            _transferMode = source._transferMode;
            _security = source._security.Clone();
            CompressionScheme = source.CompressionScheme;
            CompressionLevel = source.CompressionLevel;
            AuthenticationScheme = source.AuthenticationScheme;
        }

        /// <summary>
        /// wss when transport security is on.
        /// </summary>
        public override string Scheme
        {
            // Any security type other than None gives wss.
            get { return _security.Type == TransportSecurityType.None ? "ws" : "wss"; }
        }

        public TransferMode TransferMode
        {
            get { return TransferModeHelper.ToTransferMode(_transferMode); }
            set { _transferMode = TransferModeHelper.ToTransferModeX(value); }
        }

        public CompressionScheme CompressionScheme { get; set; }

        public int CompressionLevel { get; set; }

        /// <summary>
        /// Basic asks the opening handshake for a user name and password, checked by the service
        /// credentials.
        /// </summary>
        public AuthenticationSchemes AuthenticationScheme { get; set; }

        public TransportSecuritySettings Security
        {
            get { return _security; }
        }

        public override BindingElement Clone()
        {
            return new WebSocketTransportBindingElement(this);
        }

        /// <summary>
        /// Security capabilities come from the security settings when they return any; otherwise,
        /// and for every other type, the base class answers.
        /// </summary>
        public override T GetProperty<T>(BindingContext context)
        {
            if (typeof(T) == typeof(ISecurityCapabilities))
            {
                ISecurityCapabilities capabilities = _security.GetSecurityCapabilities(context);
                if (capabilities != null) return (T)capabilities;
            }
            return base.GetProperty<T>(context);
        }

        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            // Request channels are built only on the client; the service side listens for duplex
            // session channels.
            return typeof(TChannel) == typeof(IDuplexSessionChannel) || typeof(TChannel) == typeof(IRequestChannel);
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            return typeof(TChannel) == typeof(IDuplexSessionChannel);
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            if (!CanBuildChannelFactory<TChannel>(context))
                throw new ArgumentException(String.Format("Unsupported channel type: {0}.", typeof(TChannel).Name));
            // Casting through object lets the concrete factory be returned as
            // IChannelFactory<TChannel>, and the type test guarantees the types match.
            if (typeof(TChannel) == typeof(IRequestChannel))
                return (IChannelFactory<TChannel>)(object)new WebSocketRequestChannelFactory(this, context);
            // Only IDuplexSessionChannel reaches this line, because of the guard above.
            return (IChannelFactory<TChannel>)(object)new WebSocketDuplexChannelFactory<IDuplexSessionChannel>(this, context);
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            if (!CanBuildChannelListener<TChannel>(context))
                throw new ArgumentException(String.Format("Unsupported channel type: {0}.", typeof(TChannel).Name));
            return (IChannelListener<TChannel>)(object)new WebSocketDuplexChannelListener(this, context);
        }
    }
}
