/*
 * Manages one listening port of the lite HTTP transport. Listeners register under their URI paths.
 * Every accepted connection is served by a loop that reads request after request and hands each to
 * the listener whose path best matches the request target. Access to the endpoint list is locked,
 * because connection threads look up listeners while others register or unregister. The exclusive
 * subclass owns the socket: a TcpListener accepts connections asynchronously and gives each one
 * its own background thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// One listening port of the lite HTTP transport: the endpoints registered on it and the
    /// dispatch of each request read from a connection to the endpoint whose path it names.
    /// </summary>
    internal abstract class HttpPortManager
    {
        internal TransportSecurityProvider _securityProvider;
        internal StreamUpgradeProvider _streamUpgradeProvider;
        /// <summary>
        /// Every read and change of this list is done under a lock on the list itself.
        /// </summary>
        readonly List<IHttpListener> _endpoints = new List<IHttpListener>();

        public Uri BaseUri { get; set; }

        public abstract void Open();

        public abstract void Close();

        public int EndpointCount
        {
            get { lock (_endpoints) return _endpoints.Count; }
        }

        public void RegisterEndpoint(IHttpListener listener)
        {
            lock (_endpoints)
            {
                // The duplicate check compares the raw absolute paths as they stand.
                foreach (IHttpListener l in _endpoints)
                    if (l.Uri.AbsolutePath == listener.Uri.AbsolutePath)
                        throw new AddressAlreadyInUseException(String.Format("The address '{0}' is already in use.", listener.Uri));
                _endpoints.Add(listener);
            }
        }

        public void UnregisterEndpoint(IHttpListener listener)
        {
            lock (_endpoints) _endpoints.Remove(listener);
        }

        /// <summary>
        /// The endpoint with the longest path that the request path starts with.
        /// </summary>
        IHttpListener FindListener(string requestUri)
        {
            string path = requestUri;
            Uri absolute;
            if (Uri.TryCreate(requestUri, UriKind.Absolute, out absolute)) path = absolute.AbsolutePath;
            int query = path.IndexOf('?');
            if (query >= 0) path = path.Substring(0, query);
            // For example, "/svc/calc/?x=1" becomes "/svc/calc" after the query is cut, the path
            // unescaped and the trailing slash removed.
            path = Uri.UnescapeDataString(path).TrimEnd('/');

            IHttpListener best = null;
            lock (_endpoints)
            {
                foreach (IHttpListener l in _endpoints)
                {
                    string endpointPath = Uri.UnescapeDataString(l.Uri.AbsolutePath).TrimEnd('/');
                    // A match needs equality or a "/" boundary, so "/svcx" never matches "/svc".
                    // Among matches the longest path wins: "/svc/calc/add" goes to "/svc/calc"
                    // rather than "/svc". A root endpoint trims to an empty path and matches every
                    // request.
                    if ((path == endpointPath || path.StartsWith(endpointPath + "/", StringComparison.OrdinalIgnoreCase))
                        && (best == null || endpointPath.Length > best.Uri.AbsolutePath.TrimEnd('/').Length))
                        best = l;
                }
            }
            return best;
        }

        /// <summary>
        /// Serves one accepted connection: secures it, then reads request after request and hands
        /// each to its endpoint, until the peer or a response closes the connection.
        /// </summary>
        protected void ServeConnection(Socket socket)
        {
            HttpConnectionContext connection = new HttpConnectionContext(socket);
            try
            {
                // Security is applied before the upgrade, so the upgraded stream wraps the secured
                // one.
                if (_securityProvider != null) connection.SecureServerStream(_securityProvider);
                if (_streamUpgradeProvider != null) connection.UpgradeStream(_streamUpgradeProvider.CreateUpgradeAcceptor());
                // Open moves the connection to the Opened state, which the loop below requires.
                connection.Open();

                while (connection.State == CommunicationState.Opened)
                {
                    // Without an inactivity limit this becomes an infinite receive timeout, so the
                    // thread waits for the next request as long as the peer keeps the connection.
                    connection.BeginReadTimeout(connection.MaxInactivityMinutes > 0 ? TimeSpan.FromMinutes(connection.MaxInactivityMinutes) : TimeSpan.Zero);
                    // False means the peer closed the connection between requests, which ends the
                    // loop normally.
                    if (!connection.FillReadBuffer()) break;

                    // A fresh reader per request shares the connection's read buffer, so bytes
                    // read ahead past the last request are not lost.
                    HttpRequestReader reader = new HttpRequestReader();
                    reader.Init(connection);
                    reader.ReadStartLine();
                    IHttpListener listener = FindListener(reader.RequestUri);
                    if (listener == null)
                    {
                        connection.SendError(404);
                        // The error response has marked the connection as not to be reused, so the
                        // loop ends here.
                        break;
                    }
                    listener.DispatchRequest(reader);
                }
            }
            catch (Exception e)
            {
                // Errors are only traced; nothing is rethrown, since the code serving the
                // connection runs on its own thread.
                Trace.WriteLine(e.Message, "Error");
            }
            finally
            {
                // Runs in every case, so the connection is always closed when serving ends.
                connection.Abort();
            }
        }
    }

    /// <summary>
    /// A port owned by this process: a TcpListener on the base address's host and port.
    /// </summary>
    internal sealed class HttpExclusivePortManager : HttpPortManager
    {
        TcpListener _listener;

        public override void Open()
        {
            IPAddress address;
            string host = BaseUri.Host;
            // "+" and "*" mean all interfaces.
            if (host == "+" || host == "*") address = IPAddress.Any;
            else if (!IPAddress.TryParse(host, out address))
            {
                address = IPAddress.Any;
                // A host name binds to its first IPv4 address and falls back to all interfaces
                // when it has none.
                foreach (IPAddress a in Dns.GetHostAddresses(host))
                {
                    if (a.AddressFamily == AddressFamily.InterNetwork)
                    {
                        address = a;
                        break;
                    }
                }
            }

            _listener = new TcpListener(address, BaseUri.Port);
            _listener.Start();
            _listener.BeginAcceptSocket(OnAccept, _listener);
        }

        void OnAccept(IAsyncResult result)
        {
            TcpListener listener = (TcpListener)result.AsyncState;
            Socket socket;
            try
            {
                // These exceptions come after Stop, and returning without another accept ends the
                // accept chain.
                socket = listener.EndAcceptSocket(result);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            catch (SocketException)
            {
                return;
            }

            try
            {
                // The next accept is posted before this connection is served, so other clients can
                // connect while it is handled.
                listener.BeginAcceptSocket(OnAccept, listener);
            }
            catch (ObjectDisposedException)
            {
            }

            // A background thread does not keep the process alive after the rest of it has
            // finished.
            Thread thread = new Thread(() => ServeConnection(socket));
            thread.IsBackground = true;
            thread.Start();
        }

        public override void Close()
        {
            if (_listener != null)
            {
                // Stop makes the pending accept complete with an exception, which OnAccept catches
                // before returning.
                _listener.Stop();
                _listener = null;
            }
        }
    }
}
