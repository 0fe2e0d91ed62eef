/*
 * Adapts a WebSocket to a message channel input. Each receive returns a WebSocketChannelEvent:
 * either one queued earlier by the socket callbacks (open, ping, pong, error, close) or one
 * wrapping the next inbound data message. Queued events are served before a new socket read
 * starts, and the queue, shared by callbacks and receive paths, is locked on every access. Both
 * synchronous and asynchronous receives are offered, and a reusable completed result stands in
 * when an event is already waiting.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Sysalin.Utils;
using Sysalin.WebSockets;

namespace Sysalin.WCFX.Channels.WebSockets
{
    internal sealed class WebSocketRawInput : WebSocketInputBase, IWebSockets
    {
        readonly WebSocketImpl _socket;
        readonly int _maxReceivedMessageSize;
        IAsyncResult _currentRead;
        readonly MessageEncoder _messageEncoder;
        readonly WebSocketChannel _channel;
        readonly Queue<WebSocketChannelEvent> _queue = new Queue<WebSocketChannelEvent>();
        /// <summary>
        /// Reused as the IAsyncResult when OnBeginReceive finds a queued event, so no socket read
        /// is started.
        /// </summary>
        readonly SyncCompleteResultBase<WebSocketChannelEvent> _syncCompleted = new SyncCompleteResultBase<WebSocketChannelEvent>();

        public WebSocketRawInput(WebSocketImpl socket, MessageEncoder messageEncoder, int maxReceiveMessageSize)
            : base()
        {
            _maxReceivedMessageSize = maxReceiveMessageSize;
            _socket = socket;
            _messageEncoder = messageEncoder;
            // The channel is initialised with this object as its event handler, so the IWebSockets
            // callbacks below fill the queue.
            _channel = new WebSocketChannel();
            _channel.Init(socket, this);
        }

        private WebSocketChannelEvent TryGetQueuedEvent()
        {
            lock (_queue) { if (_queue.Count > 0) return _queue.Dequeue(); }
            return null;
        }

        /// <summary>
        /// Returns a queued event if there is one. Otherwise it blocks on the socket for the next
        /// inbound message, and a null message gives a null result.
        /// </summary>
        public override Message OnReceive(TimeSpan timeout)
        {
            if (_currentRead != null)
                throw new InvalidOperationException("Concurrent asynchronous read operations are not supported.");

            WebSocketChannelEvent result = TryGetQueuedEvent();
            if (result != null)
                return result;

            WebSocketInboundMessage inboundMessage = _socket.Receive(timeout);
            return ReadMessage(inboundMessage);
        }

        /// <summary>
        /// Completes at once through _syncCompleted when an event is queued; otherwise it starts a
        /// socket read. Errors from starting the read that are not CommunicationException are
        /// wrapped in one.
        /// </summary>
        public override IAsyncResult OnBeginReceive(TimeSpan timeout, AsyncCallback callback, object state)
        {
            if (_currentRead != null)
                throw new InvalidOperationException("Concurrent asynchronous read operations are not supported.");

            WebSocketChannelEvent result = TryGetQueuedEvent();
            if (result != null)
            {
                _syncCompleted.Context = result;
                _syncCompleted.Complete(callback, state);
                return _syncCompleted;
            }

            try { return _socket.BeginReceiveMessage(callback, state, timeout); }
            catch (Exception e)
            {
                if (!(e is CommunicationException)) { throw new CommunicationException(e.Message, e); }
                else { throw e; }
            }
        }

        public override Message OnEndReceive(IAsyncResult result)
        {
            // The shared synchronous result is ended, and its event is returned.
            if (ReferenceEquals(result, _syncCompleted))
            {
                _currentRead = null;
                WebSocketChannelEvent res = _syncCompleted.Context;
                _syncCompleted.End();
                return res;
            }
            else
            {
                // An event may have been queued while the read was pending. If so, it is returned
                // first and the message just read is queued behind it. A read error is swallowed
                // in that case, because the queued event is still returned.
                WebSocketChannelEvent queuedEvent = TryGetQueuedEvent();
                WebSocketInboundMessage inboundMessage = null; 

                try { _socket.EndReceiveMessage(result, out inboundMessage); }
                catch
                {
                    if (queuedEvent == null) throw;
                }

                if (queuedEvent == null)
                {
                    if (inboundMessage != null)
                    {
                        _currentRead = null;
                        return ReadMessage(inboundMessage);
                    }
                }
                else
                {
                    WebSocketChannelEvent inboundEvent = ReadMessage(inboundMessage) as WebSocketChannelEvent;
                    lock (_queue) { _queue.Enqueue(inboundEvent); }
                    return queuedEvent;
                }
                // With no queued event and no message, the result is null.
                return null;
            }
        }

        /// <summary>
        /// Asks the encoder for an event object by passing a default ArraySegment, then fills in
        /// the inbound message, size limit and channel. The message content itself is not decoded
        /// here.
        /// </summary>
        private Message ReadMessage(WebSocketInboundMessage inboundMessage)
        {
            if (inboundMessage == null) return null;
            WebSocketChannelEvent wse = _messageEncoder.ReadMessage(new ArraySegment<byte>(), null) as WebSocketChannelEvent;
            wse.MaxReceivedMessageSize = _maxReceivedMessageSize;
            wse.EventType = WebSocketEventType.OnMessage;
            wse.InboundMessage = inboundMessage;
            wse.Channel = _channel;
            return wse;
        }

        /// <summary>
        /// Handshake and message callbacks queue nothing, because inbound messages reach the caller
        /// through the receive methods.
        /// </summary>
        void IWebSockets.OnHandshake(WebSocketHandshake handshake) { }

        void IWebSockets.OnMessage(WebSocketChannel channel, WebSocketInboundMessage message) { }

        /// <summary>
        /// Ping and pong payloads are queued as events for a later receive.
        /// </summary>
        void IWebSockets.OnPing(WebSocketChannel channel, ArraySegment<byte> payload)
        {
            lock (_queue)
            {
                _queue.Enqueue(new WebSocketChannelEvent()
                {
                    EventType = WebSocketEventType.OnPing,
                    BinaryPayload = payload,
                    Channel = _channel
                });
            }
        }

        void IWebSockets.OnPong(WebSocketChannel channel, ArraySegment<byte> payload)
        {
            lock (_queue)
            {
                _queue.Enqueue(new WebSocketChannelEvent()
                {
                    EventType = WebSocketEventType.OnPong,
                    BinaryPayload = payload,
                    Channel = _channel
                });
            }
        }

        void IWebSockets.OnOpen(WebSocketChannel channel)
        {
            lock (_queue)
            {
                _queue.Enqueue(new WebSocketChannelEvent()
                {
                    EventType = WebSocketEventType.OnOpen,
                    Channel = _channel
                });
            }
        }

        /// <summary>
        /// The error event is queued before the channel is aborted, so a later receive still
        /// reports it. Errors from the abort are ignored.
        /// </summary>
        void IWebSockets.OnError(WebSocketChannel channel, Exception e)
        {
            lock (_queue)
            {
                _queue.Enqueue(new WebSocketChannelEvent()
                {
                    EventType = WebSocketEventType.OnError,
                    Error = e,
                    Channel = _channel
                });
            }

            try { channel.Abort(); }
            catch
            { }
        }

        /// <summary>
        /// The close status code and reason are carried in CloseCode and TextPayload.
        /// </summary>
        void IWebSockets.OnClose(WebSocketChannel channel, short statusCode, string reason)
        {
            lock (_queue)
            {
                _queue.Enqueue(new WebSocketChannelEvent()
                {
                    EventType = WebSocketEventType.OnClose,
                    Channel = _channel,
                    CloseCode = statusCode,
                    TextPayload = reason
                });
            }
        }

    }
}
