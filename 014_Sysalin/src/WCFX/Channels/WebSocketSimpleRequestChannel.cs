/*
 * Sends a request over a TransportConnection and treats the next message received on it as the
 * reply. A lock makes each send and its receive one step, so concurrent callers can't take each
 * other's replies, and one timeout budget covers both halves. The asynchronous pair runs the
 * synchronous Request on a delegate through BeginInvoke and EndInvoke. Opening, closing and
 * aborting the channel pass straight to the connection.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Request channel for messages without WS-Addressing: with no message id to match a reply
    /// by, requests go one at a time and the next message received is the reply.
    /// </summary>
    class WebSocketSimpleRequestChannel : WebSocketChannelBase, IRequestChannel
    {
        readonly TransportConnection _connection;
        readonly EndpointAddress _localAddress;
        readonly EndpointAddress _remoteAddress;
        readonly Uri _via;
        readonly object _requestLock = new object();
        /// <summary>
        /// Bound in the constructor to Request(Message, TimeSpan), the overload whose signature
        /// matches the delegate. It lets BeginRequest and EndRequest reuse the synchronous path.
        /// </summary>
        readonly Func<Message, TimeSpan, Message> _request;

        public WebSocketSimpleRequestChannel(ChannelManagerBase channelManager, TransportConnection connection, EndpointAddress localAddress, EndpointAddress remoteAddress, Uri via)
            : base(channelManager)
        {
            _connection = connection;
            _localAddress = localAddress;
            _remoteAddress = remoteAddress;
            _via = via;
            _request = Request;
        }

        public EndpointAddress RemoteAddress
        {
            get { return _remoteAddress; }
        }

        public Uri Via
        {
            get { return _via; }
        }

        public Message Request(Message message)
        {
            // With no timeout given, the request gets the send and receive defaults added
            // together.
            return Request(message, DefaultSendTimeout + DefaultReceiveTimeout);
        }

        public Message Request(Message message, TimeSpan timeout)
        {
            ThrowIfDisposedOrNotOpen();
            // Held from the send until the reply arrives. A second request sent in between would
            // make the next message received ambiguous.
            lock (_requestLock)
            {
                DateTime start = DateTime.UtcNow;
                _connection.Send(message, timeout);
                // The receive gets whatever the send left of the budget. For example, a 30-second
                // timeout with a send that takes 12 seconds leaves 18 seconds to wait.
                // TimeSpan.MaxValue passes through unchanged so that an unbounded wait stays
                // unbounded.
                TimeSpan left = timeout == TimeSpan.MaxValue ? timeout : timeout - (DateTime.UtcNow - start);
                // A send that used up the whole budget fails here without waiting for a reply;
                // exactly zero left still goes on to Receive.
                if (left < TimeSpan.Zero) throw new TimeoutException("The request was not answered in time.");
                return _connection.Receive(left);
            }
        }

        public IAsyncResult BeginRequest(Message message, AsyncCallback callback, object state)
        {
            return BeginRequest(message, DefaultSendTimeout + DefaultReceiveTimeout, callback, state);
        }

        public IAsyncResult BeginRequest(Message message, TimeSpan timeout, AsyncCallback callback, object state)
        {
            return _request.BeginInvoke(message, timeout, callback, state);
        }

        public Message EndRequest(IAsyncResult result)
        {
            return _request.EndInvoke(result);
        }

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
    }
}
