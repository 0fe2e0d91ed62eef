/*
 * Serves request-reply traffic over soap.tcp connections. OnConnected registers a connection
 * context, points it at this channel and starts reading. Each message read comes back through
 * ReadMessage, which passes it to a buffered or streamed message reader and starts the next read;
 * a null message closes the connection instead. Receive calls are delegated to that reader, and
 * each returned message is wrapped with its connection in a request context whose replies go back
 * out on that connection. The connection list is shared across threads under its own lock, and the
 * close, abort, disconnect and fault paths remove connections from it and close or abort them.
 */
using System;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Timers;
using System.ServiceModel.Diagnostics;
using System.Collections.Generic;

namespace Sysalin.WCFX.Channels
{
    internal class SoapTcpCommonReplyChannel : SoapTcpChannelBase, IReplyChannel
    {
        private Uri _via;

        private SoapTcpMessageReader _messageReader;

        /// <summary>
        /// Live connection contexts; every access locks the list itself.
        /// </summary>
        private List<SoapTcpChannelContext> _connections;

        public SoapTcpCommonReplyChannel(ChannelManagerBase channelManager, BufferManager bufferManager, EndpointAddress localAddress, EndpointAddress remoteAddress, Uri via, TransferModeX transferMode, long maxReceivedMessageSize)
            : base(channelManager, bufferManager, transferMode, maxReceivedMessageSize, localAddress, remoteAddress)
        {
            _connections = new List<SoapTcpChannelContext>();

            _bufferManager = bufferManager;
            _via = via;
            _transferMode = transferMode;
            _maxReceivedMessageSize = maxReceivedMessageSize;

            // Buffered selects the buffered reader; Streamed and any other value select the
            // streamed reader.
            switch (_transferMode)
            {
                case TransferModeX.Buffered:
                    _messageReader = new SoapTcpBufferedMessageReader(_bufferManager, localAddress, maxReceivedMessageSize);
                    break;
                case TransferModeX.Streamed:
                default:
                    _messageReader = new SoapTcpStreamedMessageReader(_bufferManager, localAddress, maxReceivedMessageSize);
                    break;

            }
        }

        /// <summary>
        /// Called for each message read from a connection. The next read starts only after the
        /// reader has taken the message, so each connection reads one message at a time. Any
        /// exception, including one from the reader, sends the connection to OnFault, which drops
        /// and aborts it.
        /// </summary>
        internal override void ReadMessage(SoapTcpChannelContext context, SoapTcpMessageInputStream message)
        {
            try
            {
                if (message != null)
                {
                    _messageReader.ReadMessage(context, message, DefaultReceiveTimeout);
                    context.BeginReadMessage();
                }
                else
                {
                    context.Close();
                }
            }
            catch (Exception ex)
            {
                OnFault(context, ex);
            }
        }

        #region Receive
        /// <summary>
        /// Pairs a received message with the connection it came on. Replies go out on that
        /// connection through the channel stored on the context, while Close, Abort and Dispose
        /// only close the request message and ignore errors.
        /// </summary>
        private sealed class SoapTcpRequestContext : RequestContext
        {
            private Message _requestMessage;
            private SoapTcpChannelContext _channelContext;

            public SoapTcpRequestContext(Message requestMessage, SoapTcpChannelContext channelContext)
            {
                _requestMessage = requestMessage;
                _channelContext = channelContext;
            }
 
            public override void Abort()
            {

                try
                {
                    _requestMessage.Close();
                }
                catch
                {
                }

            }

            public override IAsyncResult BeginReply(Message message, TimeSpan timeout, AsyncCallback callback, object state)
            {
                return _channelContext.Channel.InternalBeginSend(_channelContext, message, timeout, callback, state);
            }

            public override IAsyncResult BeginReply(Message message, AsyncCallback callback, object state)
            {
                return _channelContext.Channel.InternalBeginSend(_channelContext, message, callback, state);
            }

            protected override void Dispose(bool disposing)
            {

                this.Close();
                base.Dispose(disposing);

            }

            public override void Close(TimeSpan timeout)
            {
                try
                {
                    _requestMessage.Close();
                }
                catch
                {
                }

            }

            public override void Close()
            {
                try
                {
                    _requestMessage.Close();
                }
                catch
                {
                }
            }

            public override void EndReply(IAsyncResult result)
            {
                _channelContext.Channel.InternalEndSend(result);

            }

            public override void Reply(Message message, TimeSpan timeout)
            {
                _channelContext.Channel.InternalSend(_channelContext, message, timeout);

            }

            public override void Reply(Message message)
            {
                _channelContext.Channel.InternalSend(_channelContext, message);

            }

            public override Message RequestMessage
            {
                get { return _requestMessage; }
            }
        }

        /// <summary>
        /// Each receive variant checks that the channel is open, then hands the wait to the message
        /// reader.
        /// </summary>
        public IAsyncResult BeginReceiveRequest(TimeSpan timeout, AsyncCallback callback, object state)
        {
            ThrowIfDisposedOrNotOpen();
            return _messageReader.BeginReceive(timeout, callback, state);
        }

        public IAsyncResult BeginReceiveRequest(AsyncCallback callback, object state)
        {
            return BeginReceiveRequest(DefaultReceiveTimeout, callback, state);
        }

        public IAsyncResult BeginTryReceiveRequest(TimeSpan timeout, AsyncCallback callback, object state)
        {
            ThrowIfDisposedOrNotOpen();
            return _messageReader.BeginTryReceive(timeout, callback, state);
        }

        public IAsyncResult BeginWaitForRequest(TimeSpan timeout, AsyncCallback callback, object state)
        {
            ThrowIfDisposedOrNotOpen();
            IAsyncResult iar = _messageReader.BeginWaitForMessage(timeout, callback, state);

            return iar;
        }

        /// <summary>
        /// Yields null rather than throwing when the reader produces no message.
        /// </summary>
        public RequestContext EndReceiveRequest(IAsyncResult result)
        {
            SoapTcpChannelContext channel = _messageReader.ExtractContext(result);
            Message requestMessage = _messageReader.EndReceive(result);
            if (requestMessage != null)
                return new SoapTcpRequestContext(requestMessage, channel);
            else
                return null;
        }

        /// <summary>
        /// A missing message still reports success, with a null context.
        /// </summary>
        public bool EndTryReceiveRequest(IAsyncResult result, out RequestContext context)
        {
            SoapTcpChannelContext channel = _messageReader.ExtractContext(result);
            Message requestMessage = _messageReader.EndReceive(result);
            if (requestMessage != null)
            {
                context = new SoapTcpRequestContext(requestMessage, channel);
                return true;
            }
            else
            {
                context = null;
                return true;
            }
        }

        public bool EndWaitForRequest(IAsyncResult result)
        {
            return _messageReader.EndWaitForMessage(result);
        }

        public EndpointAddress LocalAddress
        {
            get
            {
                return _localAddress;
            }
        }

        /// <summary>
        /// The success flag is dropped, so a timeout also yields null.
        /// </summary>
        public RequestContext ReceiveRequest(TimeSpan timeout)
        {
            RequestContext context;
            TryReceiveRequest(timeout, out context);
            return context;
        }

        public RequestContext ReceiveRequest()
        {
            return ReceiveRequest(DefaultReceiveTimeout);
        }

        /// <summary>
        /// A closed channel gives true with a null context instead of throwing; any other state
        /// that is not open throws in the check below.
        /// </summary>
        public bool TryReceiveRequest(TimeSpan timeout, out RequestContext context)
        {
            if (State == CommunicationState.Closed)
            {
                context = null;
                return true;
            }

            ThrowIfDisposedOrNotOpen();

            IAsyncResult iar = BeginTryReceiveRequest(timeout, null, this);
            // The timeout is truncated to whole milliseconds; a timeout of int.MaxValue ms or
            // more waits without limit.
            if (!WaitHandleHelper.WaitOne(iar.AsyncWaitHandle, timeout))
            {
                context = null;
                return false;
            }

            return EndTryReceiveRequest(iar, out context);
        }

        public bool WaitForRequest(TimeSpan timeout)
        {
            IAsyncResult iar = BeginWaitForRequest(timeout, null, null);
            return EndWaitForRequest(iar);
        }

        #endregion

        #region Pool

        protected override void OnAbort()
        {
            base.OnAbort();

            _messageReader.Fault(new CommunicationObjectAbortedException("Channel was aborted by local side."));
            _messageReader.Close();

            // Connections are copied under the lock and aborted outside it, so the list can change
            // during the loop without breaking the enumeration.
            SoapTcpChannelContext[] connections;
            lock (_connections)
            {
                connections = _connections.ToArray();
            }

            foreach (SoapTcpChannelContext connection in connections)
            {
                connection.Abort();
            }

        }

        /// <summary>
        /// Drops the connection from the list, closes it while ignoring errors, then lets the base
        /// class finish; removing a connection that is already gone leaves the list unchanged.
        /// </summary>
        public override void Shutdown(SoapTcpChannelContext context)
        {

            lock (_connections)
            {
                _connections.Remove(context);
            }

            //try to close conenction.
            try
            {
                context.Close();
            }
            catch
            {
            }

            base.Shutdown(context);
        }

        /// <summary>
        /// Closes the reader before the connections, using a snapshot taken under the lock as
        /// OnAbort does.
        /// </summary>
        protected override void OnClose(TimeSpan timeout)
        {
            base.OnClose(timeout);

            _messageReader.Close();

            SoapTcpChannelContext[] connections;
            lock (_connections)
            {
                connections = _connections.ToArray();
            }

            foreach (SoapTcpChannelContext connection in connections)
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Nothing to open here; connections arrive later through OnConnected.
        /// </summary>
        protected override void OnOpen(TimeSpan timeout)
        {
        }

        /// <summary>
        /// Registers the connection before reading, so close and abort track it as soon as data can
        /// arrive; setting Channel routes its messages and replies to this channel. If starting the
        /// read throws, the connection is only unregistered and the error is swallowed.
        /// </summary>
        public void OnConnected(SoapTcpChannelContext context)
        {
            lock (_connections)
            {
                _connections.Add(context);
            }

            context.Channel = this;

            try
            {
                context.BeginReadMessage();
            }
            catch
            {
                lock (_connections)
                {
                    _connections.Remove(context);
                }
            }
        }

        /// <summary>
        /// Aborts the connection, then Shutdown closes it and runs the base shutdown; the second
        /// removal inside Shutdown finds nothing.
        /// </summary>
        public override void OnDisconnected(SoapTcpChannelContext context)
        {
            lock (_connections)
            {
                _connections.Remove(context);
            }

            //try to close conenction.
            try
            {
                context.Abort();
            }
            catch
            {
            }

            Shutdown(context);
        }

        /// <summary>
        /// Drops and aborts the failed connection; the error itself is not recorded, and failures
        /// while aborting are ignored.
        /// </summary>
        internal override void OnFault(SoapTcpChannelContext context, Exception error)
        {
            try
            {
                lock (_connections)
                {
                    _connections.Remove(context);
                }

                context.Abort();
            }
            catch
            {
            }
        }

        #endregion

    }
}
