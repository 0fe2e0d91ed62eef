/*
 * Configures the soap.tcp transport and turns a binding into channel machinery. WCF first asks
 * CanBuildChannelFactory or CanBuildChannelListener, then calls the matching Build method, which
 * hands this element and the context to the new factory or listener. On the client, request,
 * output and duplex channel types all get a SoapTcpDuplexSessionChannelFactory that differs only
 * in its type argument; on the service, only a reply listener is built. Clone copies every
 * setting. SOCKS settings are copied into a new object, and security settings come from their own
 * Clone.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// The soap.tcp transport (SOAP over TCP with a service channel per connection that opens a
    /// framed channel per endpoint session) for request/reply: clients send requests over a
    /// session channel, services answer them through IReplyChannel. SoapTcpDuplexTransportBindingElement
    /// adds duplex sessions.
    /// </summary>
    public class SoapTcpTransportBindingElement : TransportBindingElement
    {
        /// <summary>
        /// Stored in the TransferModeX form; the public TransferMode property converts through
        /// TransferModeHelper on every get and set.
        /// </summary>
        internal TransferModeX _transferMode;
        internal SocksSettings _socks;
        private int _maxBufferSize;
        private TransportSecuritySettings _security;

        public SoapTcpTransportBindingElement()
        {
            // Defaults are buffered transfer, SOCKS off, a 65536-byte buffer, pooled client
            // connections that may idle for two minutes, a 15-minute inactivity limit, and no
            // compression with a level of 3 ready if compression is turned on.
            _transferMode = TransferModeX.Buffered;
            _socks = new SocksSettings();
            _security = new TransportSecuritySettings();
            _maxBufferSize = 65536;
            ConnectionPooling = true;
            IdleTimeout = TimeSpan.FromMinutes(2);
            InactivityTimeoutMinutes = 15;
            TransportCompression = TransportCompression.None;
            TransportCompressionLevel = 3;
        }

        /// <summary>
        /// base(source) carries over the settings held by TransportBindingElement itself; the lines
        /// below copy the ones this class adds.
        /// </summary>
        protected SoapTcpTransportBindingElement(SoapTcpTransportBindingElement source)
            : base(source)
        {
            _transferMode = source._transferMode;
            _socks = new SocksSettings(source._socks);
            _security = source._security.Clone();
            _maxBufferSize = source._maxBufferSize;
            ConnectionPooling = source.ConnectionPooling;
            IdleTimeout = source.IdleTimeout;
            InactivityTimeoutMinutes = source.InactivityTimeoutMinutes;
            TransportCompression = source.TransportCompression;
            TransportCompressionLevel = source.TransportCompressionLevel;
            // The public constructor never sets these two, so they start as false and null there;
            // a copy keeps whatever the source had.
            UseDefaultWebProxy = source.UseDefaultWebProxy;
            ProxyAddress = source.ProxyAddress;
        }

        public override string Scheme
        {
            get { return "soap.tcp"; }
        }

        public int MaxBufferSize
        {
            get { return _maxBufferSize; }
            set
            {
                // Zero or a negative size is refused, and the field keeps its previous value.
                if (value <= 0) throw new ArgumentOutOfRangeException("value");
                _maxBufferSize = value;
            }
        }

        public TransferMode TransferMode
        {
            get { return TransferModeHelper.ToTransferMode(_transferMode); }
            set { _transferMode = TransferModeHelper.ToTransferModeX(value); }
        }

        /// <summary>
        /// Client connections are kept in a pool per host and port and reused by later channels.
        /// </summary>
        public bool ConnectionPooling { get; set; }

        /// <summary>
        /// How long a pooled client connection may stay unused.
        /// </summary>
        public TimeSpan IdleTimeout { get; set; }

        /// <summary>
        /// The service closes a connection that has carried no frame for this many minutes.
        /// </summary>
        public int InactivityTimeoutMinutes { get; set; }

        public TransportCompression TransportCompression { get; set; }

        public int TransportCompressionLevel { get; set; }

        public bool UseDefaultWebProxy { get; set; }

        public Uri ProxyAddress { get; set; }

        public SocksSettings Socks
        {
            get { return _socks; }
        }

        public TransportSecuritySettings Security
        {
            get { return _security; }
        }

        public override BindingElement Clone()
        {
            return new SoapTcpTransportBindingElement(this);
        }

        public override T GetProperty<T>(BindingContext context)
        {
            // Security capabilities come from the transport security settings. If those return
            // null, the request falls through to the base class like any other property type.
            if (typeof(T) == typeof(ISecurityCapabilities))
            {
                ISecurityCapabilities capabilities = _security.GetSecurityCapabilities(context);
                if (capabilities != null) return (T)capabilities;
            }
            return base.GetProperty<T>(context);
        }

        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            return typeof(TChannel) == typeof(IRequestChannel) || typeof(TChannel) == typeof(IOutputChannel) || typeof(TChannel) == typeof(IDuplexChannel);
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            return typeof(TChannel) == typeof(IReplyChannel);
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            if (!CanBuildChannelFactory<TChannel>(context))
                throw new ArgumentException(String.Format("Unsupported channel type: {0}.", typeof(TChannel).Name));
            // The cast goes through object because a concrete generic factory can't be converted
            // to IChannelFactory<TChannel> directly; the type tests make sure it matches.
            if (typeof(TChannel) == typeof(IRequestChannel))
                return (IChannelFactory<TChannel>)(object)new SoapTcpDuplexSessionChannelFactory<IRequestChannel>(this, context);
            if (typeof(TChannel) == typeof(IOutputChannel))
                return (IChannelFactory<TChannel>)(object)new SoapTcpDuplexSessionChannelFactory<IOutputChannel>(this, context);
            // Only IDuplexChannel reaches this line, since the guard above has rejected every
            // other type.
            return (IChannelFactory<TChannel>)(object)new SoapTcpDuplexSessionChannelFactory<IDuplexChannel>(this, context);
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            if (!CanBuildChannelListener<TChannel>(context))
                throw new ArgumentException(String.Format("Unsupported channel type: {0}.", typeof(TChannel).Name));
            // The reply listener is the only listener this element builds, so any TChannel that
            // gets past the guard is IReplyChannel.
            return (IChannelListener<TChannel>)(object)new SoapTcpReplyChannelListener(this, context);
        }
    }

}
