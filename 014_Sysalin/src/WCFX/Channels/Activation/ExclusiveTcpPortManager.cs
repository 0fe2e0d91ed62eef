/*
 * Owns one listening TCP socket per endpoint and passes each accepted connection to the single
 * listener registered on it, on a thread-pool thread. StartListen turns the listener's URI into
 * endpoints, reuses or creates a manager for each, and registers the listener there; a failure for
 * one endpoint is traced and the rest are still tried. Accepting runs as a chain: each completion
 * ends its accept, queues the socket, then starts the next accept. Unregistering the owning
 * listener closes the socket, which ends that chain.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels.Activation
{
    /// <summary>
    /// Allows at most one listener per instance, kept in _listener alongside the base class
    /// registration.
    /// </summary>
    internal sealed class ExclusiveTcpPortManager : ConnectionPortManager<IConnectionListener>
    {
        private Socket _serverSocket;
        private IConnectionListener _listener;
        private AsyncCallback _acceptedCallback;
        private WaitCallback _onAcceptSocketCallback;
        private IPEndPoint _endpoint;

        public ExclusiveTcpPortManager(IPEndPoint endpont) : base(){
            _serverSocket = null;
            _listener = null;
            _acceptedCallback = new AsyncCallback(this.OnAcceptedSocket);
            _endpoint = endpont;
            _onAcceptSocketCallback = OnAcceptedSocketWork;
        }

        public override void Open()
        {
            // A second Open on a live socket does nothing, so the reuse path in ReuseOrCreate is
            // harmless; after Close it builds and binds a fresh socket.
            if(_serverSocket == null){
                _serverSocket = new Socket(_endpoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                _serverSocket.Bind(_endpoint);
                _serverSocket.Listen(10000);
                // Starts the first accept; OnAcceptedSocket starts each following one.
                _serverSocket.BeginAccept(_acceptedCallback, this);
            }
        }

        public override void Close()
        {
            if(_serverSocket != null){
                // The field is cleared before closing so the pending accept's callback sees null
                // and does not start another accept on the closed socket.
                Socket localSocket = _serverSocket;
                _serverSocket = null;
                localSocket.Close();
            }
        }

        public static void StartListen(IConnectionListener listener, int defaultPort)
        {
            IPEndPoint[] endpoints = SocketHelper.UriToEndpoints(listener.ListenUri, defaultPort);
            foreach (IPEndPoint endpoint in endpoints)
            {
                try
                {
                    // An exception from binding, or from a second listener on an endpoint that
                    // already has one, is caught below and reported with the same message.
                    ConnectionPortManager<IConnectionListener> portManager = ReuseOrCreate(endpoint);
                    portManager.RegisterListener(listener);
                }
                catch
                {
                    TraceExtensions.TraceWarning(String.Format("Failed to bind to address '{0}' that resolved from uri '{1}'",
                             endpoint.ToString(), listener.ListenUri.ToString()), "Error");
                }
            }
        }

        public static void StopListen(IConnectionListener listener)
        {
            ConnectionPortManager<IConnectionListener>[] portManagers = ConnectionPortManager<IConnectionListener>.GetListenerPorts(listener);
            foreach (ConnectionPortManager<IConnectionListener> portManager in portManagers)
            {
                portManager.UnregisterListener(listener);
            }
        }


        public static ConnectionPortManager<IConnectionListener> ReuseOrCreate(IPEndPoint endpoint)
        {
            // When Open throws, for example because Bind fails, RegisterPort is skipped and no
            // manager is recorded for the endpoint.
            ConnectionPortManager<IConnectionListener> retval = ConnectionPortManager<IConnectionListener>.LookUp(endpoint);
            if (retval == null)
            {
                retval = new ExclusiveTcpPortManager(endpoint);
                // this will start the listening! //
                retval.Open();
                // register it ONLY after we opened up the socket //
                ConnectionPortManager<IConnectionListener>.RegisterPort(endpoint, retval);
            }
            else
                retval.Open();

            return retval;
        }

        public override void RegisterListener(IConnectionListener listener)
        {
            // A second listener on the same endpoint gets InvalidOperationException, and the first
            // keeps the socket.
            if (_listener != null)
                throw new InvalidOperationException();
            _listener = listener;
            base.RegisterListener(listener);
        }

        public override void UnregisterListener(IConnectionListener listener)
        {
            // Only the owning listener closes the socket; any other listener is just passed to the
            // base class.
            if (_listener == listener)
            {
                _listener = null;
                Close();
            }
            base.UnregisterListener(listener);
        }

        private void OnAcceptedSocketWork(Object state){
            // State that is not a Socket is ignored.
            Socket socket = state as Socket;
            try{
                if (socket != null)
                    _listener.AcceptConnection(new SocketStream(socket));
            }catch (Exception e)
            {
                // Errors from AcceptConnection are traced here and do not leave the thread-pool
                // work item.
                TraceExtensions.TraceError(e);
            }
        }

        private void OnAcceptedSocket(IAsyncResult result)
        {
            // Null means Close has run, so the accept chain stops here.
            if(_serverSocket != null){
                try{
                    Socket socket = null;
                    try{
                        socket = _serverSocket.EndAccept(result);
                    }catch (Exception e)
                    {
                        TraceExtensions.TraceError(e);
                    }
                    if(_listener != null){
                        if(socket != null)
                            try{
                                // When the work item cannot be queued, the socket is closed so it
                                // is not left open.
                                if (!ThreadPool.QueueUserWorkItem(_onAcceptSocketCallback, socket))
                                {
                                    socket.Close();
                                }
                            }catch{
                                socket.Close();
                            }
                    }else
                        socket.Close();
                    // Starts the next accept; if this throws, the error is traced and no further
                    // connections are accepted on this socket.
                    _serverSocket.BeginAccept(_acceptedCallback, this);
                }catch (Exception e)
                {
                    TraceExtensions.TraceError(e);
                }
            }
        }
    }
}
