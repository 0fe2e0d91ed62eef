/*
 * Wraps a WebSocketClient as an event-based WebSocket connection. Property and send calls go
 * straight through to the client, while inbound activity comes back through a nested
 * WebSocketService subclass. That service forwards each callback to a private OnService* method on
 * its owner, which raises the matching public event through DispatchEvent. DispatchEvent runs the
 * handler either on the synchronization context captured at construction or inline. Except on the
 * message path, exceptions thrown by event handlers are caught and discarded so they do not reach
 * the client. A callback that arrives while an event has no subscriber is dropped, so handlers
 * belong attached before Open.
 */
using System;
using System.Threading;

namespace Sysalin.WebSockets
{
    public class WebSocket : IWebSocketChannel, IDisposable
    {

        /// <summary>
        /// Backing delegates for the events; the explicit add/remove accessors keep them as private
        /// fields, so the OnService* methods can test them for null and invoke them directly.
        /// </summary>
        private EventHandler<EventArgs> _OnOpen;

        public event EventHandler<EventArgs> OnOpen
        {
            add { _OnOpen += value; }
            remove { _OnOpen -= value; }
        }


        private EventHandler<EventArgs> _OnClose;

        public event EventHandler<EventArgs> OnClose
        {
            add { _OnClose += value; }
            remove { _OnClose -= value; }
        }

        private EventHandler<WebSocketEventArgs> _OnPing;

        public event EventHandler<WebSocketEventArgs> OnPing
        {
            add { _OnPing += value; }
            remove { _OnPing -= value; }
        }

        private EventHandler<WebSocketEventArgs> _OnPong;

        public event EventHandler<WebSocketEventArgs> OnPong
        {
            add { _OnPong += value; }
            remove { _OnPong -= value; }
        }

        private EventHandler<WebSocketEventArgs> _OnError;

        public event EventHandler<WebSocketEventArgs> OnError
        {
            add { _OnError += value; }
            remove { _OnError -= value; }
        }

        private EventHandler<WebSocketEventArgs> _OnMessage;

        public event EventHandler<WebSocketEventArgs> OnMessage
        {
            add { _OnMessage += value; }
            remove { _OnMessage -= value; }
        }

        private WebSocketClient _webSocketClient;

        /// <summary>
        /// Null means handlers run on the client's callback thread.
        /// </summary>
        private SynchronizationContext _dispatchSynchronizationContext;

        public System.Threading.SynchronizationContext DispatchSynchronizationContext
        {
            get
            {
                return _dispatchSynchronizationContext;
            }
            set
            {
                _dispatchSynchronizationContext = value;
            }
        }

        public WebSocket(Uri uri)
        {
            // The service receives this instance as its owner, so client callbacks reach the
            // OnService* methods below.
            _webSocketClient = WebSocketClient.Create(uri, new SimpleWebSocketService(this));
            // Captures the constructing thread's context, such as a UI context; a thread with none
            // yields null, and events are then raised inline. The property can replace it before
            // Open.
            DispatchSynchronizationContext = SynchronizationContext.Current;
        }

        public int MaxOutboundFrameSize
        {
            get
            {
                // Delegated to the client; this class keeps no frame-size state of its own.
                return _webSocketClient.MaxOutboundFrameSize;
            }
            set
            {
                _webSocketClient.MaxOutboundFrameSize = value;
            }
        }

        public void Open()
        {
            _webSocketClient.Open();
        }

        public void Open(TimeSpan timeout)
        {
            _webSocketClient.Open(timeout);
        }

        /// <summary>
        /// Explicit implementation: callers must cast to IDisposable or use a using block, and
        /// disposal is delegated to the client.
        /// </summary>
        void IDisposable.Dispose()
        {
            ((IDisposable)_webSocketClient).Dispose();
        }

        /// <summary>
        /// Adapter from the client's WebSocketService callbacks to the owning WebSocket; every
        /// override dereferences Owner, so it must be set.
        /// </summary>
        class SimpleWebSocketService : WebSocketService
        {
            WebSocket Owner { get; set; }

            public SimpleWebSocketService()
            {

            }

            public SimpleWebSocketService(WebSocket owner)
            {
                this.Owner = owner;
            }

            public override void OnMessage(WebSocketChannel channel, WebSocketInboundMessage message)
            {
                // Unlike the other overrides, this does not call base.OnMessage; the message goes
                // only to the owner's single-argument OnSeviceMessage.
                this.Owner.OnSeviceMessage(message);
            }

            public override void OnClose(WebSocketChannel channel, short statusCode, string reason)
            {
                // Base handling runs first, then the owner's event; the status code and reason are
                // not passed on.
                base.OnClose(channel, statusCode, reason);
                this.Owner.OnServiceClose();
            }

            public override void OnError(WebSocketChannel channel, Exception e)
            {
                base.OnError(channel, e);
                // Subscribers receive the exception through WebSocketEventArgs.Exception.
                this.Owner.OnServiceError(e);
            }

            public override void OnPing(WebSocketChannel channel, ArraySegment<byte> payload)
            {
                base.OnPing(channel, payload);
                // Base handling runs before the owner's OnPing event is raised.
                this.Owner.OnServicePing(payload);
            }

            public override void OnPong(WebSocketChannel channel, ArraySegment<byte> payload)
            {
                base.OnPong(channel, payload);
                this.Owner.OnServicePong(payload);
            }

            public override void OnOpen(WebSocketChannel channel)
            {
                base.OnOpen(channel);
                // Subscribers hear of the open only after base.OnOpen returns.
                this.Owner.OnServiceOpen();
            }
        }

        private void OnSeviceMessage(WebSocketInboundMessage message, string text)
        {
            if (this._OnMessage != null)
            {
                this.DispatchEvent(delegate
                {
                    try
                    {
                        WebSocketEventArgs e = new WebSocketEventArgs()
                        {
                            TextData = text,
                            Message = message
                        };
                        this._OnMessage(this, e);
                    }
                    catch
                    {
                    }
                });
            }
        }

        private void OnSeviceMessage(WebSocketInboundMessage message, ArraySegment<byte> buffer)
        {
            if (this._OnMessage != null)
            {
                this.DispatchEvent(delegate
                {
                    try
                    {
                        WebSocketEventArgs e = new WebSocketEventArgs()
                        {
                            BinaryData = buffer.Array,
                            Message = message
                        };
                        this._OnMessage(this, e);
                    }
                    catch
                    {
                    }
                });
            }
        }

        /// <summary>
        /// The service uses this overload for every inbound message; only the message object is set
        /// in the event args.
        /// </summary>
        private void OnSeviceMessage(WebSocketInboundMessage message)
        {

            if (this._OnMessage != null)
            {
                // There is no try/catch here, so an exception from an OnMessage handler passes
                // through DispatchEvent back into SimpleWebSocketService.OnMessage and the client
                // that called it.
                this.DispatchEvent(delegate
                {
                    WebSocketEventArgs e = new WebSocketEventArgs()
                    {
                        Message = message
                    };
                    this._OnMessage(this, e);
                });
            }
        }

        private void OnServiceOpen()
        {
            // Checked before dispatching, so no callback is sent to the context when nobody
            // listens.
            if (this._OnOpen != null)
            {
                // The callback swallows handler exceptions, so they reach neither the context nor
                // the client.
                this.DispatchEvent(delegate
                {
                    try
                    {
                        _OnOpen(this, EventArgs.Empty);
                    }
                    catch
                    {
                    }
                });
            }
        }

        private void OnServiceClose()
        {
            if (this._OnClose != null)
            {
                this.DispatchEvent(delegate
                {
                    try
                    {
                        _OnClose(this, EventArgs.Empty);
                    }
                    catch
                    {
                    }
                });
            }
        }

        private void OnServerCloseFrame(ArraySegment<byte> payload)
        {

        }

        private void OnServiceError(Exception e)
        {
            if (this._OnError != null)
            {
                this.DispatchEvent(delegate
                {
                    try
                    {
                        // The exception object is passed as is; TextData and BinaryData stay
                        // unset.
                        this._OnError(this, new WebSocketEventArgs()
                        {
                            Exception = e
                        });
                    }
                    catch
                    {
                    }
                });
            }
        }

        private void OnServicePing(ArraySegment<byte> payload)
        {
            if (this._OnPing != null)
            {
                this.DispatchEvent(delegate
                {
                    try
                    {
                        // BinaryData gets the segment's whole backing array; the Offset and Count
                        // are not carried into the event args.
                        WebSocketEventArgs e = new WebSocketEventArgs()
                        {
                            BinaryData = payload.Array
                        };
                        this._OnPing(this, e);
                    }
                    catch
                    {
                    }
                });
            }
        }

        private void OnServicePong(ArraySegment<byte> payload)
        {
            if (this._OnPong != null)
            {
                this.DispatchEvent(delegate
                {
                    try
                    {
                        // As in OnServicePing, the pong segment's full backing array is exposed.
                        WebSocketEventArgs e = new WebSocketEventArgs()
                        {
                            BinaryData = payload.Array
                        };
                        this._OnPong(this, e);
                    }
                    catch
                    {
                    }
                });
            }
        }

        private void DispatchEvent(SendOrPostCallback callback)
        {
            // Runs the handler on the captured DispatchSynchronizationContext when one is set;
            // otherwise runs it inline on whatever thread the client raises the service callbacks on.
            SynchronizationContext context = this._dispatchSynchronizationContext;
            if (context != null)
            {
                // Send is synchronous, so the client's callback thread waits until the handler has
                // finished on the context's thread.
                context.Send(callback, this);
            }
            else
            {
                callback(this);
            }
        }

        /// <summary>
        /// Reads and writes go straight to the client; nothing is stored in this class.
        /// </summary>
        IWebSockets IWebSocketChannel.ServiceInstance
        {
            get
            {
                return this._webSocketClient.ServiceInstance;
            }
            set
            {
                _webSocketClient.ServiceInstance = value;
            }
        }

        /// <summary>
        /// An opaque per-connection object that the client holds, not this class.
        /// </summary>
        public object Context
        {
            get
            {
                return this._webSocketClient.Context;
            }
            set
            {
                this._webSocketClient.Context = value;
            }
        }

        public bool PayloadMasking
        {
            get
            {
                return this._webSocketClient.PayloadMasking;
            }
            set
            {
                this._webSocketClient.PayloadMasking = value;
            }
        }

        public string ID
        {
            get
            {
                return this._webSocketClient.ID;
            }
            set
            {
                this._webSocketClient.ID = value;
            }
        }

        public string Protocol
        {
            get
            {
                return this._webSocketClient.Protocol;
            }
        }

        public string Origin
        {
            get
            {
                return this._webSocketClient.Protocol;
            }
        }

        public void Close()
        {
            // Uses a default close timeout of 10 seconds.
            Close(TimeSpan.FromSeconds(10));
        }

        public void Close(TimeSpan timeout)
        {
            this._webSocketClient.Close(timeout);
        }

        public void Abort()
        {
            this._webSocketClient.Abort();
        }

        /// <summary>
        /// The Send* and SendBatch* members pass their arguments unchanged to the client; the
        /// overloads without a timeout leave the timeout to the client.
        /// </summary>
        public void SendBatchAsync(WebSocketOutboundMessage[] messages)
        {
            this._webSocketClient.SendBatchAsync(messages);
        }

        public void SendBatchAsync(WebSocketOutboundMessage[] messages, TimeSpan timeout)
        {
            this._webSocketClient.SendBatchAsync(messages, timeout);
        }

        /// <summary>
        /// Returns the client's stream for writing one outbound message; the client decides how and
        /// when it is sent.
        /// </summary>
        public System.IO.Stream SendMessage()
        {
            return this._webSocketClient.SendMessage();
        }

        public System.IO.TextWriter SendTextMessage()
        {
            return this._webSocketClient.SendTextMessage();
        }

        public void SendMessage(WebSocketOutboundMessage message, TimeSpan timeout)
        {
            this._webSocketClient.SendMessage(message, timeout);
        }

        public void SendMessage(ArraySegment<byte> message)
        {
            this._webSocketClient.SendMessage(message);
        }

        public void SendMessage(byte[] buffer)
        {
            this._webSocketClient.SendMessage(buffer);
        }

        public void SendMessage(byte[] buffer, int offset, int count)
        {
            this._webSocketClient.SendMessage(buffer, offset, count);
        }

        public void SendMessage(byte[] buffer, int offset, int count, TimeSpan timeout)
        {
            this._webSocketClient.SendMessage(buffer, offset, count, timeout);
        }

        public void SendMessage(string text)
        {
            this._webSocketClient.SendMessage(text);
        }

        public void SendMessage(string text, TimeSpan timeout)
        {
            this._webSocketClient.SendMessage(text, timeout);
        }

        public System.IO.Stream SendMessage(TimeSpan timeout)
        {
            return this._webSocketClient.SendMessage(timeout);
        }

        public void SendMessageAsync(WebSocketOutboundMessage message, TimeSpan timeout)
        {
            this._webSocketClient.SendMessageAsync(message, timeout);
        }

        public void SendMessageAsync(byte[] buffer, int offset, int count)
        {
            this._webSocketClient.SendMessageAsync(buffer, offset, count);
        }

        public void SendMessageAsync(byte[] buffer, int offset, int count, TimeSpan timeout)
        {
            this._webSocketClient.SendMessageAsync(buffer, offset, count, timeout);
        }

        public void SendMessageAsync(string text)
        {
            this._webSocketClient.SendMessageAsync(text);
        }

        public void SendMessageAsync(string text, TimeSpan timeout)
        {
            this._webSocketClient.SendMessageAsync(text, timeout);
        }

        public void SendPing()
        {
            this._webSocketClient.SendPing();
        }

        public void SendPing(byte[] payload)
        {
            this._webSocketClient.SendPing(payload);
        }

        public bool WaitForOutboundQueue(long queueSize, TimeSpan timeout)
        {
            // Forwards to the client and returns its result unchanged; queueSize and timeout are
            // not checked here.
            return this._webSocketClient.WaitForOutboundQueue(queueSize, timeout);
        }
    }
}
