/*
 * Manages the client end of one WebSocket connection. Before Open, settings such as context, ID,
 * frame size and service instance are kept in fields, and protocol options are kept on a
 * WebSocketFactory. Open resolves the service instance and configures the factory, adding a TLS
 * provider when security is configured or the scheme is wss. It then connects, wraps the result in
 * a WebSocketChannel and starts dispatching. After that, most properties and every send method
 * forward to the channel, and the send methods throw until Open has succeeded.
 */
using System;
using System.Diagnostics;
using System.IO;
using Sysalin.WCFX.Channels;

namespace Sysalin.WebSockets
{

    /// <summary>
    /// Client side of one WebSocket connection: Open runs the opening handshake (TLS for wss)
    /// and hands the connection's events to the instance OnGetInstance gives.
    /// </summary>
    public class WebSocketClient : IWebSocketChannel, IDisposable
    {
        /// <summary>
        /// Used by the parameterless Open and Close overloads.
        /// </summary>
        static readonly TimeSpan DefaultTimeout = TimeSpan.FromMinutes(1);
        readonly Uri _uri;
        readonly string _origin;
        readonly string _protocol;
        /// <summary>
        /// Stays null until the Security getter creates it or a caller passes one in; Open checks
        /// it to decide whether TLS is set up.
        /// </summary>
        WebSocketClientSecurity _security;
        IWebSockets _instance;
        WebSocketChannel _channel;
        WebSocketFactory _factory = new WebSocketFactory();
        /// <summary>
        /// Frame size kept until Open copies it onto the connection; 0x10000 is 65536 bytes.
        /// </summary>
        int _maxOutboundFrameSize = 0x10000;
        object _context;
        string _id;

        public WebSocketClient(Uri uri, string origin, string protocol, WebSocketClientSecurity security)
        {
            _uri = uri;
            _origin = origin;
            _protocol = protocol;
            _security = security;
        }

        /// <summary>
        /// A client whose events go to the given instance.
        /// </summary>
        public static WebSocketClient Create(Uri uri, IWebSockets instance)
        {
            // The instance is set directly, so OnGetInstance is never consulted for this client.
            return new WebSocketClient(uri, String.Empty, String.Empty, null) { _instance = instance };
        }

        /// <summary>
        /// Called at most once per client, and only when no instance has been set; the generic
        /// subclass overrides it to build a new TService.
        /// </summary>
        protected virtual IWebSockets OnGetInstance()
        {
            return _instance;
        }

        public void Open()
        {
            Open(DefaultTimeout);
        }

        public void Open(TimeSpan timeout)
        {
            // Open may run only while no channel exists.
            if (_channel != null) throw new InvalidOperationException("The WebSocket client is already open.");
            // Before Open this reads _instance, falling back to OnGetInstance, so the same
            // instance receives the handshake callback and the channel's events.
            IWebSockets instance = ServiceInstance;
            WebSocketService service = instance as WebSocketService;
            // A service's own trace source is kept, and the client's is filled in only when the
            // service has none.
            if (service != null && service.TraceSource == null) service.TraceSource = TraceSource;

            // The factory is configured before Connect so that the handshake uses these values.
            _factory.Origin = _origin;
            _factory.Protocol = _protocol;
            _factory.TraceSource = TraceSource;
            _factory.OnHandshake = instance.OnHandshake;
            // Reading Security creates a default WebSocketClientSecurity when none was given, so a
            // wss URI gets TLS with revocation checking on.
            if (_security != null || _uri.Scheme == "wss")
                _factory.SecurityProvider = Security.GetTransportSecurityProvider();

            WebSocketImpl impl = _factory.Connect(_uri);
            // Copies values that were set on this client before Open onto the new connection and
            // channel.
            impl.MaxOutboundFrameSize = _maxOutboundFrameSize;
            _channel = new WebSocketChannel(impl, instance);
            if (_context != null) _channel.Context = _context;
            if (_id != null) _channel.ID = _id;
            // Dispatching starts last, after context and ID are in place on the channel.
            _channel.StartDispatching();
        }

        #region Settings

        public Uri Uri { get { return _uri; } }

        public TraceSource TraceSource { get; set; }

        public WebSocketClientSecurity Security
        {
            // Lazily created so that callers can configure certificates before Open.
            get { if (_security == null) _security = new WebSocketClientSecurity(); return _security; }
        }

        /// <summary>
        /// These four properties live on the factory, so changes after Open affect only a later
        /// connection attempt through this factory.
        /// </summary>
        public CompressionScheme CompressionScheme
        {
            get { return _factory.CompressionScheme; }
            set { _factory.CompressionScheme = value; }
        }

        public WebSocketUsernamePasswordCredentials ClientCredentials
        {
            get { return _factory.ClientCredentials; }
            set { _factory.ClientCredentials = value; }
        }

        public WebSocketUsernamePasswordCredentials ProxyCredentials
        {
            get { return _factory.ProxyCredentials; }
            set { _factory.ProxyCredentials = value; }
        }

        public System.Net.CookieContainer CookieContainer
        {
            get { return _factory.CookieContainer; }
            set { _factory.CookieContainer = value; }
        }

        public int MaxOutboundFrameSize
        {
            // Before Open this reports the stored value; after Open it reports the channel's
            // value.
            get { return _channel != null ? _channel.MaxOutboundFrameSize : _maxOutboundFrameSize; }
            // The field is also updated, so a later Open uses the latest value.
            set { _maxOutboundFrameSize = value; if (_channel != null) _channel.MaxOutboundFrameSize = value; }
        }

        #endregion

        #region IWebSocketChannel

        /// <summary>
        /// Guards every forwarded call: members that use it throw InvalidOperationException until
        /// Open has created the channel.
        /// </summary>
        WebSocketChannel Channel
        {
            get
            {
                if (_channel == null) throw new InvalidOperationException("The WebSocket client is not open.");
                return _channel;
            }
        }

        public IWebSockets ServiceInstance
        {
            get
            {
                // Once open, the channel's instance is the authoritative one.
                if (_channel != null) return _channel.ServiceInstance;
                if (_instance == null) _instance = OnGetInstance();
                return _instance;
            }
            set
            {
                // Stored even after Open so that the field and the channel agree.
                _instance = value;
                if (_channel != null) _channel.ServiceInstance = value;
            }
        }

        public object Context
        {
            // Context and ID follow the same pattern as MaxOutboundFrameSize, kept in fields until
            // Open copies them onto the channel.
            get { return _channel != null ? _channel.Context : _context; }
            set { _context = value; if (_channel != null) _channel.Context = value; }
        }

        public string ID
        {
            get { return _channel != null ? _channel.ID : _id; }
            set { _id = value; if (_channel != null) _channel.ID = value; }
        }

        /// <summary>
        /// Before Open these return the constructor arguments; after Open they return what the
        /// channel reports.
        /// </summary>
        public string Origin { get { return _channel != null ? _channel.Origin : _origin; } }

        public string Protocol { get { return _channel != null ? _channel.Protocol : _protocol; } }

        /// <summary>
        /// Unlike the other settings, this has no stored fallback and needs an open channel.
        /// </summary>
        public bool PayloadMasking
        {
            get { return Channel.PayloadMasking; }
            set { Channel.PayloadMasking = value; }
        }

        /// <summary>
        /// Does nothing if Open was never called.
        /// </summary>
        public void Abort()
        {
            if (_channel != null) _channel.Abort();
        }

        public void Close()
        {
            Close(DefaultTimeout);
        }

        public void Close(TimeSpan timeout)
        {
            if (_channel != null) _channel.Close(timeout);
        }

        void IDisposable.Dispose()
        {
            // Disposing aborts rather than running a timed close.
            Abort();
        }

        /// <summary>
        /// Every send member below forwards through Channel, so each throws before Open.
        /// </summary>
        public void SendBatchAsync(WebSocketOutboundMessage[] messages) { Channel.SendBatchAsync(messages); }

        public void SendBatchAsync(WebSocketOutboundMessage[] messages, TimeSpan timeout) { Channel.SendBatchAsync(messages, timeout); }

        public void SendMessage(WebSocketOutboundMessage message, TimeSpan timeout) { Channel.SendMessage(message, timeout); }

        public void SendMessage(ArraySegment<byte> message) { Channel.SendMessage(message); }

        public void SendMessage(byte[] buffer) { Channel.SendMessage(buffer); }

        public void SendMessage(byte[] buffer, int offset, int count) { Channel.SendMessage(buffer, offset, count); }

        public void SendMessage(byte[] buffer, int offset, int count, TimeSpan timeout) { Channel.SendMessage(buffer, offset, count, timeout); }

        public void SendMessage(string text) { Channel.SendMessage(text); }

        public void SendMessage(string text, TimeSpan timeout) { Channel.SendMessage(text, timeout); }

        public Stream SendMessage() { return Channel.SendMessage(); }

        public Stream SendMessage(TimeSpan timeout) { return Channel.SendMessage(timeout); }

        public TextWriter SendTextMessage() { return Channel.SendTextMessage(); }

        public void SendMessageAsync(WebSocketOutboundMessage message, TimeSpan timeout) { Channel.SendMessageAsync(message, timeout); }

        public void SendMessageAsync(byte[] buffer, int offset, int count) { Channel.SendMessageAsync(buffer, offset, count); }

        public void SendMessageAsync(string text) { Channel.SendMessageAsync(text); }

        public void SendMessageAsync(byte[] buffer, int offset, int count, TimeSpan timeout) { Channel.SendMessageAsync(buffer, offset, count, timeout); }

        public void SendMessageAsync(string text, TimeSpan timeout) { Channel.SendMessageAsync(text, timeout); }

        public void SendPing() { Channel.SendPing(); }

        public void SendPing(byte[] payload) { Channel.SendPing(payload); }

        public bool WaitForOutboundQueue(long queueSize, TimeSpan timeout) { return Channel.WaitForOutboundQueue(queueSize, timeout); }

        #endregion
    }

    /// <summary>
    /// Client that builds its service instance itself; each client that was not given an instance
    /// gets a new TService.
    /// </summary>
    public class WebSocketClient<TService> : WebSocketClient where TService : class, IWebSockets, new()
    {

        public WebSocketClient(Uri uri) : base(uri, String.Empty, String.Empty, null)
        {
        }

        public WebSocketClient(Uri uri, string origin, string protocol) : base(uri, origin, protocol, null)
        {
        }

        protected override IWebSockets OnGetInstance()
        {
            // Reached only through ServiceInstance when no instance was assigned.
            return new TService();
        }

    }

}
