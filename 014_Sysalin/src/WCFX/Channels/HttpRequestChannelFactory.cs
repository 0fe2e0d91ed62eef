/*
 * Implements a WCF client transport that sends SOAP or plain HTTP requests over pooled socket
 * connections, writing and parsing HTTP itself, with compression negotiation, HTTP authentication
 * and cookies. The factory constructor copies settings from the transport binding element. It
 * takes the message-encoding and content-negotiation elements out of the binding parameters, then
 * builds one encoding context and one connection pool that every channel it creates shares. Each
 * HttpRequestChannel runs one request at a time: synchronous calls wait on an AutoResetEvent, and
 * asynchronous calls wait in a queue where each finished operation starts the next. A request
 * writes a cached start-line and header block plus per-message headers, then reads the status
 * line; it may resend once after a dropped connection or a 401/407 challenge.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.IO;
using System.Diagnostics;
using Sysalin.Utils;
namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Holds the transport settings that every channel it creates reads directly through the
    /// internal fields in HttpRequestChannel's constructor.
    /// </summary>
    class HttpRequestChannelFactory : ChannelFactoryBase<IRequestChannel>
    {
        /// <summary>
        /// Together with _maxBufferPoolSize, sizes the BufferManager that each new channel creates
        /// for itself.
        /// </summary>
        internal int _maxBufferSize;
        /// <summary>
        /// Passed to HttpChannelBase as the received-message size limit for every channel.
        /// </summary>
        internal long _maxReceivedMessageSize;
        internal long _maxBufferPoolSize;
        /// <summary>
        /// Streamed and StreamedRequest modes make a channel reject any configured HTTP
        /// authentication scheme.
        /// </summary>
        internal TransferModeX _transferMode;
        internal MessageEncoderFactory _messageEncoderFactory;
        /// <summary>
        /// Built once at the end of the constructor, after the compression settings are final, and
        /// shared by all channels of this factory.
        /// </summary>
        internal HttpEncodingContext _encodingContext;
        internal SmartCompressionMode _compressionMode;
        internal SmartMessageEncodingMode _messageEncodingMode;
        internal Uri _proxyAddress;
        internal bool _useDefaultWebProxy;
        internal bool _keepAliveEnabled;
        internal bool _manualAddressing;
		/// <summary>
		/// Compression threshold handed to HttpChannelBase; stays 0 unless a
		/// ContentNegotiationBindingElement supplies one.
		/// </summary>
		internal int _thrashold;
        /// <summary>
        /// Clone of the negotiable encoders, aligned to the primary encoder's message version; null
        /// when no content-negotiation element was present.
        /// </summary>
        internal MessageEncodingBindingElementCollection _messageEncodingSet;
        /// <summary>
        /// One pool per factory: channels take and return connections through it, and the factory
        /// closes it in OnClose.
        /// </summary>
        internal HttpConnectionFactoryPool _connectionFactoryPool;
        /// <summary>
        /// Level given to the deflate, gzip, LZMA and BZip2 factories; defaults to 1 when no
        /// content-negotiation element overrides it.
        /// </summary>
        private int _compressionLevel;
		// Constructors
        public HttpRequestChannelFactory(LiteHttpTransportBindingElement element,
            								BindingContext context)
            : base(context.Binding)
        {
			// Defaults here are overwritten only when a ContentNegotiationBindingElement is found
			// below.
			_compressionAlgorithms = CompressionAlgorithms.DeflateGZip;
            _maxBufferSize = element.MaxBufferSize;
            _maxBufferPoolSize = element.MaxBufferPoolSize;
            _maxReceivedMessageSize = element.MaxReceivedMessageSize;
            _transferMode = element._transferMode;
            _useDefaultWebProxy = element.UseDefaultWebProxy;
            _keepAliveEnabled = element.KeepAliveEnabled;
            _manualAddressing = element.ManualAddressing;
			_messageEncodingMode = SmartMessageEncodingMode.Pessimistic;
			_thrashold = 0;
			_compressionLevel = 1;
            _proxyAddress = element.ProxyAddress;
			// The security provider and the capabilities are both built only when the binding
			// element reports transport security; otherwise they stay null.
			TransportSecurity transportSecurity = element.GetTransportSecurity();
            if( transportSecurity != null)
            {
                _securityProvider = transportSecurity.BuildClientSecurityProvider(context);
            }
            if (transportSecurity != null)
            {
                _securityCapabilities = transportSecurity.GetSecurityCapabilities(context);
            }
			// Find returns null when no ClientCredentials were added; the username and password
			// read from it are used when answering 401 and 407 challenges.
			_clientCredentials = context.BindingParameters.Find<ClientCredentials>();
            // A single container is shared by all channels of this factory, so the channels lock
            // it whenever they read or set cookies.
            if (element.AllowCookies)
            {
                _cookieContainer = new CookieContainer();
            }
            else
                _cookieContainer = null;
            _wwwAuthScheme = element.AuthenticationScheme;
            _proxyAuthScheme = element.ProxyAuthenticationScheme;
			// Remove both returns the encoding element and takes it out of the binding parameters;
			// with none present, the factory falls back to text encoding with SOAP 1.2 and
			// WS-Addressing 1.0.
			MessageEncodingBindingElement encodingElement = context.BindingParameters.Remove<MessageEncodingBindingElement>();
			if (encodingElement == null)
			{
				encodingElement = new TextMessageEncodingBindingElement();
				encodingElement.MessageVersion = MessageVersion.Soap12WSAddressing10;
			}
			_messageEncoderFactory = encodingElement.CreateMessageEncoderFactory();
			// The content-negotiation element, when present, supplies the encoding mode,
			// compression mode, threshold, level, algorithms and default content encoding.
			ContentNegotiationBindingElement cne = context.BindingParameters.Remove<ContentNegotiationBindingElement>();
			if (cne != null)
			{
				// The message version is set on the cloned set, so every negotiable encoder uses
				// the same SOAP and addressing version as the primary encoder.
				_messageEncodingSet = (MessageEncodingBindingElementCollection)cne.MessageEncodings.Clone();
				if (encodingElement != null)
					_messageEncodingSet.SetMessageVersion(encodingElement.MessageVersion);
				_messageEncodingMode = cne.MessageEncodingMode;
				_compressionMode = cne.CompressionMode;
				_thrashold = cne.CompressionThreshold;
				_compressionLevel = cne.CompressionLevel;          
                _compressionAlgorithms = cne.CompressionAlgorithms;
                _defaultContentEncoding = cne.GetDefaultContentEncoding();
			}
			else
				cne = null;
			// Must come after the negotiation block, because CreateEncodingContext reads
			// _compressionMode, _compressionLevel and _defaultContentEncoding.
			_encodingContext = CreateEncodingContext();
            // The pool is created last and receives the factory only after every setting above has
            // been assigned.
            _connectionFactoryPool = new HttpConnectionFactoryPool(this);
        }
		internal CompressionAlgorithms _compressionAlgorithms;
		/// <summary>
		/// Assigned only from a content-negotiation element, and read only when the compression
		/// mode is Optimistic.
		/// </summary>
		private ContentEncoding _defaultContentEncoding;

        // Transport Security
        internal TransportSecurityProvider _securityProvider;
        internal StreamUpgradeProvider _streamUpgradeProvider;
        internal ISecurityCapabilities _securityCapabilities;

        private AuthenticationSchemes _proxyAuthScheme;
        private ClientCredentials _clientCredentials;
        private AuthenticationSchemes _wwwAuthScheme;
        internal System.Net.CookieContainer _cookieContainer;
        /// <summary>
        /// Answers ISecurityCapabilities queries with the transport's capabilities when transport
        /// security supplied them; every other query, and this one without security, goes to the
        /// base class.
        /// </summary>
        public override T GetProperty<T>()
        {
            if( typeof( T ) == typeof( ISecurityCapabilities ) )
            {
                if( _securityCapabilities != null )
                {
                    return _securityCapabilities as T;
                }
            }
            return base.GetProperty<T>();
        }

        /// <summary>
        /// Always registers chunked transfer encoding. Unless compression is None, it also
        /// registers seven content encodings, passing the configured level only to deflate, gzip,
        /// LZMA and BZip2. Only Optimistic mode sets a default content encoding, which requests
        /// then use before the server has said anything.
        /// </summary>
        private HttpEncodingContext CreateEncodingContext()
        {
            HttpEncodingContext ctx = new HttpEncodingContext();
            ctx.AddTransferEncoding(new HttpChunkedTransferEncoding());
            if (_compressionMode != SmartCompressionMode.None)
            {
                ctx.AddContentEncoding(new DeflateCompressionFactory(_compressionLevel));
                ctx.AddContentEncoding(new GzipCompressionFactory(_compressionLevel));
                ctx.AddContentEncoding(new LzmaCompressionFactory(_compressionLevel));
                ctx.AddContentEncoding(new BZip2CompressionFactory(_compressionLevel));
                ctx.AddContentEncoding(new LzfCompressionFactory());
				ctx.AddContentEncoding(new Lzf3CompressionFactory());
				ctx.AddContentEncoding(new Lzf4CompressionFactory());
            }
            if (_compressionMode == SmartCompressionMode.Optimistic)
            {
                ctx.DefaultContentEncoding = _defaultContentEncoding;
            }
            return ctx;
        }

        /// <summary>
        /// Accepts only http and https targets; every channel gets the factory's primary encoder,
        /// and the channel's constructor adds the negotiable set from the factory.
        /// </summary>
        protected override IRequestChannel OnCreateChannel(EndpointAddress address, Uri via)
        {
            if (via.Scheme != "http" && via.Scheme != "https")
                throw new ArgumentException( string.Format("The provided URI scheme '{0}' is invalid; expected '{1}'.", via.Scheme, "http"), "via" );

            MessageEncoder messageEncoder = _messageEncoderFactory.Encoder;
            return new HttpRequestChannelFactory.HttpRequestChannel(this, messageEncoder, address, via);
        }

        protected override void OnAbort()
        {
            base.OnAbort();
        }

        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
        {
                throw new Exception("The method or operation is not implemented.");
        }
        protected override void OnEndOpen(IAsyncResult result)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Opening the factory opens only the transport security provider; connections are taken
        /// later, on a channel's first request.
        /// </summary>
        protected override void OnOpen(TimeSpan timeout)
        {
            if( _securityProvider != null )
                _securityProvider.Open( timeout );
        }
        /// <summary>
        /// Errors from closing the security provider are swallowed, so the connection pool is still
        /// closed.
        /// </summary>
        protected override void OnClose(TimeSpan timeout)
        {
            try
            {
                if (_securityProvider != null)
                    _securityProvider.Close(timeout);
            }
            catch
            {
            }
            _connectionFactoryPool.Close();
        }

		/// <summary>
		/// Client request channel that keeps one current connection and sends requests over it one
		/// at a time, rewriting HTTP headers only when the connection, encoder or authentication
		/// state changes.
		/// </summary>
		private sealed class HttpRequestChannel : HttpChannelBase, IRequestChannel, IHttpRequestChannel
        {
            #region AsyncRequestOperation
            /// <summary>
            /// Carries one asynchronous request: OnWork calls PrivateRequest with the time left,
            /// and OnCompleted starts the next queued operation. Instances are reused through the
            /// channel's pool, so Init must reset every field.
            /// </summary>
            class AsyncRequestOperation : ThreadPoolAsyncResultBase
            {
                Message _requestMessage;
                Message _responseMessage;
                TimeoutHelper _timeout;
                HttpRequestChannel _channel;
                public void Init(HttpRequestChannel channel, Message message, TimeSpan timeout, AsyncCallback callback, object state)
                {
                    _channel = channel;
                    _requestMessage = message;
                    _responseMessage = null;
                    // The timeout helper starts when the operation is initialised, so time spent
                    // waiting in the queue also counts against the request.
                    _timeout = new TimeoutHelper(timeout);
                    Init(callback, state, (int) timeout.TotalMilliseconds);
                }
                public Message End()
                {
                    // After base.End, both message references are cleared so that a pooled
                    // instance keeps no messages alive.
                    base.End();
                    Message msg = _responseMessage;
                    _responseMessage = null;
                    _requestMessage = null;
                    return msg;
                }
                protected override void OnWork()
                {
                    _responseMessage = _channel.PrivateRequest(_requestMessage, _timeout.TimeRemaining);
                }

                /// <summary>
                /// Calling ScheduleNext here keeps the chain going; without it _sending would stay
                /// true and queued operations would never start.
                /// </summary>
                protected override void OnCompleted()
                {
                    base.OnCompleted();
                    _channel.ScheduleNext();

                }
            }
            #endregion AsyncRequestOperation
            // Fields
            string _savedMessageAction = null;
            /// <summary>
            /// A single helper reused by every request; it is re-initialised in PrivateRequest only
            /// after _requestLock has been acquired.
            /// </summary>
            TimeoutHelper _requestTimeoutHelper = new TimeoutHelper();
            EndpointAddress _remoteEndpointAddress;
            Uri _via;
            SocketConnector _connector;
            HttpConnectionContext _connection;             // base socket that is shared by all requests
            HttpRequestWriter _requestWriter;              // used to write messages
            /// <summary>
            /// Set to null whenever the connection, the encoder or the authentication headers
            /// change, so the next write rebuilds it.
            /// </summary>
            byte[] _cachedRequestHeader;                   // start-line + request headers, if there was no other change, resend the request
            bool _useDefaultWebProxy;
            bool _keepAliveEnabled;
            bool _manualAddressing;
            SmartCompressionMode _compressionMode;
            SmartMessageEncodingMode _messageEncodingMode;
            HttpConnectionFactoryPool _connectionFactoryPool;
            string _accept;
            string _acceptEncodings;
            IDictionary<string, string> _authenticationHeaders;
            /// <summary>
            /// Created signaled; PrivateRequest waits on it and sets it again in its finally block,
            /// so synchronous and queued asynchronous requests never overlap.
            /// </summary>
            AutoResetEvent _requestLock;
            SynchronizedObjectPool<AsyncRequestOperation> _asyncRequestPool;
            /// <summary>
            /// POST by default; with manual addressing, a new connection takes the method from the
            /// message's HttpRequestMessageProperty.
            /// </summary>
            string _method;
            /// <summary>
            /// The queue and _sending are read and changed only under a lock on the queue; _sending
            /// is true while an asynchronous operation is running.
            /// </summary>
            Queue<AsyncRequestOperation> _requestsQueue;
            bool _sending;

            // HTTP Authentication
            AuthenticationSchemes _proxyAuthScheme;
            HttpAuthentication _proxyAuthentication;
            AuthenticationSchemes _wwwAuthScheme;
            HttpAuthentication _wwwAuthentication;
            ClientCredentials _clientCredentials;

            // Cookies
            CookieContainer _cookieContainer;
            // Constructors
            public HttpRequestChannel(HttpRequestChannelFactory factory,
                                        MessageEncoder messageEncoder, EndpointAddress remoteAddress, Uri via)
                : base(factory, factory._transferMode,
                BufferManager.CreateBufferManager(factory._maxBufferPoolSize, factory._maxBufferSize),
                messageEncoder, factory._messageEncodingSet, factory._encodingContext, factory._maxReceivedMessageSize, factory._thrashold)
            {
                _requestsQueue = new Queue<AsyncRequestOperation>();
                _sending = false;
                _asyncRequestPool = new SynchronizedObjectPool<AsyncRequestOperation>();
                _requestLock = new AutoResetEvent(true);
                _method = "POST";
                _cookieContainer = factory._cookieContainer;

                // auth
                _wwwAuthScheme = factory._wwwAuthScheme;
                // Authentication needs the request written a second time after a 401 or 407, and
                // the resend path refuses a streamed message that has already been written.
                if( _wwwAuthScheme != AuthenticationSchemes.None )
                {
                    if( factory._transferMode == TransferModeX.Streamed || factory._transferMode == TransferModeX.StreamedRequest )
                        throw new ArgumentException( "HTTP Authentication cannon be used with Streamed or StreamedRequest transfer mode." );
                    _wwwAuthentication = new HttpAuthentication(false);
                }
				else
					_wwwAuthentication = null;

                _proxyAuthScheme = factory._proxyAuthScheme;
                if( _proxyAuthScheme != AuthenticationSchemes.None )
                {
                    if( factory._transferMode == TransferModeX.Streamed || factory._transferMode == TransferModeX.StreamedRequest )
                        throw new ArgumentException( "HTTP Authentication cannon be used with Streamed or StreamedRequest transfer mode." );
                    _proxyAuthentication = new HttpAuthentication(true);
                }
				else
					_proxyAuthentication = null;
                _proxyAuthScheme = factory._proxyAuthScheme;
                _wwwAuthScheme = factory._wwwAuthScheme;
				_clientCredentials = factory._clientCredentials;
				_manualAddressing = factory._manualAddressing;

				_useDefaultWebProxy = factory._useDefaultWebProxy;
				_keepAliveEnabled = factory._keepAliveEnabled;
				_compressionMode = factory._compressionMode;
                _messageEncodingMode = factory._messageEncodingMode;
				_remoteEndpointAddress = remoteAddress;
                _connectionFactoryPool = factory._connectionFactoryPool;
				_via = via;
				_connection = null;
				_requestWriter = new HttpRequestWriter();
                _connector = new SocketConnector();
                _authenticationHeaders = null;
                // Builds the Accept header from the content types of all selector encoders joined
                // by commas, for example "application/soap+xml" and "application/x-foo" give
                // "application/soap+xml,application/x-foo"; without a selector, only the primary
                // encoder's type is used.
                if (_messageEncoderSelector != null)
                {
                    StringBuilder accept = new StringBuilder();
                    MessageEncoder[] custom = _messageEncoderSelector.Encoders;
                    for (int i = 0; i < custom.Length; i++)
                    {
                        accept.Append(custom[i].ContentType);
                        if (i < custom.Length - 1)
                            accept.Append(',');
                    }
                    _accept = accept.ToString();
                    
                }
                else
                    _accept = _messageEncoder.ContentType;
                // The Accept-Encoding value comes from the factory's compression algorithms and
                // stays empty when compression is off.
                if (_compressionMode != SmartCompressionMode.None)
                    _acceptEncodings = ContentNegotiationContextFactory.GetAcceptEncodingHeader(factory._compressionAlgorithms);
                else
                    _acceptEncodings = string.Empty;
            }

            /// <summary>
            /// The check and set of _sending happen under the same lock ScheduleNext uses, so at
            /// most one queued operation is started at a time.
            /// </summary>
            private void ScheduleRequest(AsyncRequestOperation task)
            {
                lock( _requestsQueue )
                {
                    if( !_sending )
                    {
                        _sending = true;
                        task.Start();
                    }
                    else
                        _requestsQueue.Enqueue( task );
                }
            }
            /// <summary>
            /// Called when an operation completes; it starts the next queued operation, or clears
            /// _sending when the queue is empty so the next BeginRequest starts at once.
            /// </summary>
            private void ScheduleNext()
            {
                AsyncRequestOperation task = null;
                lock( _requestsQueue )
                {
                    if( _requestsQueue.Count > 0 )
                    {
                        task = _requestsQueue.Dequeue();
                        task.Start();
                    }
                    else
                        _sending = false;
                }
            }
            /// <summary>
            /// Takes a pooled operation when one is free, otherwise allocates a new one; the
            /// returned operation itself is the IAsyncResult the caller passes to EndRequest.
            /// </summary>
            public IAsyncResult BeginRequest(Message message, TimeSpan timeout, AsyncCallback callback, object state)
            {
                ThrowIfDisposedOrNotOpen();
                AsyncRequestOperation operation;
                if( !_asyncRequestPool.TakeFromInstance( out operation ) )
                    operation = new AsyncRequestOperation();
                operation.Init( this, message, timeout, callback, state );
                ScheduleRequest( operation );
                return operation;
            }

            /// <summary>
            /// The default timeout is the sum of the receive and send timeouts, because one call
            /// covers both sending and receiving.
            /// </summary>
            public IAsyncResult BeginRequest(Message message, AsyncCallback callback, object state)
            {
                return BeginRequest(message, DefaultReceiveTimeout + DefaultSendTimeout, callback, state);
            }

            /// <summary>
            /// The operation goes back to the pool only after End has returned, so a result must
            /// not be used after EndRequest.
            /// </summary>
            public Message EndRequest(IAsyncResult result)
            {
                
                AsyncRequestOperation operation = result as AsyncRequestOperation;
                if (operation != null)
                {
                    Message message = operation.End();
                    _asyncRequestPool.ReturnToInstance( operation );
                    return message;
                }
                else
                    throw new ArgumentException("Provided IAsyncResult object is not valid for this asynchronous operation.", "result");
            }

            public EndpointAddress RemoteAddress
            {
                get
                {
                    return _remoteEndpointAddress;
                }
            }

            /// <summary>
            /// Synchronous requests skip the queue and go straight to PrivateRequest, which
            /// serialises them with _requestLock.
            /// </summary>
            public Message Request(Message message, TimeSpan timeout)
            {
			    return PrivateRequest( message, timeout );
            }

            public Message Request(Message message)
            {
                return Request(message, DefaultReceiveTimeout + DefaultSendTimeout);
            }

            public Uri Via
            {
                get
                {
                    return _via;
                }
            }

            /// <summary>
            /// With manual addressing, the target is the message's To header, or _via when that is
            /// null. The current connection is reused only if its _via equals the target; otherwise
            /// it goes back to the pool and a new one is taken. _via is updated so the rebuilt
            /// start line and Host header name the new target. Without manual addressing, a
            /// missing, non-opened or disconnected connection is replaced, and an opened one is
            /// closed first with errors ignored.
            /// </summary>
            private HttpConnectionContext GetConnection(Message message, TimeoutHelper timeout)
            {
                if (_manualAddressing)
                {
                    Uri messageTo = message.Headers.To;
                    if (messageTo == null)
                        messageTo = _via;
                    if (_connection != null)
                    {
                        if (_connection._via == messageTo)
                            return _connection;
                        else
                            _connectionFactoryPool.Return(_connection);
                    }

                    _connection = _connectionFactoryPool.Take(_remoteEndpointAddress, messageTo, timeout);
                    _connection._via = messageTo;
                    _via = messageTo;
                    _cachedRequestHeader = null;
                    object value;
                    message.Properties.TryGetValue(HttpRequestMessageProperty.Name, out value);
                    if (value != null)
                    {
                        HttpRequestMessageProperty httpmp = value as HttpRequestMessageProperty;
                        // The method is read only when a new connection is taken, so a reused
                        // connection keeps the method of the earlier message.
                        _method = httpmp.Method;
                    }
                }
                else if (_connection == null || _connection.State != CommunicationState.Opened || !_connection.Connected)
                {
                    if (_connection != null && _connection.State == CommunicationState.Opened )
                    {
                        try
                        {
                            _connection.Close();
                        }
                        catch
                        {
                        }
                        
                    }
                    _connection = _connectionFactoryPool.Take(_remoteEndpointAddress, _via, timeout);
                    _cachedRequestHeader = null;
                }
                return _connection;
            }
            /// <summary>
            /// The current connection is kept unless keep-alive is off, in which case it is dropped
            /// and closed; any other connection goes back to the pool.
            /// </summary>
            void IHttpRequestChannel.RecycleConnection(HttpConnectionContext connection)
            {
                if ((object) connection == (object) _connection)
                {
                    if (!connection._keepAlive)
                    {
                        _connection = null;
                        connection.Close();
                    }
                }
                else
                    _connectionFactoryPool.Return(connection);
            }
            /// <summary>
            /// Sends one message and returns the reply while holding _requestLock. It adds the
            /// endpoint's address headers, gets a connection, starts reading the response before
            /// writing, then waits for the read. An IO or socket error before any status line, or
            /// an authentication challenge, leads to one resend on a fresh connection; a second
            /// challenge throws.
            /// </summary>
            private Message PrivateRequest(Message message, TimeSpan timeout)
            {
                ThrowIfDisposedOrNotOpen();

                // The wait uses the caller's whole timeout, and _requestTimeoutHelper starts only
                // after the lock is held.
                if (!WaitHandleHelper.WaitOne((WaitHandle)_requestLock, timeout))
                    throw new TimeoutException("Timed out while trying to send the message.");
                // Convert high level message into HTTP stream
                _requestTimeoutHelper.Init(timeout);
                // Append remote endpoint address headers, if any
                if (message.Version.Addressing != AddressingVersion.None)
                {
                    // Remote endpoint headers are appended to each outgoing message whenever the
                    // message uses WS-Addressing.
                    if (_remoteEndpointAddress.Headers.Count > 0)
                    {
                        foreach (System.ServiceModel.Channels.AddressHeader remoteHeader in _remoteEndpointAddress.Headers)
                        {
                            message.Headers.Add(remoteHeader.ToMessageHeader());
                        }
                    }
                }
                HttpConnectionContext connection = null;
                bool resend;
                Message responseMessage;
                HttpResponseReader reader;
                try
                {
                    connection = GetConnection(message, _requestTimeoutHelper);
                    // The timeout window opened here is closed by EndTimeout in the finally block
                    // on every path.
                    connection.BeginTimeout(_requestTimeoutHelper);
                    resend = false;
                    responseMessage = null;
                    reader = new HttpResponseReader(this);
                    try
                    {
                        _requestWriter.Init(connection);
                        reader.Init(connection);
                        // The action is saved because PrepareWriteMessageHeader clears it when
                        // addressing is None; the resend restores it from this copy.
                        _savedMessageAction = message.Headers.Action;

                        // Buffering of the response begins before the request is written, so the
                        // reply is already being read while the write is still going on.
                        IAsyncResult resultRead = BeginReadResponseMessage(reader);
                        Debug.WriteLine("Sending message.");
                        WriteRequestMessage(_requestWriter, message);
                        Debug.WriteLine("Message sent.");
                        Debug.WriteLine("Receiving response...");
                        // Polls every millisecond until the read completes or the request timeout
                        // expires; EndReadResponseMessage is then called in either case.
                        while (!resultRead.IsCompleted && !_requestTimeoutHelper.Expired())
                            Thread.Sleep(1);
                        responseMessage = EndReadResponseMessage(resultRead, reader, out resend);
                        Debug.WriteLine("Received response.");
                    }
                    catch (Exception e)
                    {
                        TraceExtensions.TraceError(e);
                        // An IO or socket error while the reader is still at the start line means
                        // no response has begun, such as a kept-alive connection the server has
                        // closed, so the request is retried. Any other error closes the
                        // connection, clears _connection and rethrows.
                        if (((e is IOException) || (e is SocketException))
                                && reader.State == HttpMessageReaderState.StartLine)
                            resend = true;
                        else
                        {
                            connection.KeepAlive = false;
                            connection.Close();
                            _connection = null;
                            throw;
                        }
                    }
                    if (resend)
                    {
                        if (_connection != null)
                        {
                            _connection.KeepAlive = false;
                            _connection.Close();
                            // A message already written in streamed mode cannot be produced again
                            // unless the base channel holds it as SavedMessage, so the channel
                            // faults.
                            if (message.State == MessageState.Written && !object.ReferenceEquals(SavedMessage, message))
                            {
                                Fault();
                                throw new CommunicationException("Communication failed. Cannot resend message when in Streamed transfer mode.");
                            }
                            _connection = null;
                            // GetConnection also clears the cached header, so the resend carries
                            // any new authentication headers.
                            connection = GetConnection(message, _requestTimeoutHelper);
                        }
                        message.Headers.Action = _savedMessageAction;
                        _requestWriter.Init(connection);
                        reader.Init(connection);
                        IAsyncResult resultRead = BeginReadResponseMessage(reader);
                        // When the base channel's SavedMessage is this message, its stored content
                        // is replayed instead of the message being serialised again.
                        if (object.ReferenceEquals(SavedMessage, message))
                            RepeatSavedRequestMessage(_requestWriter, message);
                        else
                            WriteRequestMessage(_requestWriter, message);
                        responseMessage = EndReadResponseMessage(resultRead, reader, out resend);
                        _savedMessageAction = null;
                        // Only one retry is made: a second challenge after the resend is treated
                        // as rejected credentials.
                        if (resend)
                            throw new ProtocolException("Client authorization request was rejected by the HTTP server. Check the client credentials.");
                    }
                    // Return as a high level reply

                    return responseMessage;
                }
                finally
                {
                    if (connection != null)
                        connection.EndTimeout();
                    _requestLock.Set();
                }
            }


            private byte[] GetCachedRequestHeader()
            {
                if (_cachedRequestHeader == null)
                {
                    
                    HttpRequestWriter writer = new HttpRequestWriter();
                    MemoryStream ms = new MemoryStream();
                    writer.Init(ms);
                    MessageEncoder messageEncoder = _messageEncoder;
                    if (_connection._throughProxy)
                        writer.WriteStartLine(_method, _via.ToString());
                    else
                        writer.WriteStartLine(_method, _via.getPathAndQuery());
                    writer.WriteHeaderLine("Content-Type", messageEncoder.ContentType);
                    writer.WriteHeaderLine("Accept", _accept);
                    string acceptEncodings = EncodingContext.GetAcceptEncodings();
                    if (acceptEncodings != null)
                        writer.WriteHeaderLine("Accept-Encoding", _acceptEncodings);
                    // Keep-alive disabled asks the server to close; through a proxy with
                    // keep-alive, the proxy-specific header is sent instead.
                    if (!_keepAliveEnabled)
                        writer.WriteHeaderLine("Connection", "close");
                    else if (_connection._throughProxy)
                        writer.WriteHeaderLine("Proxy-Connection", "Keep-Alive");
                    writer.WriteHeaderLine("Host", _via.Host + ":" + _via.Port);
					if (_authenticationHeaders != null)
					{
						foreach (KeyValuePair<string, string> pair in _authenticationHeaders)
						{
							writer.WriteHeaderLine(pair.Key, pair.Value);
						}
					}

                    writer.Flush();
                    // After Flush, the stream position equals the number of bytes written, so the
                    // array is sized exactly.
                    _cachedRequestHeader = new byte[ms.Position];
                    ms.Position = 0;
                    ms.Read(_cachedRequestHeader, 0, _cachedRequestHeader.Length);
                }
                return _cachedRequestHeader;
            }

            /// <summary>
            /// Only POST and PUT carry a body; any other method ends the headers right after the
            /// prepared header lines.
            /// </summary>
            private void WriteRequestMessage(HttpRequestWriter writer, Message message)
            {
                ContentEncoding contentEncoding;
                MessageEncoder messageEncoder;
                PrepareWriteMessageHeader(writer, message, out messageEncoder, out contentEncoding);
                if (_method == "POST" || _method == "PUT")
                {
                    WriteMessageContent(writer, message, messageEncoder, null, contentEncoding, true);
                }
                else
                    writer.WriteEndHeader();
                writer.Flush();
            }
            /// <summary>
            /// Falls back to serialising the message only when no saved content could be written
            /// and the message is still in the Created state.
            /// </summary>
            private void RepeatSavedRequestMessage(HttpRequestWriter writer, Message message)
            {
                ContentEncoding contentEncoding;
                MessageEncoder messageEncoder;
                PrepareWriteMessageHeader(writer, message, out messageEncoder, out contentEncoding);
                if (!TryWriteSavedMessageContent(writer, messageEncoder, null, contentEncoding))
                    if( message.State == MessageState.Created )
                        WriteMessageContent(writer, message, messageEncoder, null, contentEncoding, false );
                writer.Flush();

            }
            /// <summary>
            /// Under Adaptive encoding, switches to the encoder recorded on the connection and
            /// drops the cached header so Content-Type follows. It then writes the cached block,
            /// cookies, per-message HTTP headers and SOAPAction. It sets To for addressed messages
            /// or clears To, From and Action otherwise, and picks the content encoding: the
            /// connection's under Adaptive, the default under Optimistic, else null.
            /// </summary>
            private void PrepareWriteMessageHeader(HttpRequestWriter writer, Message message, out MessageEncoder messageEncoder, out ContentEncoding contentEncoding)
            {

                messageEncoder = _messageEncoder;
                if (_messageEncodingMode == SmartMessageEncodingMode.Adaptive)
                {

                    if (_connection._usedMessageEncoding != null)
                    {
                        messageEncoder = _connection._usedMessageEncoding;
                        if (!object.ReferenceEquals(_messageEncoder, messageEncoder))
                        {
                            _messageEncoder = messageEncoder;
                            _cachedRequestHeader = null;
                        }
                    }
                }
                // The encoder decision above must come first, because the cached block embeds the
                // encoder's content type.
                byte[] header = GetCachedRequestHeader();
                writer.WriteRaw(header, 0, header.Length);

                if (_cookieContainer != null)
                    WriteCookies(writer);

                object value;
                message.Properties.TryGetValue(HttpRequestMessageProperty.Name, out value);
                if (value != null)
                {
                    HttpRequestMessageProperty webProp = (HttpRequestMessageProperty) value;
                    WriteWebHeaders(writer, webProp.Headers);
                }
                // Write the Soap Action
                if (message.Headers.Action != null)
                {
                    // The action is quoted, so an action of urn:a is sent as "urn:a" including the
                    // quote marks.
                    string quotedAction = string.Format( "\"{0}\"", message.Headers.Action );
                    writer.WriteHeaderLine("SOAPAction", quotedAction);
                }
                    // These header changes happen after SOAPAction has been written, which is why
                    // PrivateRequest saves and restores Action.
                    if (message.Version.Addressing != AddressingVersion.None)
                    {
                        message.Headers.To = _remoteEndpointAddress.Uri;
                    }
                    else
                    {
                        message.Headers.To = null;
                        message.Headers.From = null;
                        message.Headers.Action = null;
                    }
                contentEncoding = null;
                if (_compressionMode != SmartCompressionMode.None)
                {
                    if (_compressionMode == SmartCompressionMode.Adaptive)
                    {
                        contentEncoding = _connection._usedContentEncoding;
                    }
                    else if (_compressionMode == SmartCompressionMode.Optimistic)
                    {
						contentEncoding = GetDefaultContentEncoding();
                    }
                }

            }

            /// <summary>
            /// Reads status lines until it gets a final answer. 200, 202, 204 and 500 return at
            /// once, with the 202 body skipped, and 100 makes the loop read the next status line.
            /// After the loop, 401 or 407 with a matching authenticator computes new authentication
            /// headers and asks for a resend; any other status throws ProtocolException.
            /// </summary>
            private HttpResponseMessageProperty ReadResponseMessageHeader(HttpResponseReader reader, out bool resend)
            {
                HttpResponseMessageProperty property;
                string statusCode;
                bool proxyAuth = false;
                do
                {
                    property = new HttpResponseMessageProperty();
                    reader.Restart();
                    bool requestMessageSent = reader.ReadStartLine();
                    statusCode = reader.StatusCode;
                    if (statusCode == "200")
                    {
                        property.StatusCode = HttpStatusCode.OK;
                        property.StatusDescription = reader.ReasonPhrase;
                        ReadHttpHeaders(reader, property);
                        resend = false;
                        return property;
                    }
                    else if (statusCode == "100")
                    {
                        if (!requestMessageSent)
                        {
                            ReadHttpHeaders(reader, property);
                        }
                        // Marks that another status line must be read after the interim 100
                        // response.
                        proxyAuth = true;
                    }
                    else if (statusCode == "202")
                    {
                        property.StatusCode = HttpStatusCode.Accepted;
                        property.StatusDescription = reader.ReasonPhrase;
                        ReadHttpHeaders(reader, property);
                        SkipMessageContent(reader, property.Headers);
                        resend = false;
                        return property;
                    }
                    else if (statusCode == "204")
                    {
                        property.StatusCode = HttpStatusCode.NoContent;
                        property.StatusDescription = reader.ReasonPhrase;
                        ReadHttpHeaders(reader, property);
                        resend = false;
                        return property;
                    }
                    else if (statusCode == "500")
                    {
                        property.StatusCode = HttpStatusCode.InternalServerError;
                        property.StatusDescription = reader.ReasonPhrase;
                        if (!requestMessageSent)
                        {
                            ReadHttpHeaders(reader, property);
                        }
                        resend = false;
                        return property;
                    }
                }
                while (proxyAuth);
                // Client authentication (www-authenticate)
                if (statusCode == "401" && _wwwAuthentication != null)
                {
                    property.StatusCode = HttpStatusCode.Unauthorized;
                    property.StatusDescription = reader.ReasonPhrase;
						
                    // The new headers are kept for later requests, and clearing the cached block
                    // makes GetCachedRequestHeader write them on the resend.
                    _authenticationHeaders = _wwwAuthentication.Authenticate( reader.Context, _clientCredentials.UserName.UserName, _clientCredentials.UserName.Password, reader);
                    _cachedRequestHeader = null;
                    resend = true;
                    return property;
                }
                else if (statusCode == "407"
                        && _proxyAuthentication != null)
                {
                    property.StatusCode = HttpStatusCode.ProxyAuthenticationRequired;
                    property.StatusDescription = reader.ReasonPhrase;

					_authenticationHeaders = _proxyAuthentication.Authenticate(reader.Context, _clientCredentials.UserName.UserName, _clientCredentials.UserName.Password, reader);
                    _cachedRequestHeader = null;
                    resend = true;
                    return property;
                }
                else
                    throw new ProtocolException(string.Format("Remote side sent unexpeced HTTP status code '{0}' with reason '{1}'.",
                        statusCode, reader.ReasonPhrase));
            }
            /// <summary>
            /// Reads header lines until the reader reaches the body and adds each one to the
            /// response property.
            /// </summary>
            private void ReadHttpHeaders(HttpResponseReader reader, HttpResponseMessageProperty property)
            {
                while (reader.State != HttpMessageReaderState.Body)
                {
                    string header;
                    string value;
                    reader.ReadHeaderLine(out header, out value);
                    property.Headers.Add(header, value);
                    
                }
            }
            /// <summary>
            /// The reader is passed as the async state as well, so the buffering operation carries
            /// it.
            /// </summary>
            private IAsyncResult BeginReadResponseMessage(HttpResponseReader reader)
            {
                return reader.BeginBuffering( null, reader );
            }
            /// <summary>
            /// Stores cookies, and on "Connection: close" marks the context as not kept alive and
            /// drops _connection so the next request takes a new one. A resend returns null, 204
            /// gives an empty message, 202 gives null, and every other status, including 500, has
            /// its body read into a message.
            /// </summary>
            private Message ReadResponseMessage(HttpResponseReader reader, out bool resend)
            {
                HttpResponseMessageProperty response = ReadResponseMessageHeader(reader, out resend);
                if (_cookieContainer != null)
                    ReadCookies(response);
                if (response.Headers["Connection"] == "close")
                {
                    reader.Context._keepAlive = false; 
                    _connection = null;
                }
                if( resend )
                    return null;
                switch (response.StatusCode)
                {
                    case HttpStatusCode.NoContent:
                        return CreateEmptyMessage();
                    case HttpStatusCode.Accepted:
                        return null;
                }
                Message message = ReadMessageContent(reader, response.Headers);
                message.Properties[HttpResponseMessageProperty.Name] = response;
                return message;
            }
            private Message EndReadResponseMessage(IAsyncResult result, HttpResponseReader reader, out bool resend)
            {
                reader.EndBuffering( result );
                return ReadResponseMessage( reader, out resend );
            }

            /// <summary>
            /// Header names are lowered before comparing, so Set-Cookie and Set-Cookie2 match in
            /// any case; each value is stored against the remote endpoint URI under the shared
            /// container's lock.
            /// </summary>
            private void ReadCookies(HttpResponseMessageProperty property)
            {
                if (property == null)
                    return;
                for (int i = 0; i < property.Headers.Count; i++)
                {
                    string key = property.Headers.Keys[i].ToLower();
                    string value = property.Headers[i];
                    if (key == "set-cookie" || key == "set-cookie2")
                    {
                        lock (_cookieContainer)
                        {
                            _cookieContainer.SetCookies(_remoteEndpointAddress.Uri, value);
                        }
                    }
                }
            }
            /// <summary>
            /// A Cookie header is written only when the container holds cookies for the remote
            /// endpoint URI.
            /// </summary>
            private void WriteCookies(HttpMessageWriter writer)
            {
                lock( _cookieContainer )
                {
                    string cookie = _cookieContainer.GetCookieHeader(_remoteEndpointAddress.Uri);
                    if (cookie != string.Empty)
                    {
                        writer.WriteHeaderLine("Cookie", cookie);
                    }
                }
            }

            /// <summary>
            /// Closes the current connection with keep-alive off and ignores any error from
            /// closing.
            /// </summary>
            protected override  void OnAbort()
            {
                try
                {
                    if (_connection != null)
                    {
                        _connection._keepAlive = false;
                        _connection.Close();
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Runs OnClose synchronously; an exception is recorded on the result instead of
            /// thrown, and the result completes before it is returned.
            /// </summary>
            protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
            {
                SyncAsyncResult result = new SyncAsyncResult();
                result.Init( callback, state, (int) timeout.TotalMilliseconds );
                try
                {
                    OnClose( timeout );
                }
                catch( Exception exception )
                {
                    result.OnFault( exception );
                }
                result.OnCompleted( true );
                return result;
            }

			/// <summary>
			/// Same pattern as OnBeginClose: opens synchronously and reports failure through the
			/// completed result.
			/// </summary>
			protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
			{
                SyncAsyncResult result = new SyncAsyncResult();
                result.Init( callback, state, (int) timeout.TotalMilliseconds );
                try
                {
                    OnOpen( timeout );
                }
                catch( Exception exception )
                {
                    result.OnFault( exception );
                }
                result.OnCompleted( true );
                return result;
			}


            /// <summary>
            /// Closing hands the current connection back to the pool instead of closing the socket;
            /// errors are ignored.
            /// </summary>
            protected override void OnClose(TimeSpan timeout)
            {
                try
                {
                    if (_connection != null )
                    {
                        _connectionFactoryPool.Return( _connection );
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Any fault recorded in OnBeginClose surfaces through End.
            /// </summary>
            protected override void OnEndClose(IAsyncResult result)
            {
                SyncAsyncResult asyncResult = result as SyncAsyncResult;
                asyncResult.End();
            }

            protected override void OnEndOpen(IAsyncResult result)
            {
                SyncAsyncResult asyncResult = result as SyncAsyncResult;
                asyncResult.End();
            }

            /// <summary>
            /// Nothing is opened here; a connection is taken from the pool on the first request.
            /// </summary>
            protected override void OnOpen(TimeSpan timeout)
            {
                
            }
		}
    }
}
