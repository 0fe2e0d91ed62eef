/*
 * Accepts WebSocket connections for one URI on the shared HTTP port. Open creates the accept queue
 * and registers the listener with HttpPort. Each upgrade request then arrives on a port connection
 * thread through DispatchRequest, which validates the request, checks authentication, negotiates
 * compression and lets OnHandshake accept or refuse it. It then writes the 101 response and adds a
 * WebSocketImpl to the queue. BeginAccept/EndAccept take from that queue on another thread, and
 * Close marks the queue complete so any pending or later accept yields null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.ServiceModel.Channels;
using System.Security.Cryptography;
using System.ServiceModel.Channels;
using System.Text;
using Sysalin.WCFX.Channels;

namespace Sysalin.WebSockets
{
    /// <summary>
    /// Server side of the opening handshake at one URI. It registers with the HTTP port of its
    /// authority, answers upgrade requests there and queues the accepted connections for
    /// BeginAccept/EndAccept.
    /// </summary>
    internal sealed class WebSocketListener : IHttpListener
    {
        /// <summary>
        /// The protocol's fixed GUID; it is appended to the client's Sec-WebSocket-Key before SHA-1
        /// hashing to build Sec-WebSocket-Accept.
        /// </summary>
        const string WebSocketGuid = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";
        readonly Uri _uri;
        /// <summary>
        /// Created in Open and completed in Close. DispatchRequest and Take share it across
        /// threads, so Open must run before any accept.
        /// </summary>
        BlockingCollection<WebSocketImpl> _accepted;
        /// <summary>
        /// One delegate instance is kept so EndInvoke runs on the same delegate whose BeginInvoke
        /// started the call.
        /// </summary>
        readonly Func<WebSocketImpl> _take;

        public WebSocketListener(Uri uri)
        {
            _uri = uri;
            // Defaults: compression follows the client's offer at level 3, and no authentication.
            _take = Take;
            CompressionScheme = CompressionScheme.Auto;
            CompressionLevel = 3;
            AuthenticationScheme = AuthenticationSchemes.None;
        }

        public Uri Uri { get { return _uri; } }

        public TraceSource TraceSource { get; set; }

        public TransportSecurityProvider SecurityProvider { get; set; }

        public OnHandshakeDelegate OnHandshake { get; set; }

        public StreamUpgradeProvider StreamUpgradeProvider { get; set; }

        /// <summary>
        /// Auto takes the compression a client offers; None refuses any.
        /// </summary>
        public CompressionScheme CompressionScheme { get; set; }

        public int CompressionLevel { get; set; }

        /// <summary>
        /// With Basic, an upgrade request must carry a user name and password the validator
        /// accepts, or it is answered 401 with the challenge.
        /// </summary>
        public AuthenticationSchemes AuthenticationScheme { get; set; }

        public IHttpUsernamePasswordValidator UserNamePasswordValidator { get; set; }

        /// <summary>
        /// ws and wss listen on the HTTP port manager of the same host and port.
        /// </summary>
        public void Open()
        {
            _accepted = new BlockingCollection<WebSocketImpl>();
            HttpPort.OpenEndpoint(this);
        }

        public void Close()
        {
            HttpPort.CloseEndpoint(this);
            if (_accepted != null) _accepted.CompleteAdding();
        }

        public IAsyncResult BeginAccept(AsyncCallback callback, object state)
        {
            // Runs the blocking Take asynchronously through the delegate, so the caller's thread
            // is not held while the queue is empty.
            return _take.BeginInvoke(callback, state);
        }

        /// <summary>
        /// The next accepted connection, or null once the listener is closed.
        /// </summary>
        public WebSocketImpl EndAccept(IAsyncResult result)
        {
            return _take.EndInvoke(result);
        }

        WebSocketImpl Take()
        {
            WebSocketImpl impl;
            try
            {
                // A timeout of -1 waits indefinitely; TryTake returns false once CompleteAdding
                // was called and the queue is drained, which becomes the null result.
                if (_accepted.TryTake(out impl, -1)) return impl;
            }
            catch (InvalidOperationException)
            {
            }
            return null;
        }

        /// <summary>
        /// Answers one upgrade request. The port's connection thread then stays with the
        /// connection until the WebSocket is closed.
        /// </summary>
        bool IHttpListener.DispatchRequest(HttpRequestReader reader)
        {
            HttpConnectionContext connection = reader.Context;
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Header names are matched without regard to case, so 'sec-websocket-key' and
            // 'Sec-WebSocket-Key' are the same entry.
            HttpHeader.ReadHttpResponseHeaders(reader, headers);

            string upgrade, key, version, origin, protocol, extensions;
            headers.TryGetValue("Upgrade", out upgrade);
            headers.TryGetValue("Sec-WebSocket-Key", out key);
            headers.TryGetValue("Sec-WebSocket-Version", out version);
            headers.TryGetValue("Origin", out origin);
            headers.TryGetValue("Sec-WebSocket-Protocol", out protocol);
            headers.TryGetValue("Sec-WebSocket-Extensions", out extensions);

            // Only a GET with Upgrade: websocket, a non-empty key and version 13 is accepted, and
            // only while the listener is open; a closed or never opened listener refuses with 400.
            if (reader.Method != "GET" || !"websocket".Equals(upgrade, StringComparison.OrdinalIgnoreCase) ||
                String.IsNullOrEmpty(key) || version != "13" || _accepted == null || _accepted.IsAddingCompleted)
            {
                TraceSource.TraceWarning("Refused a WebSocket handshake at '{0}'.", _uri);
                connection.SendError(400);
                connection.Abort();
                // Every path returns true, including refusals after the connection has been
                // aborted.
                return true;
            }

            // Authentication runs only when both a scheme other than None and a validator are set.
            if (AuthenticationScheme != AuthenticationSchemes.None && UserNamePasswordValidator != null)
            {
                HttpRequestMessageProperty property = new HttpRequestMessageProperty();
                // The request headers are copied into a message property because that is the form
                // Authorize reads them from.
                foreach (KeyValuePair<string, string> header in headers) property.Headers[header.Key] = header.Value;
                WebHeaderCollection challenge = new HttpAuthentication(false).Authorize(connection, UserNamePasswordValidator, property);
                // A non-null result holds the challenge headers for the 401 response. The
                // connection is closed after the empty body.
                if (challenge != null)
                {
                    HttpResponseWriter refusal = new HttpResponseWriter();
                    refusal.Init(connection);
                    refusal.WriteStatusLine(401, "Unauthorized");
                    foreach (string name in challenge.AllKeys) refusal.WriteHeaderLine(name, challenge[name]);
                    refusal.WriteHeaderLine("Content-Length", "0");
                    refusal.WriteHeaderLine("Connection", "close");
                    refusal.WriteEndHeader();
                    refusal.Flush();
                    connection.Abort();
                    return true;
                }
            }

            // Example: with CompressionScheme None, any Sec-WebSocket-Extensions offer is ignored;
            // with Auto, the offer decides the scheme.
            CompressionScheme compression = CompressionScheme == CompressionScheme.None ? CompressionScheme.None : WebSocketImpl.DeterminCompression(extensions);
            // Only deflate-frame yields a negotiated parameter string. For every other scheme it
            // stays null, so no extensions header is sent back.
            string acceptedExtensions = compression == CompressionScheme.DeflateFrame ? DeflateFrameExtension.NegotiateParameters(extensions) : null;

            WebSocketHandshake handshake = new WebSocketHandshake(_uri)
            {
                Origin = origin,
                Protocol = protocol,
                Extensions = acceptedExtensions
            };
            // The callback may change Protocol, set Context and decide Accept. The response below
            // uses handshake.Protocol, so a protocol chosen here is the one echoed to the client.
            if (OnHandshake != null) OnHandshake(handshake);
            if (!handshake.Accept)
            {
                connection.SendError(403);
                connection.Abort();
                return true;
            }

            // The accept value is the base64 of the SHA-1 of the key plus the GUID, hashed as
            // UTF-8 bytes.
            byte[] hash = new SHA1Managed().ComputeHash(Encoding.UTF8.GetBytes(key + WebSocketGuid));
            HttpResponseWriter writer = new HttpResponseWriter();
            writer.Init(connection);
            writer.WriteStatusLine(101, "Switching Protocols");
            writer.WriteHeaderLine("Upgrade", "websocket");
            writer.WriteHeaderLine("Connection", "Upgrade");
            writer.WriteHeaderLine("Sec-WebSocket-Accept", Convert.ToBase64String(hash));
            if (!String.IsNullOrEmpty(handshake.Protocol)) writer.WriteHeaderLine("Sec-WebSocket-Protocol", handshake.Protocol);
            if (!String.IsNullOrEmpty(acceptedExtensions)) writer.WriteHeaderLine("Sec-WebSocket-Extensions", acceptedExtensions);
            writer.WriteEndHeader();
            writer.Flush();

            // The reader and writer of this HTTP connection now belong to the WebSocket.
            // PayloadMasking is off because server-to-client frames are sent unmasked.
            WebSocketImpl impl = new WebSocketImpl(writer, reader, compression, acceptedExtensions)
            {
                PayloadMasking = false,
                Origin = origin,
                Protocol = handshake.Protocol,
                TraceSource = TraceSource,
                Context = handshake.Context
            };
            try
            {
                // Close may complete the queue between the earlier check and this Add; Add then
                // throws InvalidOperationException and the new socket is aborted.
                _accepted.Add(impl);
            }
            catch (InvalidOperationException)
            {
                impl.Abort();
                return true;
            }
            // Blocks this connection thread until the WebSocket signals closed, so DispatchRequest
            // returns only after the connection has ended.
            impl.ClosedWaitHandle.WaitOne();
            return true;
        }
    }
}
