using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// The lite HTTP transport: request/reply over its own HTTP/1.1 client (HttpRequestChannelFactory)
    /// and server (HttpChannelListener), with chunking, content negotiation, compression and
    /// Basic authentication.
    /// </summary>
    public class LiteHttpTransportBindingElement : TransportBindingElement
    {
        internal TransferModeX _transferMode;
        private int _maxBufferSize;
        private TransportSecuritySettings _security;

        public LiteHttpTransportBindingElement()
        {
            _transferMode = TransferModeX.Buffered;
            _maxBufferSize = 65536;
            _security = new TransportSecuritySettings();
            KeepAliveEnabled = true;
            EnableGetWSDL = true;
            UseDefaultWebProxy = true;
            AuthenticationScheme = AuthenticationSchemes.None;
            ProxyAuthenticationScheme = AuthenticationSchemes.None;
            InactivityTimeoutMinutes = 15;
        }

        protected LiteHttpTransportBindingElement(LiteHttpTransportBindingElement source)
            : base(source)
        {
            _transferMode = source._transferMode;
            _maxBufferSize = source._maxBufferSize;
            _security = source._security.Clone();
            KeepAliveEnabled = source.KeepAliveEnabled;
            EnableGetWSDL = source.EnableGetWSDL;
            UseDefaultWebProxy = source.UseDefaultWebProxy;
            ProxyAddress = source.ProxyAddress;
            AllowCookies = source.AllowCookies;
            AuthenticationScheme = source.AuthenticationScheme;
            ProxyAuthenticationScheme = source.ProxyAuthenticationScheme;
            InactivityTimeoutMinutes = source.InactivityTimeoutMinutes;
        }

        public override string Scheme
        {
            get { return "http"; }
        }

        public int MaxBufferSize
        {
            get { return _maxBufferSize; }
            set
            {
                if (value <= 0) throw new ArgumentOutOfRangeException("value");
                _maxBufferSize = value;
            }
        }

        public TransferMode TransferMode
        {
            get { return TransferModeHelper.ToTransferMode(_transferMode); }
            set { _transferMode = TransferModeHelper.ToTransferModeX(value); }
        }

        public bool KeepAliveEnabled { get; set; }

        /// <summary>
        /// A GET on the endpoint address answers with the service's WSDL.
        /// </summary>
        public bool EnableGetWSDL { get; set; }

        public bool UseDefaultWebProxy { get; set; }

        public Uri ProxyAddress { get; set; }

        public bool AllowCookies { get; set; }

        public AuthenticationSchemes AuthenticationScheme { get; set; }

        public AuthenticationSchemes ProxyAuthenticationScheme { get; set; }

        /// <summary>
        /// The service closes a connection that has carried no request for this many minutes.
        /// </summary>
        public int InactivityTimeoutMinutes { get; set; }

        public TransportSecuritySettings Security
        {
            get { return _security; }
        }

        internal TransportSecurity GetTransportSecurity()
        {
            return _security.GetTransportSecurity();
        }

        public override BindingElement Clone()
        {
            return new LiteHttpTransportBindingElement(this);
        }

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
            return typeof(TChannel) == typeof(IRequestChannel);
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            return typeof(TChannel) == typeof(IReplyChannel);
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            if (!CanBuildChannelFactory<TChannel>(context))
                throw new ArgumentException(String.Format("Unsupported channel type: {0}.", typeof(TChannel).Name));
            return (IChannelFactory<TChannel>)(object)new HttpRequestChannelFactory(this, context);
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            if (!CanBuildChannelListener<TChannel>(context))
                throw new ArgumentException(String.Format("Unsupported channel type: {0}.", typeof(TChannel).Name));
            return (IChannelListener<TChannel>)(object)new HttpChannelListener(this, context);
        }
    }

    /// <summary>
    /// The lite HTTP transport over TLS.
    /// </summary>
    public class LiteHttpsTransportBindingElement : LiteHttpTransportBindingElement
    {
        public LiteHttpsTransportBindingElement()
        {
            Security.Type = TransportSecurityType.Tls;
        }

        protected LiteHttpsTransportBindingElement(LiteHttpsTransportBindingElement source)
            : base(source)
        {
        }

        public override string Scheme
        {
            get { return "https"; }
        }

        public bool RequireClientCertificate
        {
            get { return Security.RequireClientAuthentication; }
            set { Security.RequireClientAuthentication = value; }
        }

        public override BindingElement Clone()
        {
            return new LiteHttpsTransportBindingElement(this);
        }
    }
}
