/*
 * Builds the soap.tcp service channel, channel 0 of each connection, on both sides. The binding
 * element creates the listener or the client factory. The listener accepts TCP connections, runs
 * the security, upgrade and session handshake, and hands each connection's channel 0 to the
 * dispatcher as a reply channel. On the service side, the dispatcher answers initiateSession,
 * openChannel and closeChannel against a table of endpoints keyed by path. On the client side, the
 * client channel connects, runs the same handshake in mirror order, and sends those requests as
 * XML-serialized SOAP 1.1 bodies over channel 0, one request and reply at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Sysalin.Utils;
using Sysalin.WCFX.Channels.Activation;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Transport of the soap.tcp service channel: a client side that connects and performs the
    /// handshake (SoapTcpServiceChannelFactory), and a service side that listens on the TCP port
    /// and hands each connection's channel 0 to the service channel dispatcher.
    /// </summary>
    internal sealed class SoapTcpServiceChannelBindingElement : TransportBindingElement
    {
        /// <summary>
        /// These four settings are copied field by field in the cloning constructor, so a clone
        /// shares the same provider instances.
        /// </summary>
        internal TransportSecurityProvider _securityProvider;
        internal StreamUpgradeProvider _streamUpgradeProvider;
        internal TransportCompression _transportCompression;
        internal int _transportCompressionLevel;

        public SoapTcpServiceChannelBindingElement(TransportSecurityProvider securityProvider, StreamUpgradeProvider streamUpgradeProvider, TransportCompression transportCompression, int transportCompressionLevel)
        {
            _securityProvider = securityProvider;
            _streamUpgradeProvider = streamUpgradeProvider;
            _transportCompression = transportCompression;
            _transportCompressionLevel = transportCompressionLevel;
        }

        private SoapTcpServiceChannelBindingElement(SoapTcpServiceChannelBindingElement source)
            : base(source)
        {
            _securityProvider = source._securityProvider;
            _streamUpgradeProvider = source._streamUpgradeProvider;
            _transportCompression = source._transportCompression;
            _transportCompressionLevel = source._transportCompressionLevel;
        }

        public override string Scheme
        {
            get { return "soap.tcp"; }
        }

        public override BindingElement Clone()
        {
            return new SoapTcpServiceChannelBindingElement(this);
        }

        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            // Only duplex channels are built on the client side and only reply channels on the
            // service side; the Build methods throw for any other shape.
            return typeof(TChannel) == typeof(IDuplexChannel);
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            return typeof(TChannel) == typeof(IReplyChannel);
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            if (!CanBuildChannelFactory<TChannel>(context)) throw new ArgumentException("The service channel is a duplex channel.");
            // The cast goes through object because the concrete factory type is not statically
            // related to the generic IChannelFactory<TChannel>.
            return (IChannelFactory<TChannel>)(object)new SoapTcpServiceChannelFactory(this, context);
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            if (!CanBuildChannelListener<TChannel>(context)) throw new ArgumentException("The service channel is a reply channel.");
            return (IChannelListener<TChannel>)(object)new SoapTcpServiceChannelListener(this, context);
        }

        /// <summary>
        /// Deflate alone uses the level and does not force buffering; both Lzf variants ignore the
        /// level. Any other value gives null, and callers then leave compression off.
        /// </summary>
        internal static ContentEncoding CreateTransportCompression(TransportCompression compression, int level)
        {
            switch (compression)
            {
                case TransportCompression.Deflate: return new DeflateCompressionFactory(level) { ForceBuffering = false };
                case TransportCompression.Lzf3: return new Lzf3CompressionFactory();
                case TransportCompression.Lzf4: return new Lzf4CompressionFactory();
                default: return null;
            }
        }
    }

    /// <summary>
    /// Accepts soap.tcp connections on the service channel's address and port: secures or upgrades
    /// the stream, takes the session handshake and offers channel 0 of the connection to the
    /// dispatcher as a reply channel.
    /// </summary>
    internal sealed class SoapTcpServiceChannelListener : SoapTcpChannelListenerBase<IReplyChannel>, IConnectionListener
    {
        /// <summary>
        /// Passed to the port manager when listening, and used by the client channel when the
        /// address carries no port.
        /// </summary>
        private const int DefaultPort = 8888;
        private const int DefaultInactivityTimeoutMinutes = 15;

        private readonly SoapTcpServiceChannelBindingElement _bindingElement;
        private readonly BufferManager _bufferManager;
        private readonly long _maxReceivedMessageSize;
        private readonly ContentEncoding _transportCompression;

        public SoapTcpServiceChannelListener(SoapTcpServiceChannelBindingElement bindingElement, BindingContext context)
            : base(bindingElement, context)
        {
            _bindingElement = bindingElement;
            _maxReceivedMessageSize = bindingElement.MaxReceivedMessageSize;
            // The buffer manager's largest buffer is capped at Int32.MaxValue because the maximum
            // message size is a long; for example, 4294967296 becomes 2147483647.
            _bufferManager = BufferManager.CreateBufferManager(bindingElement.MaxBufferPoolSize, (int)Math.Min(bindingElement.MaxReceivedMessageSize, Int32.MaxValue));
            _transportCompression = SoapTcpServiceChannelBindingElement.CreateTransportCompression(bindingElement._transportCompression, bindingElement._transportCompressionLevel);
        }

        public Uri ListenUri
        {
            get { return Uri; }
        }

        protected override void OnOpen(TimeSpan timeout)
        {
            ExclusiveTcpPortManager.StartListen(this, DefaultPort);
            // StartListen does not report failure itself; a listener with no registered ports
            // afterwards is taken as not listening, and opening fails.
            if (ConnectionPortManager<IConnectionListener>.GetListenerPorts(this) == null)
                throw new AddressAlreadyInUseException(String.Format("Cannot listen on {0}.", Uri));
        }

        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
        {
            // Opening completes synchronously: the callback runs before the result is returned,
            // and EndOpen has nothing left to do.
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
            base.OnClose(timeout);
            // Listening is stopped only when ports are registered, so closing a listener whose
            // open failed does not touch the port manager.
            if (ConnectionPortManager<IConnectionListener>.GetListenerPorts(this) != null) ExclusiveTcpPortManager.StopListen(this);
        }

        protected override void OnAbort()
        {
            base.OnAbort();
            try
            {
                // Errors from stopping are swallowed so that abort always completes.
                if (ConnectionPortManager<IConnectionListener>.GetListenerPorts(this) != null) ExclusiveTcpPortManager.StopListen(this);
            }
            catch { }
        }

        public void AcceptConnection(ConnectionStream stream)
        {
            // The connection closes itself after 15 minutes without activity.
            SoapTcpConnection connection = ServiceChannelInactivityHandler.CreateConnection(DefaultInactivityTimeoutMinutes);
            // One timeout covers the whole handshake, from security to session confirmation.
            TimeoutHelper timeoutHelper = new TimeoutHelper(DefaultOpenTimeout);
            try
            {
                connection.Init(stream);
                if (_bindingElement._securityProvider != null) connection.SecureServerStream(_bindingElement._securityProvider);
                if (_bindingElement._streamUpgradeProvider != null) connection.UpgradeStream(_bindingElement._streamUpgradeProvider.CreateUpgradeAcceptor());

                // A connection that does not start with a session request gets a PROTOCOL_ERROR
                // failure and is closed, with no channel created.
                if (!connection.TryReceiveSessionRequest(timeoutHelper))
                {
                    connection.SendFailure(timeoutHelper, "PROTOCOL_ERROR", "Not a soap.tcp session request.");
                    connection.Close();
                    return;
                }
                connection.SendConfirmSession(timeoutHelper);
                // Compression is turned on only after the session is confirmed, so the handshake
                // always travels uncompressed.
                if (_transportCompression != null) connection.EnabledCompression(_transportCompression);

                // The selector gets every configured encoding, while the context uses only the
                // factory's default encoder.
                MessageEncoder[] encoders = new MessageEncoder[_messageEncodingSet.Length];
                for (int i = 0; i < encoders.Length; i++) encoders[i] = _messageEncodingSet[i].Encoder;
                MessageEncoder encoder = _messageEncoderFactory.Encoder;

                SoapTcpReplyChannel channel = new SoapTcpReplyChannel(this, encoder, new MessageEncoderSelector(encoders), _bufferManager, new EndpointAddress(Uri), null, Uri, TransferModeX.Buffered, _maxReceivedMessageSize);
                // The service channel negotiates nothing: content types go whole.
                SoapTcpChannelContext context = new SoapTcpChannelContext(connection, channel, encoder, new SoapTcpChannelSettings());
                // The connection hands out the channel id here, unlike the client side, which
                // registers channel 0 explicitly.
                context.ChannelID = connection.RegisterChannel(context);
                channel.SetSession(context.Session);
                channel.Init(context);

                // When the listener refuses the channel, for instance because it is closing, the
                // connection is dropped.
                if (!EnqueueAcceptedChannel(channel))
                {
                    connection.Close();
                    return;
                }
                // Reading starts only once the channel is registered, initialized and accepted, so
                // every incoming message finds its context.
                connection.BeginReadMessage();
            }
            catch (Exception e)
            {
                // Failures are traced and end only this connection; nothing propagates to the port
                // manager that called in.
                TraceExtensions.TraceError(e);
                connection.Close();
            }
        }
    }

    /// <summary>
    /// The service side of the service channel of one address and port: it knows the endpoints
    /// listening there and opens (openChannel) and closes (closeChannel) their channels on the
    /// connections that ask. When its last endpoint goes it closes, and with it the port.
    /// </summary>
    internal sealed class SoapTcpServiceChannelImpl : SoapTcpServiceChannelDispatcher
    {
        /// <summary>
        /// Keys are case-insensitive paths, so endpoints on the same port that differ only in host
        /// or in letter case collide.
        /// </summary>
        private readonly Dictionary<string, ISoapTcpChannelListener> _endpoints = new Dictionary<string, ISoapTcpChannelListener>(StringComparer.OrdinalIgnoreCase);

        public SoapTcpServiceChannelImpl(IChannelListener<IReplyChannel> listener)
            : base(listener)
        {
            AddHandler<initiateSessionRequest, initiateSessionResponse>("initiateSession", InitiateSession);
            AddHandler<openChannelRequest, openChannelResponse>("openChannel", OpenChannel);
            AddHandler<closeChannelRequest, closeChannelResponse>("closeChannel", CloseChannel);
        }

        public StreamUpgradeProvider StreamUpgrade { get; set; }

        private static string Key(Uri uri)
        {
            return uri.AbsolutePath.TrimEnd('/');
        }

        public void AddEndpoint(ISoapTcpChannelListener listener)
        {
            lock (_endpoints)
            {
                // A second endpoint on the same path is refused rather than replacing the first.
                if (_endpoints.ContainsKey(Key(listener.Uri)))
                    throw new AddressAlreadyInUseException(String.Format("An endpoint already listens on {0}.", listener.Uri));
                _endpoints[Key(listener.Uri)] = listener;
            }
        }

        public void RemoveEndpoint(Uri uri)
        {
            bool last;
            lock (_endpoints)
            {
                _endpoints.Remove(Key(uri));
                last = _endpoints.Count == 0;
            }
            // The close runs outside the lock and only from the Opened state, so removing
            // endpoints from a dispatcher already closing does not close it again.
            if (last && State == CommunicationState.Opened) Close();
        }

        private initiateSessionResponse InitiateSession(initiateSessionRequest request, SoapTcpChannelContext context)
        {
            return new initiateSessionResponse();
        }

        private openChannelResponse OpenChannel(openChannelRequest request, SoapTcpChannelContext context)
        {
            ISoapTcpChannelListener listener;
            Uri target;
            lock (_endpoints)
            {
                // A target that is not an absolute URI and one with no endpoint get the same
                // UNKNOWN_ENDPOINT_ADDRESS fault, carrying channel id 0.
                if (!Uri.TryCreate(request.targetWSURI, UriKind.Absolute, out target) || !_endpoints.TryGetValue(Key(target), out listener))
                    throw new FaultException<ServiceChannelException>(new ServiceChannelException(ServiceChannelErrorCode.UNKNOWN_ENDPOINT_ADDRESS, 0, "No endpoint listens on " + request.targetWSURI), "Unknown endpoint address.");
            }

            SoapTcpChannelSettings settings = new SoapTcpChannelSettings();
            settings.TargetWSURI = request.targetWSURI;
            if (request.negotiatedMimeTypes != null) settings.MimeTypes.AddRange(request.negotiatedMimeTypes);

            // The endpoint's listener creates the channel on the asking connection and answers
            // with its channel id and the content types it accepted, which go back unchanged.
            SoapTcpChannelSettings accepted = listener.CreateChannel(settings, context.Connection);
            return new openChannelResponse { channelId = accepted.ChannelID, negotiatedMimeTypes = accepted.MimeTypes.ToArray() };
        }

        private closeChannelResponse CloseChannel(closeChannelRequest request, SoapTcpChannelContext context)
        {
            // Id 0 is the service channel itself and is never looked up, so asking to close it
            // gives the UNKNOWN_CHANNEL_ID fault.
            SoapTcpChannelContext channel = request.channelId != 0 ? context.Connection.GetChannelContext(request.channelId) : null;
            if (channel == null)
                throw new FaultException<ServiceChannelException>(new ServiceChannelException(ServiceChannelErrorCode.UNKNOWN_CHANNEL_ID, request.channelId, "Unknown channel " + request.channelId), "Unknown channel id.");
            // The channel is unregistered before its owner is told, so no further message reaches
            // a channel that is disconnecting.
            context.Connection.UnregisterChannel(channel);
            channel.Channel.OnDisconnected(channel);
            return new closeChannelResponse();
        }
    }

    /// <summary>
    /// The client side of a connection's service channel (channel 0): it opens the connection with
    /// the handshake, then asks for a channel per endpoint session (OpenChannel) and gives it back
    /// (CloseChannel). Each request waits for its answer before the next goes out.
    /// </summary>
    internal sealed class SoapTcpServiceChannelClientChannel : SoapTcpDuplexChannel
    {
        private const int DefaultPort = 8888;
        /// <summary>
        /// One serializer per message type, shared by all instances under a lock. Each is built
        /// with the service channel namespace and also locked while in use.
        /// </summary>
        private static readonly Dictionary<Type, XmlSerializer> __serializers = new Dictionary<Type, XmlSerializer>();

        private readonly SoapTcpServiceChannelFactory _factory;
        private SoapTcpConnection _connection;

        internal int _idleCounter;
        internal TimeSpan _idleTimeout;
        internal int _reuseCounter;
        /// <summary>
        /// Null when the channel is not pooled; Recycle, OnClose and OnAbort check it.
        /// </summary>
        internal ISoapTcpConnectionPool _connectionPool;

        public SoapTcpServiceChannelClientChannel(SoapTcpServiceChannelFactory factory, MessageEncoder messageEncoder, MessageEncoderSelector messageEncoderSelector, BufferManager bufferManager, EndpointAddress localAddress, EndpointAddress remoteAddress, Uri via)
            : base(factory, messageEncoder, messageEncoderSelector, bufferManager, localAddress, remoteAddress, via, factory._transferMode, factory._maxReceivedMessageSize)
        {
            _factory = factory;
            Socks = new SocksSettings();
        }

        public SocksSettings Socks { get; set; }

        public bool UseDefaultWebProxy { get; set; }

        public Uri ProxyAddress { get; set; }

        protected override void OnOpen(TimeSpan timeout)
        {
            TimeoutHelper timeoutHelper = new TimeoutHelper(timeout);
            // The connection is made directly or through the SOCKS settings, to the via port or
            // port 8888 when the via has none.
            Socket socket = new SocketConnector().Connect(Via.Host, Via.Port > 0 ? Via.Port : DefaultPort, timeoutHelper.MillisecondsRemaining, Socks);

            _connection = new SoapTcpConnection();
            _connection.Init(socket);
            try
            {
                _connection._via = RemoteAddress.Uri;
                // Security, upgrade, session request and confirmation run in the same order as on
                // the listener, so both ends wrap the stream the same way.
                if (_factory._securityProvider != null) _connection.SecureClientStream(_factory._securityProvider, RemoteAddress, Via);
                if (_factory._streamUpgradeProvider != null) _connection.UpgradeStream(_factory._streamUpgradeProvider.CreateUpgradeInitiator(RemoteAddress, Via));
                _connection.SendSessionRequest(timeoutHelper);
                _connection.ReceiveConfirmSession(timeoutHelper);
                if (_factory._transportCompressionFactory != null) _connection.EnabledCompression(_factory._transportCompressionFactory);

                SoapTcpChannelContext context = new SoapTcpChannelContext(_connection, this, _messageEncoder, new SoapTcpChannelSettings());
                // The service channel always takes id 0 on its own connection.
                _connection.RegisterChannel(0, context);
                SetSession(context.Session);
                Init(context);
                // Reads begin only after this channel is initialized on the connection, so replies
                // to its first request have somewhere to go.
                _connection.BeginReadMessage();
            }
            catch
            {
                // Any failure of the handshake closes the socket's connection before the error is
                // rethrown.
                _connection.Close();
                throw;
            }
        }

        public void InitSession(TimeoutHelper timeoutHelper)
        {
            Invoke<initiateSessionRequest, initiateSessionResponse>(new initiateSessionRequest(), timeoutHelper);
        }

        /// <summary>
        /// Asks the service for a channel to the client channel's endpoint, offering the client
        /// channel's own content type first.
        /// </summary>
        public SoapTcpChannelContext OpenChannel<T>(SoapTcpClientChannel<T> channel, SoapTcpChannelSettings settings, TimeoutHelper timeoutHelper)
        {
            List<string> mimeTypes = new List<string>();
            // The client channel's own content type goes first, then the settings' types without
            // repeats. For example, own application/soap+xml with settings text/xml and
            // application/soap+xml gives application/soap+xml, text/xml.
            mimeTypes.Add(channel._messageEncoder.ContentType);
            foreach (string mimeType in settings.MimeTypes)
                if (!mimeTypes.Contains(mimeType)) mimeTypes.Add(mimeType);

            openChannelRequest request = new openChannelRequest { targetWSURI = settings.TargetWSURI, negotiatedMimeTypes = mimeTypes.ToArray() };
            openChannelResponse response = Invoke<openChannelRequest, openChannelResponse>(request, timeoutHelper);

            SoapTcpChannelSettings accepted = new SoapTcpChannelSettings();
            accepted.TargetWSURI = settings.TargetWSURI;
            // The returned context is built from the service's answer: its channel id and the
            // content types it accepted, not the ones offered.
            accepted.ChannelID = response.channelId;
            if (response.negotiatedMimeTypes != null) accepted.MimeTypes.AddRange(response.negotiatedMimeTypes);

            SoapTcpChannelContext context = new SoapTcpChannelContext(_connection, channel, channel._messageEncoder, accepted);
            // The back link lets the client channel reach this service channel later, for example
            // to close its channel.
            context.ClientServiceChannel = this;
            return context;
        }

        public void CloseChannel<T>(SoapTcpClientChannel<T> channel, TimeoutHelper timeoutHelper)
        {
            SoapTcpChannelContext context = channel._context;
            // A channel that never opened has no context and nothing to give back.
            if (context == null) return;
            // The channel is unregistered before the request goes out, so it receives nothing more
            // even when the close request fails.
            _connection.UnregisterChannel(context);
            Invoke<closeChannelRequest, closeChannelResponse>(new closeChannelRequest { channelId = context.ChannelID }, timeoutHelper);
        }

        /// <summary>
        /// Back to the connection pool, or closed where the connection isn't pooled.
        /// </summary>
        public void Recycle(TimeoutHelper timeoutHelper)
        {
            if (_connectionPool != null) _connectionPool.Recycle(this);
            else Close(timeoutHelper.TimeRemaining);
        }

        protected override void OnClose(TimeSpan timeout)
        {
            // Leaving the pool comes first, then the base close, then the connection, which also
            // ends channel 0's reads.
            if (_connectionPool != null) _connectionPool.Remove(this);
            base.OnClose(timeout);
            if (_connection != null) _connection.Close();
        }

        protected override void OnAbort()
        {
            if (_connectionPool != null) _connectionPool.Remove(this);
            base.OnAbort();
            if (_connection != null) _connection.Close();
        }

        private static XmlSerializer Serializer(Type type)
        {
            lock (__serializers)
            {
                XmlSerializer serializer;
                if (!__serializers.TryGetValue(type, out serializer))
                {
                    serializer = new XmlSerializer(type, ServiceChannelNamespace.Value);
                    __serializers[type] = serializer;
                }
                return serializer;
            }
        }

        private TOutput Invoke<TInput, TOutput>(TInput input, TimeoutHelper timeoutHelper)
        {
            // Requests have no action and a SOAP 1.1 envelope; Request blocks for the reply, which
            // keeps the one-at-a-time rule.
            Message request = Message.CreateMessage(MessageVersion.Soap11, null, new XmlSerializerBodyWriter(Serializer(typeof(TInput)), input));
            Message reply = Request(request, timeoutHelper.TimeRemaining);
            try
            {
                if (reply.IsFault)
                {
                    // A fault is read with a 64 KB buffer. A ServiceChannelException detail is
                    // rethrown as a typed FaultException, and any other fault as a plain
                    // FaultException.
                    MessageFault fault = MessageFault.CreateFault(reply, 65536);
                    if (fault.HasDetail)
                    {
                        ServiceChannelException detail = fault.GetDetail<ServiceChannelException>();
                        throw new FaultException<ServiceChannelException>(detail, fault.Reason, fault.Code);
                    }
                    throw new FaultException(fault);
                }
                using (XmlDictionaryReader reader = reply.GetReaderAtBodyContents())
                {
                    reader.MoveToContent();
                    XmlSerializer serializer = Serializer(typeof(TOutput));
                    // The cached serializer is shared across threads, so deserializing holds its
                    // lock just as serializing does.
                    lock (serializer) return (TOutput)serializer.Deserialize(reader);
                }
            }
            finally
            {
                // The reply is closed on every path, including faults and deserialization errors.
                reply.Close();
            }
        }

        private sealed class XmlSerializerBodyWriter : BodyWriter
        {
            private readonly XmlSerializer _serializer;
            private readonly object _body;

            public XmlSerializerBodyWriter(XmlSerializer serializer, object body)
                : base(true)
            {
                _serializer = serializer;
                _body = body;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                lock (_serializer) _serializer.Serialize(writer, _body);
            }
        }
    }

    /// <summary>
    /// Text (XML) message encoding in UTF-8 for the service channel.
    /// </summary>
    internal sealed class TextMessageEncodingWrapperBindingElement : MessageEncodingBindingElement
    {
        private readonly TextMessageEncodingBindingElement _inner;

        public TextMessageEncodingWrapperBindingElement()
        {
            // Fixed to SOAP 1.1 over UTF-8, the same version the client uses for its requests.
            _inner = new TextMessageEncodingBindingElement(MessageVersion.Soap11, Encoding.UTF8);
        }

        private TextMessageEncodingWrapperBindingElement(TextMessageEncodingWrapperBindingElement source)
            : base(source)
        {
            // The inner element is cloned so that changing a copy's message version leaves the
            // source alone.
            _inner = (TextMessageEncodingBindingElement)source._inner.Clone();
        }

        public override MessageVersion MessageVersion
        {
            get { return _inner.MessageVersion; }
            set { _inner.MessageVersion = value; }
        }

        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            return _inner.CreateMessageEncoderFactory();
        }

        public override BindingElement Clone()
        {
            return new TextMessageEncodingWrapperBindingElement(this);
        }

        public override T GetProperty<T>(BindingContext context)
        {
            return _inner.GetProperty<T>(context);
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            // Adding itself to the binding parameters lets the transport below find the encoding
            // when it builds its factory or listener.
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelListener<TChannel>();
        }

        /// <summary>
        /// Buildability depends only on the elements below it, since this element adds no channel
        /// of its own.
        /// </summary>
        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            return context.CanBuildInnerChannelListener<TChannel>();
        }
    }
}
