/*
 * Runs one framed TCP connection that carries several logical channels, each identified by an
 * integer ID in the frame header. After Init binds the connection to a socket stream, the
 * handshake methods exchange session messages, and the upgrade methods wrap the current stream and
 * rebind the writer to it. Reading is a loop: BeginReadMessage raises a read-ahead count and
 * either waits on the socket or parses buffered bytes. ProcessMessageHeader then takes an input
 * stream from a static pool, reads a frame header and dispatches it to the channel registered
 * under that ID. The channel calls OnMessageRead when finished, which continues the loop. Sends go
 * through the shared framed writer, and failures are fanned out to every registered channel.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.IO;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using Sysalin.WCFX.Channels.Activation;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels
{
    sealed class SoapTcpConnection
    {
        #region Data/变量
        /// <summary>
        /// Every access locks on the dictionary itself; DispatchMessage, OnDisconnected and OnFault
        /// read it from whatever thread completes a read.
        /// </summary>
        private readonly Dictionary<int, SoapTcpChannelContext> _channelIDToChannel;
        /// <summary>
        /// Created once in the constructor, so each dispatch reuses the same delegate instead of
        /// allocating a new one.
        /// </summary>
        private readonly WaitCallback _dispatchMessageWork;
        private readonly SoapTcpFramedStreamWriter _messageWriter;
        private readonly SoapTcpHandshakeFormatter _handshakeFormatter;
        private readonly AsyncCallback _receivedMessageHeader;
        /// <summary>
        /// Input stream currently being read, or null when none is held; it is put back into the
        /// pool once no buffered bytes remain.
        /// </summary>
        private SoapTcpMessageInputStream _messageReaderStream;
        /// <summary>
        /// Shared by all connections; ReturnMessageReader caps it at 64 entries, and its lock also
        /// guards _messageReaderStream.
        /// </summary>
        private static readonly Stack<SoapTcpMessageInputStream> __staticReaderPool = new Stack<SoapTcpMessageInputStream>();
        internal Uri _via;
        internal Uri _uri;
        /// <summary>
        /// Next ID handed out by RegisterChannel; Init resets it to 0.
        /// </summary>
        internal int _channelIDCouner;
        /// <summary>
        /// Set back to InactivityTimeoutMinutes whenever a frame header is read or a message is
        /// sent.
        /// </summary>
        public int InactivityCounter = 15;
        public int InactivityTimeoutMinutes = 15;
        private IPEndPoint _localEndpoint;
        private IPEndPoint _remoteEndpoint;
        /// <summary>
        /// Starts as the raw socket stream and is replaced by each security, compression or upgrade
        /// wrapper; reads and writes use it.
        /// </summary>
        private Stream _networkStream;
        /// <summary>
        /// Unwrapped stream kept for BeginWaitForInput, so waiting for data always happens on the
        /// socket layer.
        /// </summary>
        private ConnectionStream _socketStream;
        /// <summary>
        /// Number of reads still wanted; 0 means no read loop is running.
        /// </summary>
        private int _readAhead;
        private bool _active = false;
        private TimeSpan _receiveTimeout = TimeSpan.MaxValue;
        public SoapTcpConnection()
        {
            _handshakeFormatter = null;
            _localEndpoint = null;
            _remoteEndpoint = null;
            _networkStream = null;
            _via = null;
            _dispatchMessageWork = new WaitCallback(DispatchMessageWork);
            _messageWriter = new SoapTcpFramedStreamWriter();
            _receivedMessageHeader = new AsyncCallback(OnReceivedMessageHeader);
            _handshakeFormatter = new SoapTcpHandshakeFormatter();
            _channelIDToChannel = new Dictionary<int, SoapTcpChannelContext>(2);
        }
        #endregion
        #region Internal method/函数
        /// <summary>
        /// The endpoints are null when the socket's endpoints are not IPEndPoint instances.
        /// </summary>
        public void Init(Socket socket)
        {
            _localEndpoint = socket.LocalEndPoint as IPEndPoint; ;
            _remoteEndpoint = socket.RemoteEndPoint as IPEndPoint; ;
            Init(new SocketStream(socket));
        }
        /// <summary>
        /// Must run before any read or write. It clears channels, counters and the Via value, so
        /// any state from an earlier use of this instance is dropped, and it binds both the writer
        /// and the handshake formatter to the raw stream.
        /// </summary>
        public void Init(ConnectionStream stream)
        {
            _channelIDToChannel.Clear();
            _socketStream = stream;
            _networkStream = _socketStream;
            _active = true;
            _via = null;
            _readAhead = 0;
            _channelIDCouner = 0;
            _messageWriter.Init(_networkStream);
            _handshakeFormatter.Init(_networkStream);
        }
        public void OnVia(Uri uri)
        {
        }
        /// <summary>
        /// A socket error or an exception from ending the wait is reported to all channels as a
        /// disconnect; otherwise the header is processed.
        /// </summary>
        private void OnReceivedMessageHeader(IAsyncResult result)
        {
            try
            {
                if (_socketStream.EndWaitForInput(result) != SocketError.Success)
                {
                    OnDisconnected();
                    return;
                }
            }
            catch
            {
                OnDisconnected();
                return;
            }
            ProcessMessageHeader(result.CompletedSynchronously);
        }
        /// <summary>
        /// When the connection is inactive, the held input stream is only returned to the pool.
        /// Otherwise it is reinitialised on the current _networkStream, so stream upgrades are
        /// picked up, and the frame header is read.
        /// </summary>
        private void ProcessMessageHeader(bool synchronously)
        {
            if (!_active)
            {
                lock (__staticReaderPool)
                {
                    if (_messageReaderStream != null)
                    {
                        ReturnMessageReader(_messageReaderStream);
                    }
                }
                return;
            }
            bool processed = false;
            InactivityCounter = InactivityTimeoutMinutes;
            try
            {
                lock (__staticReaderPool)
                {
                    if (_messageReaderStream == null)
                    {
                        if (__staticReaderPool.Count > 0)
                            _messageReaderStream = __staticReaderPool.Pop();
                        else
                            _messageReaderStream = new SoapTcpMessageInputStream();
                    }
                }
                _messageReaderStream.Init(_networkStream, this);
                SoapTcpMessageInputStream reader = _messageReaderStream;
                reader.BeginReadTimeout(TimeSpan.MaxValue);
                reader.RemoteEndpoint = RemoteEndpoint;
                reader.ReadFrameHeader();
                processed = true;
                if (processed)
                {
                    // A read that completed synchronously has its dispatch handed to another
                    // thread rather than run on the calling thread; a new ExtendedThread is used
                    // only if the thread pool refuses the work item.
                    if (synchronously)
                    {
                        if (!ThreadPool.QueueUserWorkItem(_dispatchMessageWork, reader))
                        {
                            ExtendedThread thread = new ExtendedThread(_dispatchMessageWork);
                            thread.Start(reader);
                        }
                    }
                    else
                    {
                        DispatchMessage(reader);
                    }
                }
                else
                    OnDisconnected();
            }
            catch (Exception e)
            {
                if (processed)
                    OnFault(e);
                else
                    OnDisconnected();
            }
        }
        /// <summary>
        /// Thread entry for dispatch; any exception from the channel is reported to all channels as
        /// a fault.
        /// </summary>
        private void DispatchMessageWork(object state)
        {
            try
            {
                SoapTcpMessageInputStream reader = state as SoapTcpMessageInputStream;
                DispatchMessage(reader);
            }
            catch (Exception e)
            {
                OnFault(e);
            }
        }
        /// <summary>
        /// Only the call that finds _readAhead at 0 starts the loop. Later calls just add one: the
        /// first call sets the count to 65, and each OnMessageRead lowers it by one, so the loop
        /// runs for 65 messages plus one more for each further call.
        /// </summary>
        public void BeginReadMessage()
        {
            try
            {
                if (!_active) throw new CommunicationException("Connection was closed unexpectedly.");
                bool tryWait = false;
                lock (this)
                {
                    if (_readAhead == 0)
                    {
                        _readAhead = 64;
                        tryWait = true;
                    }
                    ++_readAhead;
                }
                if (tryWait)
                {
                    // Bytes left over from the previous frame may already contain the next header,
                    // so they are parsed directly without waiting on the socket.
                    if (_messageReaderStream != null && _messageReaderStream.BytesBuffered > 0)
                    {
                        ProcessMessageHeader(true);
                    }
                    else
                    {
                        _socketStream.BeginWaitForInput(_receivedMessageHeader, this);
                    }
                }
            }
            catch (Exception e)
            {
                OnFault(e);
            }
        }
        /// <summary>
        /// Called after a channel has consumed a message. It lowers the read-ahead count and
        /// continues reading only while the count is still positive and the connection is active.
        /// </summary>
        internal void OnMessageRead()
        {
            try
            {
                bool tryRead = false;
                lock (this)
                {
                    --_readAhead;
                    if (_readAhead > 0 && _active)
                    {
                        tryRead = true;
                    }
                }
                lock (__staticReaderPool)
                {
                    // An input stream that still holds buffered bytes is kept, so the next header
                    // is parsed from those bytes.
                    if (_messageReaderStream.BytesBuffered == 0)
                    {
                        ReturnMessageReader(_messageReaderStream);
                    }
                }
                if (tryRead)
                {
                    if (_messageReaderStream != null)
                    {
                        ProcessMessageHeader(true);
                    }
                    else
                    {
                        _socketStream.BeginWaitForInput(_receivedMessageHeader, this);
                    }
                }
            }
            catch (Exception e)
            {
                OnFault(e);
            }
        }
        /// <summary>
        /// Input streams beyond the 64-entry cap are not pooled; the field is cleared in either
        /// case, so the next header read takes a fresh input stream.
        /// </summary>
        private void ReturnMessageReader(SoapTcpMessageInputStream reader)
        {
            if (__staticReaderPool.Count < 64)
            {
                _messageReaderStream.Clear();
                __staticReaderPool.Push(_messageReaderStream);
            }
            _messageReaderStream = null;
        }
        /// <summary>
        /// Throws CommunicationException once Close has run; otherwise it counts as activity and
        /// hands framing to the shared writer.
        /// </summary>
        public Stream CreateMessageStream(EventWaitHandle channelWaitHandle, int channelID, EncodedContentDescription contentDescription, BufferManager bufferManager, TimeoutHelper timeoutHelper)
        {
            if (!_active) throw new CommunicationException("Connection was closed unexpectedly.");
            InactivityCounter = InactivityTimeoutMinutes;
            return _messageWriter.CreateMessageStream(channelWaitHandle, channelID, contentDescription, timeoutHelper);
        }
        public void SendCompleteMessage(EventWaitHandle channelWaitHandle, int streamID, EncodedContentDescription contentDescription, BufferManager bufferManager, TimeoutHelper timeoutHelper, ArraySegment<byte> message)
        {
            if (!_active) throw new CommunicationException("Connection was closed unexpectedly.");
            InactivityCounter = InactivityTimeoutMinutes;
            _messageWriter.SendCompleteMessage(channelWaitHandle, streamID, contentDescription, bufferManager, timeoutHelper, message);
        }
        #region Channel/信道
        /// <summary>
        /// IDs are sequential per connection: after Init, the first call returns 0 and the second
        /// returns 1.
        /// </summary>
        public int RegisterChannel(SoapTcpChannelContext channelContext)
        {
            lock (_channelIDToChannel)
            {
                _channelIDToChannel[_channelIDCouner] = channelContext;
                return _channelIDCouner++;
            }
        }
        /// <summary>
        /// Uses an ID chosen by the caller and replaces any context already stored under it.
        /// </summary>
        public void RegisterChannel(int channelID, SoapTcpChannelContext channelContext)
        {
            lock (_channelIDToChannel)
            {
                _channelIDToChannel[channelID] = channelContext;
            }
        }
        /// <summary>
        /// Removes by the context's ChannelID; an unknown ID is ignored.
        /// </summary>
        public void UnregisterChannel(SoapTcpChannelContext channelContext)
        {
            lock (_channelIDToChannel)
            {
                _channelIDToChannel.Remove(channelContext.ChannelID);
            }
        }
        #endregion
        /// <summary>
        /// Each upgrade wraps whatever stream is current, so the layers stack; security followed by
        /// compression gives a CompressionUpgradeStream over the secured stream over the socket.
        /// Only the writer is rebound, while the handshake formatter keeps the stream it received
        /// at Init.
        /// </summary>
        public void SecureServerStream(TransportSecurityProvider provider)
        {
            _networkStream = provider.SecureServerStream(_networkStream);
            _messageWriter.Init(_networkStream);
        }
        public void SecureClientStream(TransportSecurityProvider provider, EndpointAddress address, Uri via)
        {
            _networkStream = provider.SecureClientStream(_networkStream, address, via);
            _messageWriter.Init(_networkStream);
        }
        public void EnabledCompression(ContentEncoding contentEncoding)
        {
            _networkStream = new CompressionUpgradeStream(contentEncoding, _networkStream);
            _messageWriter.Init(_networkStream);
        }
        public void UpgradeStream(StreamUpgradeAcceptor upgrader)
        {
            _networkStream = upgrader.AcceptUpgrade(_networkStream);
            _messageWriter.Init(_networkStream);
        }
        public void UpgradeStream(StreamUpgradeInitiator upgrader)
        {
            _networkStream = upgrader.InitiateUpgrade(_networkStream);
            _messageWriter.Init(_networkStream);
        }
        #region Channel/信道
        /// <summary>
        /// Returns null for an unregistered ID instead of throwing.
        /// </summary>
        public SoapTcpChannelContext GetChannelContext(int channelID)
        {
            SoapTcpChannelContext channelContext;
            lock (_channelIDToChannel)
            {
                channelContext = null;
                if (_channelIDToChannel.TryGetValue(channelID, out channelContext))
                {
                    return channelContext;
                }
                else
                    return null;
            }
        }
        public SoapTcpChannelBase GetChannel(int channelID)
        {
            SoapTcpChannelContext channelContext;
            lock (_channelIDToChannel)
            {
                channelContext = null;
                if (_channelIDToChannel.TryGetValue(channelID, out channelContext))
                {
                    return channelContext.Channel;
                }
                else
                    return null;
            }
        }
        #endregion
        public IPEndPoint LocalEndpoint { get { return _localEndpoint; } }
        public IPEndPoint RemoteEndpoint { get { return _remoteEndpoint; } }
        public Uri Via { get { return _via; } }
        public Stream CommunicationStream { get { return _networkStream; } }
        public bool Active { get { return _active; } }
        #region Handshake/握手
        /// <summary>
        /// The handshake methods delegate to the formatter, which works on the raw stream given at
        /// Init.
        /// </summary>
        public void ReceiveSessionRequest(TimeoutHelper timeout)
        {
            _handshakeFormatter.ReceiveSessionRequest(timeout, this);
        }
        public void ReceiveConfirmSession(TimeoutHelper timeout)
        {
            _handshakeFormatter.ReceiveConfirmSession(timeout, this);
        }
        public bool TryReceiveSessionRequest(TimeoutHelper timeout)
        {
            return _handshakeFormatter.TryReceiveSessionRequest(timeout, this);
        }
        public void SendSessionRequest(TimeoutHelper timeout)
        {
            _handshakeFormatter.SendSessionRequest(timeout, this);
        }
        public void SendConfirmSession(TimeoutHelper timeout)
        {
            _handshakeFormatter.SendConfirmSession(timeout, this);
        }
        public void SendFailure(TimeoutHelper timeout, String code, String message)
        {
            _handshakeFormatter.SendFailure(timeout, code, message);
        }
        #endregion
        #region Shutdown/销毁
        /// <summary>
        /// The channel lookup happens under the lock, but ReadMessage is called outside it. An ID
        /// with no registered channel faults every channel with a ProtocolException, and a null
        /// input stream is treated as a disconnect.
        /// </summary>
        private void DispatchMessage(SoapTcpMessageInputStream message)
        {
            if (message != null)
            {
                SoapTcpChannelContext channelContext;
                SoapTcpChannelBase dispatcher = null;
                lock (_channelIDToChannel)
                {
                    if (_channelIDToChannel.TryGetValue(message.ChannelID, out channelContext))
                    {
                        dispatcher = channelContext.Channel;
                    }
                }
                if (dispatcher != null)
                {
                    dispatcher.ReadMessage(channelContext, message);
                }
                else
                    OnFault(new ProtocolException("Invalid channel ID in the frame header."));
            }
            else
                OnDisconnected();
        }
        /// <summary>
        /// Acts only once: _active is cleared first, so reads in progress see the connection as
        /// closed. Errors from closing the writer and the stream are swallowed, and channels are
        /// not notified.
        /// </summary>
        public void Close()
        {
            if (_active)
            {
                _active = false;
                try
                {
                    _messageWriter.Close();
                }
                catch { }
                try
                {
                    _networkStream.Close();
                }
                catch { }
            }
        }
        /// <summary>
        /// Channels are copied out under the lock and notified outside it, so a channel can
        /// unregister itself during the callback without altering the dictionary during
        /// enumeration.
        /// </summary>
        private void OnDisconnected()
        {
            SoapTcpChannelContext[] channelContexts;
            lock (_channelIDToChannel)
            {
                channelContexts = new SoapTcpChannelContext[_channelIDToChannel.Values.Count];
                _channelIDToChannel.Values.CopyTo(channelContexts, 0);
            }
            for (int index = 0; index < channelContexts.Length; index++)
            {
                channelContexts[index].Channel.OnDisconnected(channelContexts[index]);
            }
        }
        /// <summary>
        /// Follows the same snapshot-then-notify pattern as OnDisconnected, passing the same
        /// exception to every channel.
        /// </summary>
        private void OnFault(Exception e)
        {
            SoapTcpChannelContext[] channelContexts;
            lock (_channelIDToChannel)
            {
                channelContexts = new SoapTcpChannelContext[_channelIDToChannel.Values.Count];
                _channelIDToChannel.Values.CopyTo(channelContexts, 0);
            }
            for (int index = 0; index < channelContexts.Length; index++)
            {
                channelContexts[index].Channel.OnFault(channelContexts[index], e);
            }
        }
        #endregion
        #endregion
    }
}
