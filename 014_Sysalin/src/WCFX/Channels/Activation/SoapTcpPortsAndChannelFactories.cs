/*
 * Keeps a per-type registry of IP endpoints and the port managers bound to them, uses it to share
 * one SOAP/TCP service channel among listeners on the same host and port, and builds the
 * client-side channel factories and channels that connect over SOAP/TCP. On the listening side,
 * SetupEndpoint resolves a listener's host and port to IP endpoints, reuses or creates a
 * SoapTcpPort for each, and registers the listener so CloseEndpoint can later find the same ports
 * through the static listener map. On the client side, SoapTcpChannelFactoryBase turns the binding
 * element and binding parameters into fields that each SoapTcpClientChannel copies when it is
 * constructed. The factory's OnOpen must run before any channel is constructed, because it assigns
 * the connection manager those channels copy. SoapTcpServiceChannelFactory is a smaller factory
 * with fixed settings: SOAP 1.1 text is the default encoder and the Fi encoder is the alternative.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

using Sysalin.Utils;
using Sysalin.WCFX.Channels;
using Sysalin.WCFX.Channels.Activation;

namespace Sysalin.WCFX.Channels.Activation
{
    #region -- Port Manager ----------------------------------

    /// <summary>
    /// Base for objects that own one listening IP endpoint and the listeners attached to it; T is
    /// the listener type. Static fields of a generic class exist once per closed type, so each T
    /// has its own pair of maps. SoapTcpPort calls the base listener methods after its own work so
    /// the listener map stays in step.
    /// </summary>
    internal abstract class ConnectionPortManager<T>
    {
        /// <summary>
        /// Maps each IP endpoint to the port manager registered for it; filled by RegisterPort and
        /// read by LookUp.
        /// </summary>
        private static Dictionary<IPEndPoint, ConnectionPortManager<T>> __portManagers;
        /// <summary>
        /// Maps each listener to every port manager it has registered on, in registration order; an
        /// entry is removed once its list becomes empty.
        /// </summary>
        private static Dictionary<T, List<ConnectionPortManager<T>>>    __listeners;

        static ConnectionPortManager()
        {
            __portManagers = new Dictionary<IPEndPoint, ConnectionPortManager<T>>();
            __listeners = new Dictionary<T, List<ConnectionPortManager<T>>>();
        }

        protected ConnectionPortManager()
        {
        }

        /// <summary>
        /// Returns null when no manager has been registered for the endpoint, which SetupEndpoint
        /// treats as the cue to create one. Matching uses IPEndPoint equality, that is, the same
        /// address and port.
        /// </summary>
        public static ConnectionPortManager<T> LookUp( IPEndPoint endpoint )
        {
            ConnectionPortManager<T> portmgr;
            __portManagers.TryGetValue( endpoint, out portmgr );
            return portmgr;
        }


        /// <summary>
        /// Delegates to SocketHelper.UriToEndpoints, passing defaultPort through unchanged.
        /// </summary>
        public static IPEndPoint[] UriToEndpoints( Uri uri, int defaultPort )
        {
            return SocketHelper.UriToEndpoints( uri, defaultPort );
        }

        /// <summary>
        /// Uses the indexer, so registering a second manager for the same endpoint replaces the
        /// first instead of throwing.
        /// </summary>
        public static void RegisterPort( IPEndPoint endpoint, ConnectionPortManager<T> portManager )
        {
            __portManagers[ endpoint ] = portManager;
        }


        /// <summary>
        /// Returns a copy of the list, so callers can unregister while iterating the result without
        /// disturbing the stored list. Returns null for a listener that never registered or whose
        /// last port was removed.
        /// </summary>
        public static ConnectionPortManager<T>[] GetListenerPorts( T listener )
        {
            List<ConnectionPortManager<T>> endpoints;

            __listeners.TryGetValue( listener, out endpoints );
            if ( endpoints == null ) return null;

            return endpoints.ToArray();
        }

        /// <summary>
        /// Appends this manager to the listener's list, creating the list on first use. There is no
        /// duplicate check: registering the same listener twice on one port adds two entries, and
        /// one UnregisterListener call removes only one of them.
        /// </summary>
        public virtual void RegisterListener( T listener )
        {
            List<ConnectionPortManager<T>> endpoints;

            __listeners.TryGetValue( listener, out endpoints );
            if ( endpoints == null ) endpoints = new List<ConnectionPortManager<T>>();

            endpoints.Add( this );
            // Writing back matters only for a newly created list; for an existing one it stores
            // the same reference again.
            __listeners[ listener ] = endpoints;
        }

        /// <summary>
        /// Does nothing if the listener has no entry. List.Remove drops only the first matching
        /// entry, and the map entry goes away when the list empties, after which GetListenerPorts
        /// returns null.
        /// </summary>
        public virtual void UnregisterListener( T listener )
        {
            List<ConnectionPortManager<T>> endpoints;

            __listeners.TryGetValue( listener, out endpoints );
            if ( endpoints != null )
            {
                endpoints.Remove( this );
                if ( endpoints.Count == 0 ) __listeners.Remove( listener );
            }
        }

        /// <summary>
        /// Open and Close are empty hooks for subclasses; SoapTcpPort overrides neither.
        /// </summary>
        public virtual void Open()
        {
        }

        public virtual void Close()
        {
        }
    }

    #endregion
}

namespace Sysalin.WCFX.Channels
{
    #region -- SoapTcpPort -----------------------------------

    /// <summary>
    /// Port manager for SOAP/TCP listeners: one instance per resolved IP endpoint, holding the
    /// service channel that the listeners on that endpoint share. Instances are created and
    /// registered by SetupEndpoint.
    /// </summary>
    internal sealed class SoapTcpPort : ConnectionPortManager<ISoapTcpChannelListener>
    {
        /// <summary>
        /// Shared by every listener registered on this port, and by other ports that SetupEndpoint
        /// creates in the same call. UnregisterListener sets it to null once the channel is no
        /// longer opened, which tells SetupEndpoint to attach a new one.
        /// </summary>
        private SoapTcpServiceChannelImpl   _serviceChannel;
        private IPEndPoint                  _endpoint;

        public SoapTcpPort( IPEndPoint endpoint, SoapTcpServiceChannelImpl serviceChannel )
        {
            _endpoint = endpoint;
            _serviceChannel = serviceChannel;
        }

        /// <summary>
        /// Rejects a listener whose stream upgrade provider is not the same instance the service
        /// channel was built with; both being null counts as a match. The casts to object force a
        /// reference comparison even if the type overloads ==. The check runs before AddEndpoint,
        /// so a rejected listener is neither added to the channel nor recorded in the listener map.
        /// </summary>
        public override void RegisterListener( ISoapTcpChannelListener listener )
        {
            if ( ( object )_serviceChannel.StreamUpgrade != ( object )listener.StreamUpgrade )
                throw new CommunicationException( "Cannot host more than one stream upgrade on the same address and port." );

            _serviceChannel.AddEndpoint( listener );

            base.RegisterListener( listener );
        }

        /// <summary>
        /// Removes the listener's URI from the shared service channel, then drops the channel
        /// reference if the channel has left the Opened state, so the next SetupEndpoint for this
        /// endpoint takes the branch that attaches a fresh channel. The base call runs even when
        /// the channel is already gone.
        /// </summary>
        public override void UnregisterListener( ISoapTcpChannelListener listener )
        {
            if ( _serviceChannel != null )
            {
                _serviceChannel.RemoveEndpoint( listener.Uri );

                if ( _serviceChannel.State != CommunicationState.Opened ) _serviceChannel = null;
            }

            base.UnregisterListener( listener );
        }


        #region  Operations

        /// <summary>
        /// Attaches a listener to the shared service channel for its host and port and returns that
        /// channel. The listener's path is replaced by a fixed service-channel path, so every
        /// listener on the same host and port resolves to the same URI. Each resolved endpoint
        /// falls into one of three cases: no port yet (create one, reusing a channel already chosen
        /// in this call), a port whose channel was dropped (give it that channel), or a port with a
        /// live channel (join it).
        /// </summary>
        public static SoapTcpServiceChannelImpl SetupEndpoint( ISoapTcpChannelListener listener )
        {
            Uri uri = listener.Uri;

            string strUri = String.Format( "soap.tcp://{0}:{1}/{2}", uri.Host, uri.Port, "ServiceChannelWSImpl" );
            uri = new Uri( strUri );

            IPEndPoint[]                endpoints       = SocketHelper.UriToEndpoints( uri, 8888 );
            SoapTcpServiceChannelImpl   serviceChannel   = null;

            // Example: a host resolving to two endpoints, neither registered. Iteration 0 creates
            // the service channel and port A. Iteration 1 finds serviceChannel already set and
            // builds port B on the same channel, so both ports and the caller share one instance.
            for ( int i = 0; i < endpoints.Length; i++)
            {
                try
                {
                    SoapTcpPort tcpPort = ConnectionPortManager<ISoapTcpChannelListener>.LookUp( endpoints[ i ] ) as SoapTcpPort;
                    if ( tcpPort == null )
                    {
                        if ( serviceChannel == null ) serviceChannel = CreateServiceChannel( listener, uri );

                        tcpPort = new SoapTcpPort( endpoints[ i ], serviceChannel );
                        ConnectionPortManager<ISoapTcpChannelListener>.RegisterPort( endpoints[ i ], tcpPort );
                    }
                    else if ( tcpPort.ServiceChannel == null )
                    {
                        if ( serviceChannel == null ) serviceChannel = CreateServiceChannel( listener, uri );

                        tcpPort.ServiceChannel = serviceChannel;
                    }

                    tcpPort.RegisterListener( listener );

                    // When the listener joined an existing port, this adopts that port's channel
                    // as the result; a channel already chosen in an earlier iteration is kept.
                    if ( serviceChannel == null ) serviceChannel = tcpPort.ServiceChannel;
                }
                catch
                {
                    // A failure on one endpoint is traced and skipped so the remaining endpoints
                    // are still tried. This includes a stream upgrade mismatch from
                    // RegisterListener and an error while building the channel.
                    System.Diagnostics.Trace.WriteLine( String.Format( "Failed to bind to one of the endpoint addresses resolved from the uri '{0}'", uri ), "Error" );
                }
            }

            // Null when no iteration got as far as creating or adopting a channel, including when
            // the URI resolved to no endpoints.
            return serviceChannel;
        }

        /// <summary>
        /// Undoes SetupEndpoint by unregistering the listener from each port it was recorded on.
        /// The loop runs over the array copy from GetListenerPorts because each UnregisterListener
        /// call removes an entry from the stored list. The foreach casts every element to
        /// SoapTcpPort.
        /// </summary>
        public static void CloseEndpoint( ISoapTcpChannelListener listener )
        {
            ConnectionPortManager<ISoapTcpChannelListener>[]   tcpPortManagers = ConnectionPortManager<ISoapTcpChannelListener>.GetListenerPorts( listener );
            foreach ( SoapTcpPort port in tcpPortManagers )
            {
                port.UnregisterListener( listener );
            }
        }

        /// <summary>
        /// Builds the server side of the shared service channel from three binding elements: SOAP
        /// 1.1 text encoding, a content negotiation element offering the Fi encoder as an
        /// alternative, and the service channel transport element. The transport element goes last,
        /// as WCF requires the transport at the bottom of the stack. Security, stream upgrade and
        /// compression settings come from the listener whose setup triggered creation.
        /// </summary>
        private static SoapTcpServiceChannelImpl CreateServiceChannel( ISoapTcpChannelListener listener, Uri serviceChannelUri )
        {
            SoapTcpServiceChannelImpl   serviceChannel;
            CustomBinding               customBinding = new CustomBinding();

            TextMessageEncodingWrapperBindingElement textMessageEncodingBindingElement = new TextMessageEncodingWrapperBindingElement();
            textMessageEncodingBindingElement.MessageVersion = MessageVersion.Soap11;

            ContentNegotiationBindingElement contentNegotiationBindingElement = new ContentNegotiationBindingElement();

            FiMessageEncodingBindingElement fiMessageEncodingBindingElement = new FiMessageEncodingBindingElement();
            fiMessageEncodingBindingElement.MessageVersion = MessageVersion.Soap11;
            contentNegotiationBindingElement.MessageEncodings.Add( fiMessageEncodingBindingElement );

            customBinding.Elements.Add( textMessageEncodingBindingElement );
            customBinding.Elements.Add( contentNegotiationBindingElement );

            customBinding.Elements.Add( new SoapTcpServiceChannelBindingElement( listener.SecurityProvider, listener.StreamUpgrade, listener.TransportCompression, listener.TransportCompressionLevel ) );

            // The reply-channel listener is bound to the fixed service-channel URI built by
            // SetupEndpoint, not to the listener's own URI.
            IChannelListener<IReplyChannel> innerListener = customBinding.BuildChannelListener<IReplyChannel>( serviceChannelUri, new BindingParameterCollection() );

            serviceChannel = new SoapTcpServiceChannelImpl( innerListener );

            // Set before Open and before any RegisterListener call, because
            // SoapTcpPort.RegisterListener compares each listener's stream upgrade against this
            // value.
            serviceChannel.StreamUpgrade = listener.StreamUpgrade;
            // Opened here, so a newly created channel returned by SetupEndpoint starts in the
            // Opened state; UnregisterListener drops a channel only once it leaves that state.
            serviceChannel.Open();

            return serviceChannel;
        }

        #endregion

        #region -- Properties --

        /// <summary>
        /// SetupEndpoint writes this to attach a new channel to a port whose previous channel was
        /// dropped.
        /// </summary>
        public SoapTcpServiceChannelImpl ServiceChannel
        {
            get { return _serviceChannel; }
            set { _serviceChannel = value; }
        }

        #endregion
    }

    #endregion

    #region -- SoapTcpServiceChannelFactory ------------------

    /// <summary>
    /// Client-side factory for the service channel itself, with fixed settings: buffered transfer,
    /// SOAP 1.1 text as the default encoder with the Fi encoder as an alternative, and transport
    /// settings copied from the service channel binding element.
    /// </summary>
    internal class SoapTcpServiceChannelFactory : ChannelFactoryBase<IDuplexChannel>
    {
        private MessageEncoder[]            _messageEncoders;
        private MessageEncoderFactory       _messageEncoderFactory;
        private BufferManager               _bufferManager;
        internal TransferModeX              _transferMode;
        internal long                       _maxReceivedMessageSize;
        internal TransportSecurityProvider  _securityProvider;
        internal ContentEncoding            _transportCompressionFactory;
        internal StreamUpgradeProvider      _streamUpgradeProvider;

        public SoapTcpServiceChannelFactory( SoapTcpServiceChannelBindingElement bindingElement, BindingContext context )
          : base( context.Binding )
        {
            _transferMode          = TransferModeX.Buffered;
            _maxReceivedMessageSize = bindingElement.MaxReceivedMessageSize;
            // The pool size is three times the maximum message size, and each buffer may be as
            // large as one message. For example, a maximum of 65536 gives a 196608-byte pool of
            // buffers up to 65536 bytes each.
            _bufferManager          = BufferManager.CreateBufferManager( bindingElement.MaxReceivedMessageSize * 3, ( int )bindingElement.MaxReceivedMessageSize );

            TextMessageEncodingWrapperBindingElement    textBinding = new TextMessageEncodingWrapperBindingElement();
            textBinding.MessageVersion = MessageVersion.Soap11;

            FiMessageEncodingBindingElement             fiBinding = new FiMessageEncodingBindingElement();
            fiBinding.MessageVersion = MessageVersion.Soap11;

            MessageEncoderFactory       textFactory = textBinding.CreateMessageEncoderFactory();
            MessageEncoderFactory       fiFactory   = fiBinding.CreateMessageEncoderFactory();

            // The text factory supplies the default encoder for new channels. Both encoders, text
            // first, go into the array that OnCreateChannel hands to the selector.
            _messageEncoderFactory = textFactory;
            _messageEncoders = new MessageEncoder[] { textFactory.Encoder, fiFactory.Encoder };

            // transport security
            _securityProvider = bindingElement._securityProvider;

            // transport compression
            switch ( bindingElement._transportCompression )
            {
                // Deflate is the only option that uses the configured level, and its
                // ForceBuffering is turned off. Any enum value not listed here leaves the field at
                // its default of null, the same as None.
                case TransportCompression.Deflate:
                    _transportCompressionFactory = new DeflateCompressionFactory( bindingElement._transportCompressionLevel ) { ForceBuffering = false };
                break;

                case TransportCompression.Lzf3:
                    _transportCompressionFactory = new Lzf3CompressionFactory();
                break;

                case TransportCompression.Lzf4:
                    _transportCompressionFactory = new Lzf4CompressionFactory();
                break;

                case TransportCompression.None:
                    _transportCompressionFactory = null;
                break;
            }

            _streamUpgradeProvider = bindingElement._streamUpgradeProvider;
        }

        /// <summary>
        /// Every channel gets the shared text encoder as its default plus a fresh selector over
        /// both encoders. The local address is always anonymous, and via is passed through
        /// unchanged.
        /// </summary>
        protected override IDuplexChannel OnCreateChannel( EndpointAddress address, Uri via )
        {
            MessageEncoder messageEncoder = _messageEncoderFactory.Encoder;
            MessageEncoderSelector messageEncoderSelector = new MessageEncoderSelector( _messageEncoders );

            SoapTcpServiceChannelClientChannel channel = new SoapTcpServiceChannelClientChannel(
                this,
                messageEncoder,
                messageEncoderSelector,
                _bufferManager,
                new EndpointAddress( EndpointAddress.AnonymousUri ),
                address,
                via );

            return channel;
        }

        /// <summary>
        /// Exceptions from the base close are swallowed, so this override never throws.
        /// </summary>
        protected override void OnClose( TimeSpan timeout )
        {
            try
            {
                base.OnClose( timeout );
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the synchronous open inline and completes the result synchronously. An exception is
        /// recorded on the result through OnFault rather than thrown from here, and
        /// OnCompleted(true) runs in both cases. The timeout is passed to Init as whole
        /// milliseconds in an int.
        /// </summary>
        protected override IAsyncResult OnBeginOpen( TimeSpan timeout, AsyncCallback callback, object state )
        {
            SyncAsyncResult asyncResult = new SyncAsyncResult();
            asyncResult.Init( callback, state, ( int )timeout.TotalMilliseconds );
            try
            {
                OnOpen( timeout );
            }
            catch ( Exception e )
            {
                asyncResult.OnFault( e );
            }
            asyncResult.OnCompleted( true );

            return asyncResult;
        }

        /// <summary>
        /// Expects the SyncAsyncResult created by OnBeginOpen and calls its End.
        /// </summary>
        protected override void OnEndOpen( IAsyncResult result )
        {
            SyncAsyncResult syncResult = result as SyncAsyncResult;
            syncResult.End();
        }

        /// <summary>
        /// Has nothing to open, since this factory holds no providers or connection manager of its
        /// own.
        /// </summary>
        protected override void OnOpen( TimeSpan timeout )
        {
        }
    }

    #endregion

    #region -- SoapTcpClientChannelFactory -------------------

    /// <summary>
    /// Shared base for the SOAP/TCP client factories. It reads transfer, proxy, SOCKS, pooling,
    /// security, compression and upgrade settings once, from the transport binding element and the
    /// binding parameters. These are kept in internal fields that SoapTcpClientChannel copies for
    /// each channel.
    /// </summary>
    internal abstract class SoapTcpChannelFactoryBase<TChannel> : ChannelFactoryBase<TChannel>
    {
        protected MessageEncoderFactory     _messageEncoderFactory;
        /// <summary>
        /// Holds every encoder factory offered for negotiation, with the main factory at the last
        /// index.
        /// </summary>
        protected MessageEncoderFactory[]   _messageEncoderFactorySet;
        internal BufferManager              _bufferManager;
        internal long                       _maxReceivedMessageSize;
        internal TransferModeX              _transferMode;
        internal Uri                        _proxyAddress;
        /// <summary>
        /// Null from construction until OnOpen; a channel constructed before then would copy a null
        /// manager.
        /// </summary>
        internal SoapTcpConnectionManager   _connectionManager;
        internal bool                       _connectionPooling;
        internal TimeSpan                   _idleTimeout;
        internal TransportSecurityProvider  _securityProvider;
        internal TransportCompression       _transportCompression;
        internal int                        _transportCompressionLevel;
        internal SocksSettings              _socks;
        internal bool                       _useDefaultWebProxy;
        internal StreamUpgradeProvider      _streamUpgradeProvider;
        internal ISecurityCapabilities      _securityCapabilities;

        public SoapTcpChannelFactoryBase( SoapTcpTransportBindingElement bindingElement, BindingContext context )
          : base( context.Binding )
        {
            _securityProvider        = null;
            _transportCompressionLevel = bindingElement.TransportCompressionLevel;
            _transportCompression      = bindingElement.TransportCompression;

            _transferMode            = bindingElement._transferMode;
            _maxReceivedMessageSize  = bindingElement.MaxReceivedMessageSize;
            _connectionPooling       = bindingElement.ConnectionPooling;
            _idleTimeout             = bindingElement.IdleTimeout;
            _socks                   = new SocksSettings( bindingElement._socks );
            _useDefaultWebProxy      = bindingElement.UseDefaultWebProxy;
            _proxyAddress            = bindingElement.ProxyAddress;
            // Unlike the service channel factory, the pool and buffer sizes are taken directly
            // from the binding element.
            _bufferManager           = BufferManager.CreateBufferManager( bindingElement.MaxBufferPoolSize, bindingElement.MaxBufferSize );

            // Remove takes the encoding element out of the binding parameters, so it is consumed
            // here and is gone for anything that reads the collection later. If there is none, the
            // Fi encoder with SOAP 1.2 and WS-Addressing 1.0 becomes the default.
            MessageEncodingBindingElement encodingBindingElement = context.BindingParameters.Remove<MessageEncodingBindingElement>();
            if ( encodingBindingElement == null )
            {
                encodingBindingElement = new FiMessageEncodingBindingElement();
                encodingBindingElement.MessageVersion = MessageVersion.Soap12WSAddressing10;
            }

            _messageEncoderFactory = encodingBindingElement.CreateMessageEncoderFactory();

            ContentNegotiationBindingElement    contentTypeMap = context.BindingParameters.Remove<ContentNegotiationBindingElement>();
            if ( contentTypeMap != null ) 
            {
                // One slot per negotiated encoding plus one for the main factory. For example, two
                // negotiated encodings give an array of three: indexes 0 and 1 come from the
                // negotiation element in its order, and index 2 is the main factory. Without a
                // negotiation element the set holds only the main factory.
                _messageEncoderFactorySet = new MessageEncoderFactory[ contentTypeMap.MessageEncodings.Count + 1 ];
                for ( int i = 0; i < contentTypeMap.MessageEncodings.Count; i++ )
                { 
                    _messageEncoderFactorySet[ i ] = contentTypeMap.MessageEncodings[ i ].CreateMessageEncoderFactory(); 
                }

                _messageEncoderFactorySet[ contentTypeMap.MessageEncodings.Count ] = _messageEncoderFactory; 
            }
            else _messageEncoderFactorySet = new MessageEncoderFactory[] { _messageEncoderFactory };


            // A null transport security leaves the provider null and the capabilities unset at
            // this point.
            TransportSecurity transportSecurity = bindingElement.Security.GetTransportSecurity();
            if ( transportSecurity != null )
            {
                _securityProvider = transportSecurity.BuildClientSecurityProvider( context );
            }

            if ( transportSecurity != null )  _securityCapabilities = transportSecurity.GetSecurityCapabilities( context );

            StreamUpgradeBindingElement upgradeBindingElement = context.BindingParameters.Remove<StreamUpgradeBindingElement>();
            if ( upgradeBindingElement != null )
            {
                _streamUpgradeProvider = upgradeBindingElement.BuildClientStreamUpgradeProvider( context );
                // Capabilities from transport security take precedence; the upgrade element
                // supplies them only when transport security gave none.
                if ( _securityCapabilities == null ) _securityCapabilities = upgradeBindingElement.GetProperty<ISecurityCapabilities>( context );
            }
            else
            {
                _streamUpgradeProvider = null;
            }

            _connectionManager = null;
        }

        /// <summary>
        /// Answers ISecurityCapabilities queries from the stored value when one was found.
        /// Otherwise, and for every other type, it defers to the base.
        /// </summary>
        public override T GetProperty<T>()
        {
            if ( typeof( T ) == typeof( ISecurityCapabilities ) && _securityCapabilities != null )
            {
                return _securityCapabilities as T;
            }
            return base.GetProperty<T>();
        }

        /// <summary>
        /// Same inline pattern as the service channel factory: OnOpen runs synchronously, a failure
        /// is stored on the result instead of thrown, and the result is marked as completed
        /// synchronously.
        /// </summary>
        protected override IAsyncResult OnBeginOpen( TimeSpan timeout, AsyncCallback callback, object state )
        {
            SyncAsyncResult asyncResult = new SyncAsyncResult();
            asyncResult.Init( callback, state, ( int )timeout.TotalMilliseconds );
            try
            {
                OnOpen( timeout );
            }
            catch ( Exception e )
            {
                asyncResult.OnFault( e );
            }
            asyncResult.OnCompleted( true );

            return asyncResult;
        }

        protected override void OnEndOpen( IAsyncResult result )
        {
            SyncAsyncResult syncResult = result as SyncAsyncResult;
            syncResult.End();
        }

        /// <summary>
        /// Must run before any channel is created, because SoapTcpClientChannel copies
        /// _connectionManager in its constructor. Each provider is opened with the whole timeout
        /// rather than a share of it.
        /// </summary>
        protected override void OnOpen( TimeSpan timeout )
        {
            _connectionManager = SoapTcpConnectionManager.GetInstance();

            if ( _securityProvider != null ) _securityProvider.Open( timeout );

            if ( _streamUpgradeProvider != null ) _streamUpgradeProvider.Open( timeout );
        }

        /// <summary>
        /// Tears down in the reverse order of OnOpen: the upgrade provider, then the security
        /// provider, then the buffer pool. Only the connection manager release is guarded, so an
        /// exception from either provider stops the remaining steps.
        /// </summary>
        protected override void OnClose( TimeSpan timeout )
        {
            if ( _streamUpgradeProvider != null ) _streamUpgradeProvider.Close( timeout );

            if ( _securityProvider != null ) _securityProvider.Close( timeout );

            _bufferManager.Clear();

            try { SoapTcpConnectionManager.ReleaseConnectionManager( _connectionManager ); }
              catch { }
        }
    }

    #endregion

    #region -- SoapTcpDuplexSessionChannelFactory ------------

    /// <summary>
    /// OnCreateChannel casts a SoapTcpDuplexClientChannel to TChannel, so TChannel must be a type
    /// that class implements, such as IDuplexSessionChannel.
    /// </summary>
    internal class SoapTcpDuplexSessionChannelFactory<TChannel> : SoapTcpChannelFactoryBase<TChannel> where TChannel : IChannel
    {
        public SoapTcpDuplexSessionChannelFactory( SoapTcpTransportBindingElement bindingElement, BindingContext context )
          : base( bindingElement, context )
        {
        }

        /// <summary>
        /// Prefers a per-session encoder from the main factory; if the factory throws, it logs a
        /// warning and falls back to the factory's shared Encoder. The selector is filled with the
        /// full encoder factory set, so it sees every negotiated encoding.
        /// </summary>
        protected override TChannel OnCreateChannel( EndpointAddress address, Uri via )
        {
            MessageEncoder messageEncoder;
            try
            {
                messageEncoder = _messageEncoderFactory.CreateSessionEncoder();
            }
            catch
            {
                System.Diagnostics.TraceExtensions.TraceWarning( "Message encoding factory of type {0} cannot create session encoder.", "Warning" );
                messageEncoder = _messageEncoderFactory.Encoder;
            }

            MessageEncoderSelector messageEncoderSelector = new MessageEncoderSelector();
            messageEncoderSelector.Init( _messageEncoderFactorySet );

            SoapTcpDuplexClientChannel channel = new SoapTcpDuplexClientChannel(
                this,
                messageEncoder,
                messageEncoderSelector,
                _bufferManager,
                new EndpointAddress( EndpointAddress.AnonymousUri ),
                address,
                _transferMode,
                _maxReceivedMessageSize,
                via  );

            // Going through object lets the generic cast compile; the cast throws
            // InvalidCastException at run time if the channel does not implement TChannel.
            return ( TChannel )( object )channel;
        }

        /// <summary>
        /// Declares IDuplexSessionChannel on top of SoapTcpClientChannel and adds no members of its
        /// own.
        /// </summary>
        protected sealed class SoapTcpDuplexClientChannel : SoapTcpClientChannel<TChannel>
          , IDuplexSessionChannel
        {
            public SoapTcpDuplexClientChannel( SoapTcpDuplexSessionChannelFactory<TChannel> channelManager,
                MessageEncoder messageEncoder,
                MessageEncoderSelector messageEncoderSelector,
                BufferManager bufferManager,
                EndpointAddress localAddress,
                EndpointAddress remoteAddress,
                TransferModeX transerMode,
                long maxReceivedMesssageSize,
                Uri via )
              : base( channelManager, messageEncoder, messageEncoderSelector, bufferManager, localAddress, remoteAddress, maxReceivedMesssageSize, via )
            {
            }
        }
    }

    /// <summary>
    /// Client end of a SOAP/TCP connection. It copies the factory's settings at construction and
    /// obtains a connection and channel context from the connection manager on open. On close,
    /// abort or fault it also winds down the service channel that the context handed back.
    /// </summary>
    internal class SoapTcpClientChannel<TChannel> : SoapTcpDuplexChannel
    {
        private SocksSettings                           _socks;
        private bool                                    _useDefaultWebProxy;
        private Uri                                     _proxyAddress;
        private StreamUpgradeProvider                   _streamUpgradeProvider;
        private SoapTcpChannelSettings                  _channelSettings;
        private TransportSecurityProvider               _securityProvider;
        private SoapTcpConnectionManager                _connectionManager;
        private TransportCompression                    _transportCompression;
        private int                                     _transportCompressionLevel;
        private bool                                    _connectionPooling;
        private TimeSpan                                _idleTimeout;
        /// <summary>
        /// Set in OnOpen from the connection context; it is null before open and when the context
        /// supplies none.
        /// </summary>
        private SoapTcpServiceChannelClientChannel      _serviceChannel = null;

        public SoapTcpClientChannel( SoapTcpChannelFactoryBase<TChannel> channelManager,
            MessageEncoder messageEncoder,
            MessageEncoderSelector messageEncoderSelector,
            BufferManager bufferManager,
            EndpointAddress localAddress,
            EndpointAddress remoteAddress,

            long maxReceivedMesssageSize,
            Uri via )
          : base( channelManager, messageEncoder, messageEncoderSelector, bufferManager, localAddress, remoteAddress, via, channelManager._transferMode, maxReceivedMesssageSize )
        {
            _socks                      = channelManager._socks;
            _useDefaultWebProxy         = channelManager._useDefaultWebProxy;
            _proxyAddress               = channelManager._proxyAddress;
            _streamUpgradeProvider      = channelManager._streamUpgradeProvider;

            _transferMode               = channelManager._transferMode;
            _transportCompression       = channelManager._transportCompression;
            _transportCompressionLevel  = channelManager._transportCompressionLevel;
            // Copies the factory's manager reference as it stands at this moment, which is why the
            // factory must already be open.
            _connectionManager          = channelManager._connectionManager;

            _connectionPooling          = channelManager._connectionPooling;
            _idleTimeout                = channelManager._idleTimeout;

            // Built from the selector's encoders; the channel ID is then set to 0 and the target
            // URI to the via address as text.
            _channelSettings            = SoapTcpChannelContext.GenerateChannelSettings( _messageEncoderSelector.Encoders );
            _channelSettings.ChannelID  = 0;
            _channelSettings.TargetWSURI = via.ToString();

            _securityProvider           = channelManager._securityProvider;
        }


        #region -- Properties --

        public TransportSecurityProvider SecurityProvider
        {
            get { return _securityProvider; }
        }

        public SoapTcpChannelSettings Settings
        {
            get { return _channelSettings; }
        }

        public TransportCompression TransportCompression
        {
            get { return _transportCompression; }
        }

        public int TransportCompressionLevel
        {
            get { return _transportCompressionLevel; }
        }

        public SocksSettings Socks
        {
            get { return _socks; }
        }

        public bool UseDefaultWebProxy
        {
            get { return _useDefaultWebProxy; }
        }

        public Uri ProxyAddress
        {
            get { return _proxyAddress; }
        }

        public StreamUpgradeProvider StreamUpgradeProvider
        {
            get { return _streamUpgradeProvider; }
        }

        #endregion


        /// <summary>
        /// Creates the connection under one TimeoutHelper. The context's default encoder replaces
        /// the current one only when it is non-null. The context is then registered on the
        /// connection under its channel ID, and the session and context are installed before the
        /// base open runs.
        /// </summary>
        protected override void OnOpen( TimeSpan timeout )
        {
            TimeoutHelper timeoutHelper = new TimeoutHelper( timeout );

            SoapTcpChannelContext    context = _connectionManager.CreateConnection<TChannel>( this, timeoutHelper, _idleTimeout, _connectionPooling );

            MessageEncoder messageEncoder = context.SelectDefaultMessageEncoder( _messageEncoderSelector );
            if ( messageEncoder != null ) _messageEncoder = messageEncoder;

            _serviceChannel = context.ClientServiceChannel;

            context.Connection.RegisterChannel( context.ChannelID, context );
            SetSession( context.Session );
            Init( context );

            base.OnOpen( timeout );
        }


        /// <summary>
        /// Each abort step is guarded separately, so the service channel is still aborted when the
        /// base abort fails, and neither failure escapes.
        /// </summary>
        protected override void OnAbort()
        {
            try
            {
                base.OnAbort();
            }
            catch
            {
            }

            try
            {
                if ( _serviceChannel != null ) _serviceChannel.Abort();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Follows the same pattern as OnAbort: the base fault handling runs first with its errors
        /// swallowed, then the service channel is aborted.
        /// </summary>
        internal override void OnFault( SoapTcpChannelContext context, Exception error )
        {
            try
            {
                base.OnFault( context, error );
            }
            catch
            {
            }

            if ( _serviceChannel != null )
            {
                try
                {
                    _serviceChannel.Abort();
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// One TimeoutHelper spans both steps, so the service channel close gets only the time the
        /// base close left. Errors from the base close are swallowed.
        /// </summary>
        protected override void OnClose( TimeSpan timeout )
        {
            TimeoutHelper timeoutHelper = new TimeoutHelper( timeout );

            try
            {
                base.OnClose( timeoutHelper.TimeRemaining );
            }
            catch
            {
            }

            try
            {
                // Closes and recycles the service channel only when it is opened; in any other
                // state it is left alone.
                if ( _serviceChannel != null && _serviceChannel.State == CommunicationState.Opened )
                {
                    _serviceChannel.CloseChannel( this, timeoutHelper );
                    // The cast binds before the division, so this is whole seconds divided by 10
                    // using integer division. For example, an idle timeout of 125.9 s gives 125 /
                    // 10 = 12.
                    _serviceChannel._idleCounter = ( int )_serviceChannel._idleTimeout.TotalSeconds / 10;
                    _serviceChannel.Recycle( timeoutHelper );
                }
            }
            catch
            {
                // Any failure while closing or recycling aborts the service channel instead.
                _serviceChannel.Abort();
            }
        }
    }

    #endregion
}
