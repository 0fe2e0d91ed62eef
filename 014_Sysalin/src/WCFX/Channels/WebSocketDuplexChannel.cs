/*
 * Implements a WCF duplex session channel on top of a TransportConnection. Receive, wait and send
 * calls delegate to the connection, and most failures fault the channel before the exception is
 * rethrown; the exceptions are timeouts in the try-style calls and receive failures after the
 * channel has left the Opened state. Outgoing messages get the remote address stamped on them,
 * while messages returned by EndReceive and EndTryReceive get their To header set to the Via URI.
 * Open, Close and Abort pass straight to the connection. The nested session supplies a GUID id,
 * and it closes the whole channel when its output side is closed.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Represents duplex channel used to communicate via web socket transport.
    /// </summary>
    class WebSocketDuplexChannel : WebSocketChannelBase, IDuplexSessionChannel
    {
        private readonly TransportConnection _connection;
        private readonly EndpointAddress     _localAddress;
        /// <summary>
        /// Supplies the To URI and any extra address headers written onto each outgoing message.
        /// </summary>
        private readonly EndpointAddress     _remoteAddress;
        /// <summary>
        /// Written into the To header of each message returned by EndReceive and EndTryReceive.
        /// </summary>
        private readonly Uri                 _via;
        private readonly WebSocketSession    _session;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebSocketDuplexChannel"/> class.
        /// WebSocket channel MUST be opened before use because WebSocket handshance must 
        /// be completed before sending first message.
        /// </summary>
        /// <param name="connection">Websocket connection.</param>
        public WebSocketDuplexChannel(ChannelManagerBase channelManager, TransportConnection connection, EndpointAddress localAddress, EndpointAddress remoteAddress, Uri via)
            : base(channelManager)
        {
            // The session holds a back reference to this channel, so closing the session's output
            // closes this channel; its id is generated once per channel.
            _session       = new WebSocketSession(this);
            _via           = via;
            _connection    = connection;        
            _localAddress  = localAddress;
            _remoteAddress = remoteAddress;
        }

        #region Public Methods

        public IAsyncResult BeginReceive(TimeSpan timeout, AsyncCallback callback, Object state)
        {
            try
            {   
                // A failure while starting the receive faults the channel, so later calls see the
                // Faulted state.
                return _connection.BeginReceive(timeout, callback, state);
            }
            catch
            {
                Fault();
                throw;
            }
        }

        public IAsyncResult BeginReceive(AsyncCallback callback, Object state)
        {
            try
            {   
                // Uses the base channel's DefaultReceiveTimeout instead of a caller-supplied
                // value.
                return _connection.BeginReceive(DefaultReceiveTimeout, callback, state);
            }
            catch
            {
                Fault();
                throw;
            }
        }

        public IAsyncResult BeginTryReceive(TimeSpan timeout, AsyncCallback callback, Object state)
        {
            try
            {
                // Starts the same connection receive as BeginReceive; the try semantics, where a
                // timeout yields false, are applied in EndTryReceive.
                return _connection.BeginReceive(timeout, callback, state);
            }
            catch
            {
                Fault();
                throw;
            }
        }

        public IAsyncResult BeginWaitForMessage(TimeSpan timeout, AsyncCallback callback, Object state)
        {
            try
            {
                return _connection.BeginWaitMessage(timeout, callback, state);
            }
            catch
            {
                Fault();
                throw;
            }
        }

        /// <summary>
        /// A failure while the channel is Opened faults it and rethrows. In any other state, for
        /// example after Close has started, the exception is swallowed and null is returned, the
        /// value WCF session channels use to report no further messages.
        /// </summary>
        public Message EndReceive(IAsyncResult result)
        {
            try
            {
                Message message = PrepareInputMessage(_connection.EndReceive(result));

                return message;
            }
            catch 
            {
                if (State == CommunicationState.Opened)
                {
                    Fault();
                    throw;
                }
                return null;
            }
        }

        /// <summary>
        /// Outcomes: a received message returns true; a TimeoutException returns false with a null
        /// message and leaves the channel usable; any other error while Opened faults the channel
        /// and is wrapped in a CommunicationException with the original as inner exception; an
        /// error in any other state returns true with a null message.
        /// </summary>
        public Boolean EndTryReceive(IAsyncResult result, out Message message)
        {
            try
            {
                message = PrepareInputMessage(_connection.EndReceive(result));

                return true;
            }
            catch (Exception ex)
            { 
                if (ex is TimeoutException)
                {
                    message = null;
                    return false;
                }
                
                if (State == CommunicationState.Opened)
                {
                    Fault();
                    throw new CommunicationException("WebSocket duplex channel failure, check inner exception.", ex);
                }

                message = null;
                return true;
            }
        }

        public Boolean EndWaitForMessage(IAsyncResult result)
        {
            try
            {
                return _connection.EndWaitForMessage(result);
            }
            catch
            {
                Fault();
                throw;
            }
        }

        /// <summary>
        /// The message is changed in place and the same instance is returned, which is why Send can
        /// ignore the return value. Messages using AddressingVersion.None pass through untouched.
        /// </summary>
        private Message PrepareOutputMessage(Message message)
        {
            if (message.Version.Addressing != AddressingVersion.None)
                {
                    message.Headers.To = _remoteAddress.Uri;
                    if(_remoteAddress.Headers.Count > 0)
                    {
                        foreach (AddressHeader header in _remoteAddress.Headers)
                        {
                            // Each address header of the remote endpoint is converted and
                            // appended, so the remote side receives the reference parameters of
                            // its address.
                            message.Headers.Add(header.ToMessageHeader());
                        }
                    }
                }

            return message;
        }

        private Message PrepareInputMessage(Message message)
        {
            // A null message from the connection is passed through unchanged, so an end-of-session
            // null is not dereferenced.
            if(message != null)
            {
                message.Headers.To = _via;
            }
            return message;
        }

        public EndpointAddress LocalAddress
        {
            get { return _localAddress; }
        }

        public Message Receive(TimeSpan timeout)
        {
            try
            {   
                // The synchronous receive paths return the connection's message as is, without the
                // To rewrite done by PrepareInputMessage.
                return _connection.Receive(timeout);
            }
            catch
            {
                Fault();
                throw;
            }
        }

        public Message Receive()
        {
            try
            {   
                return _connection.Receive(DefaultReceiveTimeout);
            }
            catch
            {
                Fault();
                throw;
            }
        }

        public Boolean TryReceive(TimeSpan timeout, out Message message)
        {
            try
            {
                message = _connection.Receive(timeout);
                return true;
            }
            catch (Exception ex)
            {
                // A timeout only reports false and leaves the channel open; every other exception
                // faults the channel.
                if (ex is TimeoutException)
                {
                    message = null;
                    return false;
                }
                Fault();
                throw;
            }
        }

        public Boolean WaitForMessage(TimeSpan timeout)
        {
            try
            {
                // Runs the asynchronous pair and blocks inside EndWaitForMessage until the
                // connection answers or the timeout expires.
                return _connection.EndWaitForMessage(BeginWaitForMessage(timeout, null, this));
            }
            catch
            {
                // BeginWaitForMessage may already have faulted the channel, so this call skips a
                // second Fault in that case.
                if(State != CommunicationState.Faulted) Fault();
                throw;
            }
        }
       
        public IAsyncResult BeginSend(Message message, TimeSpan timeout, AsyncCallback callback, Object state)
        {
            // The state check sits outside the try, so calling on a channel that is not open
            // throws without faulting it.
            ThrowIfDisposedOrNotOpen();
            try
            {
                message = PrepareOutputMessage(message);
                return _connection.BeginSend(message, timeout, callback, state);
            }
            catch 
            {
                Fault();
                throw;
            }
        }

        public IAsyncResult BeginSend(Message message, AsyncCallback callback, Object state)
        {
            ThrowIfDisposedOrNotOpen();
            try
            {
                message = PrepareOutputMessage(message);
                return _connection.BeginSend(message, DefaultSendTimeout, callback, state);
            }
            catch 
            {
                Fault();
                throw;
            }
        }

        public void EndSend(IAsyncResult result)
        {
            try
            {   
                // Send failures surfacing at completion fault the channel, the same as failures
                // when the send starts.
                _connection.EndSend(result);
            }
            catch
            {
                Fault();
                throw;
            }
        }

        public EndpointAddress RemoteAddress
        {
            get { return _remoteAddress; }
        }

        public void Send(Message message, TimeSpan timeout)
        {
            ThrowIfDisposedOrNotOpen();
            try
            {
                PrepareOutputMessage(message);
                _connection.Send(message, timeout);
            }
            catch 
            {
                Fault();
                throw;
            }
        }

        public void Send(Message message)
        {
            ThrowIfDisposedOrNotOpen();
            try
            {
                PrepareOutputMessage(message);
                _connection.Send(message, DefaultSendTimeout);
            }
            catch 
            {
                Fault();
                throw;
            }
        }

        public Uri Via
        {
            get { return _via; }
        }

        #endregion

        #region Private & Protected Methods

        /// <summary>
        /// CommunicationObject calls these overrides during its Abort, Close and Open transitions;
        /// the channel has no state of its own to tear down.
        /// </summary>
        protected override void OnAbort()
        {
            _connection.Abort();
        }

        protected override void OnClose(TimeSpan timeout) 
        { 
            _connection.Close(timeout); 
        }

        protected override void OnOpen(TimeSpan timeout) 
        { 
            _connection.Open(timeout);  
        }

        #endregion

        #region ISessionChannel<IDuplexSession> Members

        public IDuplexSession Session
        {
            get { return _session; }
        }

        class WebSocketSession : IDuplexSession
        {
            private WebSocketDuplexChannel _channel;
            private String _sessionID;

            public WebSocketSession(WebSocketDuplexChannel channel)
            {
                _channel = channel;
                // The session id is a fresh GUID string, unique for each channel instance.
                _sessionID = Guid.NewGuid().ToString();
            }

            #region IDuplexSession Members

            /// <summary>
            /// Closing the output session closes the whole channel synchronously, and an already
            /// completed result is passed to the callback and returned.
            /// </summary>
            public IAsyncResult BeginCloseOutputSession(TimeSpan timeout, AsyncCallback callback, Object state)
            {
                CloseOutputSession();
                IAsyncResult result = new Sysalin.Utils.SyncCompleteResult(state, true);
                if (callback != null) callback(result);
                return result;
            }

            public IAsyncResult BeginCloseOutputSession(AsyncCallback callback, Object state)
            {
                CloseOutputSession();
                IAsyncResult result = new Sysalin.Utils.SyncCompleteResult(state, true);
                if (callback != null) callback(result);
                return result;
            }

            /// <summary>
            /// There is no half-closed state: closing output closes the connection, so receiving
            /// ends as well.
            /// </summary>
            public void CloseOutputSession(TimeSpan timeout)
            {
                _channel.Close(timeout);
            }

            public void CloseOutputSession()
            {
                _channel.Close();
            }

            /// <summary>
            /// Nothing is left to finish here, because BeginCloseOutputSession always returns an
            /// already completed result.
            /// </summary>
            public void EndCloseOutputSession(IAsyncResult result)
            {
            }

            public String Id
            {
                get { return _sessionID; }
            }

            #endregion
        }

        #endregion

	}
}
