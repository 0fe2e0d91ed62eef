/*
 * Keeps the state of one HTTP connection over a socket, usable as a CommunicationObject. The
 * stream starts as a NetworkStream that owns the socket; each secure or upgrade call wraps the
 * current stream, so their order decides the layering. Readers of successive messages share one
 * read buffer, and bytes read ahead for one message stay there for the next. Response writers are
 * pooled per connection and bound to whatever stream is current when they are taken. Timeouts are
 * set on the socket itself, and closing or aborting closes stream and socket while ignoring I/O
 * errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// One HTTP connection of the lite HTTP transport (client or server side): the socket, its
    /// (possibly secured or upgraded) stream, the read buffer shared by the readers of successive
    /// messages, and what the last message on it negotiated.
    /// </summary>
    internal sealed class HttpConnectionContext : CommunicationObject
    {
        Socket _socket;
        Stream _stream;
        /// <summary>
        /// Guarded by a lock in both Take and Return, because writers can be taken and returned
        /// from more than one thread.
        /// </summary>
        Stack<HttpResponseWriter> _responseWriters = new Stack<HttpResponseWriter>();

        internal Uri _via;
        internal EndpointAddress _endpointAddress;
        internal IWebProxy _proxy;
        internal bool _throughProxy;
        /// <summary>
        /// True until something such as SendError marks the connection as not to be reused.
        /// </summary>
        internal bool _keepAlive = true;
        internal MessageEncoder _usedMessageEncoding;
        internal ContentEncoding _usedContentEncoding;

        // Bytes read from the stream and not yet consumed by a reader.
        internal byte[] _readBuffer = new byte[8192];
        /// <summary>
        /// Bytes from _readOffset up to _readCount are buffered but not yet consumed; once
        /// _readOffset reaches _readCount the buffer is empty.
        /// </summary>
        internal int _readOffset;
        internal int _readCount;

        public HttpConnectionContext(Socket socket, Uri via, EndpointAddress endpointAddress)
        {
            _socket = socket;
            // Passing true makes the NetworkStream own the socket, so closing the stream also
            // closes the socket.
            _stream = new NetworkStream(socket, true);
            _via = via;
            _endpointAddress = endpointAddress;
        }

        public HttpConnectionContext(Socket socket)
            : this(socket, null, null)
        {
        }

        /// <summary>
        /// Zero, the default, means no inactivity limit: the serving loop then passes
        /// TimeSpan.Zero, which ToMilliseconds turns into an infinite receive timeout.
        /// </summary>
        public int MaxInactivityMinutes { get; set; }

        public Stream Stream
        {
            get { return _stream; }
        }

        public bool KeepAlive
        {
            get { return _keepAlive; }
            set { _keepAlive = value; }
        }

        public bool Connected
        {
            get { return _socket.Connected; }
        }

        public IPEndPoint RemoteEndpoint
        {
            get
            {
                // After the socket is disposed, RemoteEndPoint throws; null is returned instead.
                try { return _socket.RemoteEndPoint as IPEndPoint; }
                catch (ObjectDisposedException) { return null; }
            }
        }

        public void UpgradeStream(StreamUpgradeInitiator initiator)
        {
            // Replaces the stream with a wrapper around it. Writers bound before this call still
            // hold the old stream, because Init captures the stream only when it runs.
            _stream = initiator.InitiateUpgrade(_stream);
        }

        public void UpgradeStream(StreamUpgradeAcceptor acceptor)
        {
            _stream = acceptor.AcceptUpgrade(_stream);
        }

        public void SecureClientStream(TransportSecurityProvider provider, EndpointAddress address, Uri via)
        {
            _stream = provider.SecureClientStream(_stream, address, via);
        }

        public void SecureServerStream(TransportSecurityProvider provider)
        {
            _stream = provider.SecureServerStream(_stream);
        }

        /// <summary>
        /// Waits for the next bytes on the connection; false when the peer closed it.
        /// </summary>
        internal bool FillReadBuffer()
        {
            // No I/O while unconsumed bytes remain; for example, with offset 100 and count 300
            // this returns true right away.
            if (_readOffset < _readCount) return true;
            _readOffset = 0;
            // Blocks under the socket's receive timeout until data arrives; a count of 0 means the
            // peer has closed its side.
            _readCount = _stream.Read(_readBuffer, 0, _readBuffer.Length);
            return _readCount > 0;
        }

        public HttpResponseWriter TakeResponseWriter()
        {
            HttpResponseWriter writer;
            lock (_responseWriters)
            {
                writer = _responseWriters.Count > 0 ? _responseWriters.Pop() : new HttpResponseWriter();
            }
            // Init binds the writer to the current stream and drops any leftover bytes from its
            // last use.
            writer.Init(this);
            return writer;
        }

        public void ReturnResponseWriter(HttpResponseWriter writer)
        {
            lock (_responseWriters)
            {
                _responseWriters.Push(writer);
            }
        }

        /// <summary>
        /// Answers with an empty response of the given status code and ends the connection.
        /// </summary>
        public void SendError(int statusCode)
        {
            HttpResponseWriter writer = TakeResponseWriter();
            // The reason phrase is the enum name, so 404 gives "NotFound"; a code the enum doesn't
            // define gives its digits.
            writer.WriteStatusLine(statusCode, ((HttpStatusCode)statusCode).ToString());
            writer.WriteHeaderLine("Server", "WCFX");
            writer.WriteHeaderLine("Content-Length", "0");
            writer.WriteHeaderLine("Connection", "close");
            writer.WriteEndHeader();
            writer.Flush();
            // Set after the flush, so the error has already been written when the connection is
            // marked not to be reused.
            _keepAlive = false;
        }

        static int ToMilliseconds(TimeSpan timeout)
        {
            // A socket timeout of 0 means infinite, so zero, negative and too-large spans all
            // disable the timeout; 30 seconds becomes 30000.
            if (timeout <= TimeSpan.Zero || timeout.TotalMilliseconds >= Int32.MaxValue) return 0;
            return (int)timeout.TotalMilliseconds;
        }

        public void BeginReadTimeout(TimeSpan timeout)
        {
            _socket.ReceiveTimeout = ToMilliseconds(timeout);
        }

        public void BeginWriteTimeout(TimeSpan timeout)
        {
            _socket.SendTimeout = ToMilliseconds(timeout);
        }

        public void EndWriteTimeout()
        {
            // A socket already disposed has no timeout left to reset, so the exception is ignored.
            try { _socket.SendTimeout = 0; }
            catch (ObjectDisposedException) { }
        }

        public void BeginTimeout(TimeoutHelper timeout)
        {
            // At least 1 ms, because 0 would mean no timeout at all; a helper with no time left
            // still gets 1 ms and fails fast.
            int ms = Math.Max(1, timeout.MillisecondsRemaining);
            _socket.ReceiveTimeout = ms;
            _socket.SendTimeout = ms;
        }

        public void EndTimeout()
        {
            try
            {
                _socket.ReceiveTimeout = 0;
                _socket.SendTimeout = 0;
            }
            catch (ObjectDisposedException) { }
        }

        protected override TimeSpan DefaultCloseTimeout
        {
            get { return TimeSpan.FromSeconds(10); }
        }

        protected override TimeSpan DefaultOpenTimeout
        {
            get { return TimeSpan.FromSeconds(10); }
        }

        protected override void OnAbort()
        {
            // An abort is a close with no time allowed; OnClose never waits anyway.
            OnClose(TimeSpan.Zero);
        }

        protected override void OnClose(TimeSpan timeout)
        {
            // Each close is guarded on its own, so a failing stream close still lets the socket be
            // closed.
            try { _stream.Close(); }
            catch (IOException) { }
            try { _socket.Close(); }
            catch (SocketException) { }
        }

        protected override void OnOpen(TimeSpan timeout)
        {
        }

        protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
        {
            // Closes synchronously and then reports an already completed operation.
            OnClose(timeout);
            return Completed(callback, state);
        }

        protected override void OnEndClose(IAsyncResult result)
        {
        }

        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return Completed(callback, state);
        }

        protected override void OnEndOpen(IAsyncResult result)
        {
        }

        /// <summary>
        /// The callback runs on the calling thread before the result is returned.
        /// </summary>
        static IAsyncResult Completed(AsyncCallback callback, object state)
        {
            SyncCompleteResult result = new SyncCompleteResult(state, true);
            if (callback != null) callback(result);
            return result;
        }
    }
}
