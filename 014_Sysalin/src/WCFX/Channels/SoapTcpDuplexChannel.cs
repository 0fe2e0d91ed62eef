/*
 * Implements a soap.tcp channel for both duplex-session and request/reply use, with a
 * reply-channel subclass for the service side. The connection pushes each frame into ReadMessage.
 * ReadMessage decodes it, hands it to a waiting Request through its RelatesTo header or puts it on
 * the queue, and then starts the next read. Receive, TryReceive and WaitForMessage read from that
 * queue. Sends go through the base class with the channel's context, so SetSession and Init must
 * run before the channel is used. Close, abort, fault and disconnect all shut the queue and
 * release pending requests, and the Async helper turns blocking calls into Begin/End pairs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ExceptionServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// A soap.tcp session channel: one channel id on a connection. Incoming messages are decoded
    /// (with the channel's own encoder when it takes the content type, else with the negotiated
    /// encoder that does) and queued for Receive; Send frames messages onto the connection.
    /// Request sends a message and takes the next incoming one as its reply.
    /// </summary>
    internal class SoapTcpDuplexChannel : SoapTcpChannelBase, IDuplexSessionChannel, IRequestChannel
    {
        /// <summary>
        /// The negotiated send encoder. It is tried first for each incoming content type and is
        /// copied into the context by Init.
        /// </summary>
        internal MessageEncoder _messageEncoder;
        internal MessageEncoderSelector _messageEncoderSelector;
        internal SoapTcpChannelContext _context;
        private readonly Uri _via;
        private IDuplexSession _session;
        private readonly MessageQueue _input = new MessageQueue();
        private readonly object _requestLock = new object();
        /// <summary>
        /// Pending addressed requests, keyed by the string form of their MessageId. Whichever of
        /// DeliverReply or Request runs first removes the entry.
        /// </summary>
        private readonly Dictionary<string, ReplyWaiter> _replyWaiters = new Dictionary<string, ReplyWaiter>();

        public SoapTcpDuplexChannel(ChannelManagerBase channelManager, MessageEncoder messageEncoder, MessageEncoderSelector messageEncoderSelector, BufferManager bufferManager, EndpointAddress localAddress, EndpointAddress remoteAddress, Uri via, TransferModeX transferMode, long maxReceivedMessageSize)
            : base(channelManager, bufferManager, transferMode, maxReceivedMessageSize, localAddress, remoteAddress)
        {
            _messageEncoder = messageEncoder;
            _messageEncoderSelector = messageEncoderSelector;
            _via = via;
        }

        internal void SetSession(IDuplexSession session)
        {
            _session = session;
        }

        internal void Init(SoapTcpChannelContext context)
        {
            _context = context;
            context.Channel = this;
            // Sends use _context, so Init must have run before Send, BeginSend or Request is
            // called.
            context._messageEncoder = _messageEncoder;
        }

        #region Properties

        public EndpointAddress LocalAddress
        {
            get { return _localAddress; }
        }

        public EndpointAddress RemoteAddress
        {
            get { return _remoteAddress; }
        }

        public Uri Via
        {
            get { return _via; }
        }

        public IDuplexSession Session
        {
            get { return _session; }
        }

        #endregion

        #region Receiving

        internal override void ReadMessage(SoapTcpChannelContext context, SoapTcpMessageInputStream stream)
        {
            Message message;
            try
            {
                // The frame carries only a content id and parameters, and the context maps these
                // back to the full content type string.
                string contentType = context.DecodeContentType(stream.ContentID, stream.Parameters);
                // Example: the channel encoder takes only text/xml but the frame says
                // application/soap+xml. The selector then looks for a negotiated encoder that
                // takes that type, and a null from it means the type was never agreed.
                MessageEncoder encoder = _messageEncoder.IsContentTypeSupported(contentType) ? _messageEncoder : _messageEncoderSelector.SelectEncoder(contentType);
                if (encoder == null) throw new ProtocolException(String.Format("The content type '{0}' was not negotiated for this channel.", contentType));

                // A streamed message is read to its end as well, so that the connection can go on
                // to the next message; it is decoded from memory.
                ArraySegment<byte> buffer = stream.ReadToEnd(_bufferManager, _maxReceivedMessageSize);
                // In buffered mode the pooled buffer is decoded directly. In streamed mode the
                // same bytes are wrapped in a read-only MemoryStream, with Int32.MaxValue as the
                // header size limit.
                if (_transferMode == TransferModeX.Buffered)
                    message = encoder.ReadMessage(buffer, _bufferManager, contentType);
                else
                    message = encoder.ReadMessage(new MemoryStream(buffer.Array, 0, buffer.Count, false), Int32.MaxValue, contentType);

                // The context travels with the message, so a request context can later reply on
                // the same connection and channel id.
                message.Properties[SoapTcpChannelContext.PropertyName] = context;
                if (_via != null) message.Properties.Via = _via;
                // Without addressing the sender put the action into the content type and no To.
                if (message.Version.Addressing == AddressingVersion.None)
                {
                    // Example: for the content type application/soap+xml;SOAPAction="urn:op", the
                    // 12 characters of ;SOAPAction= are skipped, and trimming the quotes leaves
                    // urn:op. The action is set only if none is present, and To is set only if
                    // missing.
                    int action = contentType.IndexOf(";SOAPAction=", StringComparison.Ordinal);
                    if (action >= 0 && String.IsNullOrEmpty(message.Headers.Action)) message.Headers.Action = contentType.Substring(action + 12).Trim('"');
                    if (message.Headers.To == null && _localAddress != null) message.Headers.To = _localAddress.Uri;
                }
            }
            catch (Exception e)
            {
                // The rest of the frame is unread: the connection can't go on.
                try { context.Connection.Close(); }
                catch { }
                // OnFault shuts the queue with the error, so waiting readers see it. No further
                // read is started on this context.
                OnFault(context, e);
                return;
            }
            // A reply to a waiting Request never reaches the queue. The next read starts only
            // after this message has been handed on, so frames are handled one at a time and in
            // order.
            if (!DeliverReply(message)) _input.Enqueue(message);
            context.BeginReadMessage();
        }

        public Message Receive()
        {
            return Receive(DefaultReceiveTimeout);
        }

        /// <summary>
        /// Null once the session has ended.
        /// </summary>
        public Message Receive(TimeSpan timeout)
        {
            Message message;
            // A false return means only that the time ran out. On a faulted queue TryDequeue
            // throws the fault here instead.
            if (!_input.TryDequeue(timeout, out message))
                throw new TimeoutException(String.Format("No message arrived within {0}.", timeout));
            return message;
        }

        /// <summary>
        /// False on timeout and once the session has ended (the host then closes the channel).
        /// </summary>
        public bool TryReceive(TimeSpan timeout, out Message message)
        {
            // The null check turns the end-of-session null into false, so a true return always
            // carries a message.
            return _input.TryDequeue(timeout, out message) && message != null;
        }

        public bool WaitForMessage(TimeSpan timeout)
        {
            return _input.WaitForItem(timeout);
        }

        public IAsyncResult BeginReceive(AsyncCallback callback, object state)
        {
            return BeginReceive(DefaultReceiveTimeout, callback, state);
        }

        public IAsyncResult BeginReceive(TimeSpan timeout, AsyncCallback callback, object state)
        {
            // Each Begin call runs the blocking call on a thread-pool task, which holds a pool
            // thread for up to the timeout.
            return Async.Begin(() => Receive(timeout), callback, state);
        }

        public Message EndReceive(IAsyncResult result)
        {
            return Async.End<Message>(result);
        }

        public IAsyncResult BeginTryReceive(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return Async.Begin(() =>
            {
                Message message;
                bool received = TryReceive(timeout, out message);
                return new KeyValuePair<bool, Message>(received, message);
            }, callback, state);
        }

        public bool EndTryReceive(IAsyncResult result, out Message message)
        {
            // The task returns the flag and the message as one pair, because the work delegate
            // cannot have an out parameter.
            KeyValuePair<bool, Message> received = Async.End<KeyValuePair<bool, Message>>(result);
            message = received.Value;
            return received.Key;
        }

        public IAsyncResult BeginWaitForMessage(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return Async.Begin(() => WaitForMessage(timeout), callback, state);
        }

        public bool EndWaitForMessage(IAsyncResult result)
        {
            return Async.End<bool>(result);
        }

        private bool DeliverReply(Message message)
        {
            // Messages without addressing carry no RelatesTo, so they always go to the queue.
            System.Xml.UniqueId relatesTo = message.Version.Addressing != AddressingVersion.None ? message.Headers.RelatesTo : null;
            if (relatesTo == null) return false;
            ReplyWaiter waiter;
            lock (_replyWaiters)
            {
                // Only the first reply for an id is delivered. Once its entry is removed, a later
                // message with the same RelatesTo goes to the queue.
                if (!_replyWaiters.TryGetValue(relatesTo.ToString(), out waiter)) return false;
                _replyWaiters.Remove(relatesTo.ToString());
            }
            // Reply is written before Set, so the waiting thread finds it as soon as it wakes.
            waiter.Reply = message;
            waiter.Done.Set();
            return true;
        }

        private void ReleaseReplyWaiters()
        {
            lock (_replyWaiters)
            {
                // Waiters are woken with Reply still null, which Request reports as the session
                // having ended.
                foreach (ReplyWaiter waiter in _replyWaiters.Values) waiter.Done.Set();
                _replyWaiters.Clear();
            }
        }

        private sealed class ReplyWaiter
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public Message Reply;
        }

        #endregion

        #region Sending

        public void Send(Message message)
        {
            Send(message, DefaultSendTimeout);
        }

        public void Send(Message message, TimeSpan timeout)
        {
            InternalSend(_context, message, timeout);
        }

        public IAsyncResult BeginSend(Message message, AsyncCallback callback, object state)
        {
            return BeginSend(message, DefaultSendTimeout, callback, state);
        }

        public IAsyncResult BeginSend(Message message, TimeSpan timeout, AsyncCallback callback, object state)
        {
            return InternalBeginSend(_context, message, timeout, callback, state);
        }

        public void EndSend(IAsyncResult result)
        {
            InternalEndSend(result);
        }

        public Message Request(Message message)
        {
            return Request(message, DefaultSendTimeout);
        }

        /// <summary>
        /// One request at a time: the next message that arrives is its reply.
        /// </summary>
        public Message Request(Message message, TimeSpan timeout)
        {
            TimeoutHelper timeoutHelper = new TimeoutHelper(timeout);
            // A channel whose queue has shut rejects a request before anything is written.
            if (_input.IsShutdown) throw new CommunicationException("The session has ended.");
            if (message.Version.Addressing != AddressingVersion.None)
            {
                // With addressing the reply is the message that relates to this one, so callbacks
                // and other traffic on the channel pass it by.
                if (message.Headers.MessageId == null) message.Headers.MessageId = new System.Xml.UniqueId();
                ReplyWaiter waiter = new ReplyWaiter();
                // The waiter is registered before Send, so a reply that arrives at once cannot
                // miss it.
                lock (_replyWaiters) _replyWaiters[message.Headers.MessageId.ToString()] = waiter;
                try
                {
                    Send(message, timeoutHelper.TimeRemaining);
                    // The wait gets only the time left after Send. Timing out throws, and waking
                    // with a null Reply means ReleaseReplyWaiters ran.
                    if (!waiter.Done.WaitOne(timeoutHelper.MillisecondsRemaining, false))
                        throw new TimeoutException(String.Format("No reply arrived within {0}.", timeout));
                    if (waiter.Reply == null)
                        throw new CommunicationException("The session ended before the reply arrived.");
                    return waiter.Reply;
                }
                finally
                {
                    // Removal in finally stops a timed-out or failed request from leaving its
                    // waiter behind. Removing an id that DeliverReply already took does nothing.
                    lock (_replyWaiters) _replyWaiters.Remove(message.Headers.MessageId.ToString());
                }
            }
            // With no id to match, the lock is held across the send and the dequeue, so two
            // unaddressed requests cannot take each other's replies.
            lock (_requestLock)
            {
                Send(message, timeoutHelper.TimeRemaining);
                Message reply;
                if (!_input.TryDequeue(timeoutHelper.TimeRemaining, out reply))
                    throw new TimeoutException(String.Format("No reply arrived within {0}.", timeout));
                if (reply == null)
                    throw new CommunicationException("The session ended before the reply arrived.");
                return reply;
            }
        }

        public IAsyncResult BeginRequest(Message message, AsyncCallback callback, object state)
        {
            return BeginRequest(message, DefaultSendTimeout, callback, state);
        }

        public IAsyncResult BeginRequest(Message message, TimeSpan timeout, AsyncCallback callback, object state)
        {
            return Async.Begin(() => Request(message, timeout), callback, state);
        }

        public Message EndRequest(IAsyncResult result)
        {
            return Async.End<Message>(result);
        }

        #endregion

        #region State

        protected override void OnOpen(TimeSpan timeout)
        {
        }

        protected override void OnClose(TimeSpan timeout)
        {
            // Close and Abort shut the queue without a fault, so Receive returns null once the
            // queue is empty. Both release Request waiters before closing or aborting the context.
            base.OnClose(timeout);
            _input.Shutdown(null);
            ReleaseReplyWaiters();
            if (_context != null) _context.Close();
        }

        protected override void OnAbort()
        {
            base.OnAbort();
            _input.Shutdown(null);
            ReleaseReplyWaiters();
            if (_context != null) _context.Abort();
        }

        internal override void OnFault(SoapTcpChannelContext context, Exception error)
        {
            base.OnFault(context, error);
            // A faulted queue still hands out the messages it already holds, then throws this
            // exception to each reader.
            _input.Shutdown(new CommunicationException("Channel is in a Faulted state and cannot be used.", error));
            ReleaseReplyWaiters();
            Fault();
        }

        /// <summary>
        /// The peer closed the channel (or the connection went down): what arrived is still
        /// delivered, then Receive gives null.
        /// </summary>
        public override void OnDisconnected(SoapTcpChannelContext context)
        {
            // Unlike OnClose, this leaves the context alone and does not fault the channel.
            base.OnDisconnected(context);
            _input.Shutdown(null);
            ReleaseReplyWaiters();
        }

        #endregion

        /// <summary>
        /// The queue of received messages; after Shutdown it hands out what it holds, then null
        /// (or throws the fault it was shut down with).
        /// </summary>
        private sealed class MessageQueue
        {
            private readonly Queue<Message> _items = new Queue<Message>();
            /// <summary>
            /// _shutdown only ever changes from false to true, and _fault is set once, together
            /// with it.
            /// </summary>
            private bool _shutdown;
            private Exception _fault;

            public void Enqueue(Message message)
            {
                lock (_items)
                {
                    if (_shutdown)
                    {
                        // A message that arrives after shutdown is closed and dropped, so the
                        // queue's contents are fixed once it shuts.
                        message.Close();
                        return;
                    }
                    _items.Enqueue(message);
                    // PulseAll wakes every waiter. Each one rechecks under the lock, so only one
                    // takes the message and the rest wait again.
                    Monitor.PulseAll(_items);
                }
            }

            public bool IsShutdown
            {
                get { lock (_items) return _shutdown; }
            }

            public void Shutdown(Exception fault)
            {
                lock (_items)
                {
                    // A second Shutdown is ignored, so the first reason stands: a fault that comes
                    // after a close does not replace the null.
                    if (_shutdown) return;
                    _shutdown = true;
                    _fault = fault;
                    Monitor.PulseAll(_items);
                }
            }

            public bool TryDequeue(TimeSpan timeout, out Message message)
            {
                TimeoutHelper timeoutHelper = new TimeoutHelper(timeout);
                lock (_items)
                {
                    while (true)
                    {
                        // Items are checked before shutdown, so queued messages drain before null
                        // or the fault is returned.
                        if (_items.Count > 0)
                        {
                            message = _items.Dequeue();
                            return true;
                        }
                        if (_shutdown)
                        {
                            if (_fault != null) throw _fault;
                            message = null;
                            return true;
                        }
                        // Example: with 500 ms left, Wait may return false at the deadline. If a
                        // message or a shutdown slipped in first, the loop runs again and returns
                        // it instead of timing out. An early pulse sends the loop round with less
                        // time left.
                        int remaining = timeoutHelper.MillisecondsRemaining;
                        if (remaining == 0 || !Monitor.Wait(_items, remaining))
                        {
                            if (_items.Count == 0 && !_shutdown)
                            {
                                message = null;
                                return false;
                            }
                        }
                    }
                }
            }

            public bool WaitForItem(TimeSpan timeout)
            {
                TimeoutHelper timeoutHelper = new TimeoutHelper(timeout);
                lock (_items)
                {
                    // Returns true when a message is ready or the queue has shut, without taking
                    // anything. It returns false only when time runs out with the queue still
                    // empty and open.
                    while (_items.Count == 0 && !_shutdown)
                    {
                        int remaining = timeoutHelper.MillisecondsRemaining;
                        if (remaining == 0 || !Monitor.Wait(_items, remaining))
                            return _items.Count > 0 || _shutdown;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Begin/End pairs over a thread-pool task; End rethrows the operation's own exception.
        /// </summary>
        internal static class Async
        {
            public static IAsyncResult Begin<T>(Func<T> work, AsyncCallback callback, object state)
            {
                // The caller's state goes to StartNew so it becomes the task's AsyncState, and the
                // task itself serves as the IAsyncResult.
                Task<T> task = Task.Factory.StartNew(s => work(), state, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
                // The callback runs on the thread that finishes the task and receives the
                // completed task, so End can be called from inside it.
                if (callback != null) task.ContinueWith(t => callback(t), TaskContinuationOptions.ExecuteSynchronously);
                return task;
            }

            public static T End<T>(IAsyncResult result)
            {
                // The result must come from Begin with the same T, or the cast fails.
                Task<T> task = (Task<T>)result;
                try
                {
                    return task.Result;
                }
                catch (AggregateException e)
                {
                    // Capture rethrows the operation's own exception with its stack trace, and the
                    // throw after it is never reached.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }
            }
        }
    }

    /// <summary>
    /// The service side of a soap.tcp request/reply channel: each incoming message is a request,
    /// answered on the channel it came on.
    /// </summary>
    internal sealed class SoapTcpReplyChannel : SoapTcpDuplexChannel, IReplyChannel
    {
        public SoapTcpReplyChannel(ChannelManagerBase channelManager, MessageEncoder messageEncoder, MessageEncoderSelector messageEncoderSelector, BufferManager bufferManager, EndpointAddress localAddress, EndpointAddress remoteAddress, Uri via, TransferModeX transferMode, long maxReceivedMessageSize)
            : base(channelManager, messageEncoder, messageEncoderSelector, bufferManager, localAddress, remoteAddress, via, transferMode, maxReceivedMessageSize)
        {
        }

        private RequestContext Wrap(Message request)
        {
            // A null message, which the queue gives once the session has ended, becomes a null
            // request context.
            return request == null ? null : new SoapTcpRequestContext(this, request);
        }

        public RequestContext ReceiveRequest()
        {
            return ReceiveRequest(DefaultReceiveTimeout);
        }

        public RequestContext ReceiveRequest(TimeSpan timeout)
        {
            return Wrap(Receive(timeout));
        }

        public bool TryReceiveRequest(TimeSpan timeout, out RequestContext context)
        {
            Message request;
            bool received = TryReceive(timeout, out request);
            context = Wrap(request);
            // received is false whenever request is null, so a true return always comes with a
            // context.
            return received;
        }

        public bool WaitForRequest(TimeSpan timeout)
        {
            return WaitForMessage(timeout);
        }

        public IAsyncResult BeginReceiveRequest(AsyncCallback callback, object state)
        {
            return BeginReceive(callback, state);
        }

        public IAsyncResult BeginReceiveRequest(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return BeginReceive(timeout, callback, state);
        }

        public RequestContext EndReceiveRequest(IAsyncResult result)
        {
            return Wrap(EndReceive(result));
        }

        public IAsyncResult BeginTryReceiveRequest(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return BeginTryReceive(timeout, callback, state);
        }

        public bool EndTryReceiveRequest(IAsyncResult result, out RequestContext context)
        {
            Message request;
            bool received = EndTryReceive(result, out request);
            context = Wrap(request);
            return received;
        }

        public IAsyncResult BeginWaitForRequest(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return BeginWaitForMessage(timeout, callback, state);
        }

        public bool EndWaitForRequest(IAsyncResult result)
        {
            return EndWaitForMessage(result);
        }

        private sealed class SoapTcpRequestContext : RequestContext
        {
            private readonly SoapTcpReplyChannel _channel;
            private readonly Message _request;
            private readonly SoapTcpChannelContext _channelContext;

            public SoapTcpRequestContext(SoapTcpReplyChannel channel, Message request)
            {
                _channel = channel;
                _request = request;
                // Replies go back on the connection and channel id the request came on, using the
                // property ReadMessage set. The channel's own context is the fallback when the
                // message has none.
                _channelContext = SoapTcpChannelContext.GetFromIncommingMessage(request) ?? channel._context;
            }

            public override Message RequestMessage
            {
                get { return _request; }
            }

            public override void Reply(Message message)
            {
                Reply(message, _channel.DefaultSendTimeout);
            }

            public override void Reply(Message message, TimeSpan timeout)
            {
                _channel.InternalSend(_channelContext, message, timeout);
            }

            public override IAsyncResult BeginReply(Message message, AsyncCallback callback, object state)
            {
                return _channel.InternalBeginSend(_channelContext, message, callback, state);
            }

            public override IAsyncResult BeginReply(Message message, TimeSpan timeout, AsyncCallback callback, object state)
            {
                return _channel.InternalBeginSend(_channelContext, message, timeout, callback, state);
            }

            public override void EndReply(IAsyncResult result)
            {
                _channel.InternalEndSend(result);
            }

            public override void Abort()
            {
                // Abort and both Close overloads only close the request message. The channel and
                // its context stay open for further requests.
                _request.Close();
            }

            public override void Close()
            {
                _request.Close();
            }

            public override void Close(TimeSpan timeout)
            {
                _request.Close();
            }
        }
    }
}

