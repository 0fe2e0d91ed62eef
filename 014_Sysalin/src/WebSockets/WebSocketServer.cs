/*
 * Hosts WebSocket services on one or more listening URIs. AddEndpoint pairs a WebSocketListener
 * with a factory delegate and stores it; Open opens every stored endpoint, and endpoints added
 * while the server is open are opened at once. Each endpoint lazily creates one service instance
 * on the first handshake or accepted connection and reuses it for later ones. Each accepted
 * connection is wrapped in a WebSocketChannel that dispatches to that instance. Close shuts every
 * endpoint down and continues past individual failures.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Sysalin.WebSockets
{
    public class WebSocketServer : IDisposable
    {
        private WebSocketServerSecurity _security;
        private List<WebSocketEndpoint> _endpoints = new List<WebSocketEndpoint>();
        private bool _isOpen = false;
        private TraceSource _traceSource;

        public WebSocketServer()
        {
        }

        public virtual void AddEndpoint<TService>(Uri uri)
         where TService : class, IWebSockets, new()
        {
            // Duplicate URIs are rejected before a listener is created, so a failed add leaves the
            // endpoint list unchanged.
            WebSocketEndpoint endpoint = GetEndpoint(uri);

            if (endpoint != null)
                throw new ArgumentException("Endpoint with URI '" + uri + "' already exists.");

            WebSocketListener listener = new WebSocketListener(uri);
            listener.TraceSource = this.TraceSource;
            endpoint = new WebSocketEndpoint(listener, delegate(WebSocketListener o) 
            {     
                // A new TService is built on each factory call, but WebSocketEndpoint caches the
                // first result, so one instance serves every connection of the endpoint.
                TService instance = new TService();

                // add logging for non user generated objects - user can handle this individually
                WebSocketService service = instance as WebSocketService;
                // An instance that already has its own TraceSource keeps it; only a missing one is
                // filled with the server's current TraceSource.
                if (service != null && service.TraceSource == null)
                    service.TraceSource = TraceSource;

                return instance; 
            });

            _endpoints.Add(endpoint);

            if (_isOpen)
            {
                // Endpoints added while open go through OpenEndpoint, so the TLS provider is set on them too.
                OpenEndpoint(endpoint);
            }
        }

        public virtual void AddEndpoint(Uri uri, IWebSockets instance)
        {
            WebSocketEndpoint endpoint = GetEndpoint(uri);

            if (endpoint != null)
                throw new ArgumentException("Endpoint with URI '" + uri + "' already exists.");

            WebSocketListener listener = new WebSocketListener(uri);
            listener.TraceSource = this.TraceSource;
            // Unlike the generic overload, the factory returns the caller's object on every call,
            // so one object added under several URIs is shared by all of them.
            endpoint = new WebSocketEndpoint(listener, delegate(WebSocketListener o) 
            { 
                // add logging for non user generated objects - user can handle this individually
                WebSocketService service = instance as WebSocketService;
                if (service != null && service.TraceSource == null)
                    service.TraceSource = TraceSource;

                return instance; 
            });

            _endpoints.Add(endpoint);

            if (_isOpen)
            {
                OpenEndpoint(endpoint);
            }
        }

        public void Open()
        {
            if (!_isOpen)
            {
                TraceActivity activity = new TraceActivity(TraceSource, TraceEventType.Information, "Open WebSocketServer.");

                try
                {
                    foreach (var endpoint in _endpoints)
                    {
                        OpenEndpoint(endpoint);
                    }
                }
                catch (Exception e)
                {
                    // A failing endpoint stops the loop; every endpoint is then closed again and
                    // the exception rethrown with _isOpen still false, so Open can be called
                    // again.
                    e.TraceError();

                    activity.End("Open WebSocketServer failed.");

                    // cleanup - ok to ignore any errers here
                    try { CloseAllEndpoints(); }
                    catch { }

                    throw;
                }

                activity.End("Opened WebSocketServer.");

                // Set only after every endpoint opened; endpoints added before this point are
                // opened by the loop above, not by AddEndpoint.
                _isOpen = true;
            }
        }


        public void Close()
        {
            if (_isOpen)
            {
                // Cleared first, so a repeated Close or Dispose does nothing, and endpoints added
                // from now on are only stored until the next Open.
                _isOpen = false;

                TraceActivity activity = new TraceActivity(TraceSource, TraceEventType.Information, "Close WebSocketServer.");

                try
                {
                    CloseAllEndpoints();
                }
                finally
                {
                    activity.End("Closed WebSocketServer.");
                }

                if (TraceSource != null)
                {
                    try
                    {
                        // Flush failures are ignored so a tracing problem does not surface from
                        // Close after the endpoints are down.
                        TraceSource.Flush();
                    }
                    catch
                    {
                    }
                }
            }
        }

        #region Properties

        public TraceSource TraceSource
        {
            get { return _traceSource; }
            set { _traceSource = value; }
        }
        #endregion Properties

        #region IDisposable Members

        /// <summary>
        /// Explicit implementation, reachable only through an IDisposable reference such as a using
        /// block; it simply closes the server.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.Close();
        }

        #endregion IDisposable Members

        #region Properties

        public WebSocketServerSecurity Security
        {
            // Created on first access, so OpenEndpoint's Security.Required check finds an object
            // even if the caller never configured security.
            get { if (_security == null) { _security = new WebSocketServerSecurity(); } return _security; }
        }

        #endregion Properties


        #region Private Members

        /// <summary>
        /// Linear search using Uri's == operator, which compares values, so a different Uri object
        /// with the same address counts as a match.
        /// </summary>
        private WebSocketEndpoint GetEndpoint(Uri uri)
        {
            foreach (var endpoint in _endpoints)
            {
                if (endpoint.Listener.Uri == uri)
                    return endpoint;
            }

            return null;
        }

        private void OpenEndpoint(WebSocketEndpoint endpoint)
        {
            try
            {
                if (Security.Required ||
                    endpoint.Listener.Uri.Scheme.ToLowerInvariant() == "wss" ||
                    endpoint.Listener.Uri.Scheme.ToLowerInvariant() == "https")
                {
                    // Throws when no ServerCertificate is set; the catch below wraps that, like
                    // any listener error, in a WebSocketException naming the endpoint URI.
                    endpoint.Listener.SecurityProvider = Security.GetTransportSecurityProvider();
                }

                endpoint.Open();
            }
            catch (Exception e)
            {
                throw new WebSocketException(
                                    string.Format(
                                        "Failed to open endpoint with address '{0}'. See inner exception.",
                                        endpoint.Listener.Uri),
                                    e);
            }
        }

        private void CloseAllEndpoints()
        {
            foreach (var endpoint in _endpoints)
            {
                // use a try here to ensure that if one endpoint does not close we still close the rest. 
                try
                {
                    endpoint.Close();
                }
                catch (Exception e)
                {
                    TraceExtensions.TraceError("Exception while closing endpoint with address '{0}'. Error message: {1} .", endpoint.Listener.Uri, e.Message);
                }
            }
        }

        #region Internal class WebSocketEndpoint

        /// <summary>
        /// Owns one listener and the lazily created service instance shared by the handshake
        /// callback and every connection the listener accepts.
        /// </summary>
        private class WebSocketEndpoint
        {
            private IWebSockets _instance;
            private WebSocketListener _listener;
            private GetIWebSocketInstance GetInstance;


            public WebSocketEndpoint(WebSocketListener listener, GetIWebSocketInstance getInstance)
            {
                _listener = listener;
                // Registered in the constructor, so the handshake callback is in place before Open
                // starts listening.
                _listener.OnHandshake = OnHandshake;
                _instance = null;
                GetInstance = getInstance;
            }

            private void OnHandshake(WebSocketHandshake handshake)
            {
                if (_instance == null)
                    _instance = GetInstance(_listener);

                _instance.OnHandshake(handshake);
            }

            private void OnAcceptedConnection(IAsyncResult result)
            {
                // get
                WebSocketListener listener = (WebSocketListener)result.AsyncState;

                // end
                WebSocketImpl impl = listener.EndAccept(result);

                // Returning here without a new BeginAccept ends this endpoint's accept loop.
                if (impl == null)
                    return; // aborted

                // get
                if (_instance == null)
                    _instance = GetInstance(_listener);

                // get next one
                listener.BeginAccept(OnAcceptedConnection, listener);

                // BeginAccept for the next connection is already issued above, so a failure
                // building this channel is only traced and does not stop accepting.
                try
                {
                    WebSocketChannel channel = new WebSocketChannel(impl, _instance);
                    channel.StartDispatching();
                }
                catch (Exception e)
                {
                    TraceExtensions.TraceError("Error: " + e.Message);
                }
            }

            public void Open()
            {
                TraceActivity activity =
                    new TraceActivity(_listener.TraceSource, TraceEventType.Start, "Listen at '{0}'.", _listener.Uri);

                TraceExtensions.TraceInformation(_listener.TraceSource, "Open endpoint listener at '{0}'.", _listener.Uri);

                _listener.Open();

                // Starts the accept loop that OnAcceptedConnection keeps going by calling
                // BeginAccept again after each connection.
                _listener.BeginAccept(OnAcceptedConnection, _listener);

                activity.End("Endpoint listener open.");
            }

            public void Close()
            {
                _listener.TraceSource.TraceVerbose("Closing endpoint listener {0}.", _listener.Uri);

                _listener.Close();

                TraceExtensions.TraceInformation(_listener.TraceSource, "Endpoint listener closed.", _listener.Uri);
            }

            public WebSocketListener Listener
            {
                get { return _listener; }
            }
        }

        #endregion Internal class WebSocketEndpoint

        private delegate IWebSockets GetIWebSocketInstance(WebSocketListener listener);

        #endregion Private Members
    }
}
