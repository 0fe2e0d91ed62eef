/*
 * Pools open HTTP connections keyed by the target URI's authority and reuses one only when it was
 * made for the same endpoint address. A new connection takes the explicit proxy, or else the
 * default proxy, connects a socket, opens a CONNECT tunnel if asked, then adds transport security
 * and a stream upgrade before it is opened. Return puts keep-alive connections that are still open
 * back in the pool and closes the rest. Keep-alive and proxy settings come from the factory or the
 * setters and only apply to connections created afterwards.
 */
#region Using directives

using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Sysalin.Utils;

#endregion

namespace Sysalin.WCFX.Channels
{
    internal sealed class HttpConnectionFactoryPool : CommunicationObjectPoolMap<string, HttpConnectionContext>
    {
        private bool _keepAlive;
        /// <summary>
        /// Defaults to true; the second constructor keeps this default and leaves keep-alive off.
        /// </summary>
        private bool _useDefaultWebProxy = true;
        private SocketConnector _connector;
        private StreamUpgradeProvider _streamUpgradeProvider;
        private TransportSecurityProvider _securityProvider;

        public HttpConnectionFactoryPool(HttpRequestChannelFactory factory)
            : base(10000)
        {
            _keepAlive = factory._keepAliveEnabled;
            _useDefaultWebProxy = factory._useDefaultWebProxy;
            _connector = new SocketConnector();
            _streamUpgradeProvider = factory._streamUpgradeProvider;
            _securityProvider = factory._securityProvider;
        }

        public HttpConnectionFactoryPool(TransportSecurityProvider securityProvider, StreamUpgradeProvider streamUpgradeProvider)
            : base(10000)
        {
            _connector = new SocketConnector();
            _streamUpgradeProvider = streamUpgradeProvider;
            _securityProvider = securityProvider;
        }

        public HttpConnectionContext Take(EndpointAddress address, Uri via, TimeoutHelper timeout)
        {
            // The key is via.Authority, the host plus the port when the port is not the scheme's
            // default, so different paths on one server share pooled connections.
            var connection = TakeObject(via.Authority);
            if (connection == null) return CreateConnection(address, via, timeout);
            // A pooled connection made for another endpoint address goes back to the pool, and a
            // new one is created for this address.
            if (connection._endpointAddress != address)
            {
                ReturnObject(via.Authority, connection);
                return CreateConnection(address, via, timeout);
            }
            return connection;
        }

        public void Return(HttpConnectionContext connection)
        {
            // Connections that are not keep-alive or are no longer Opened are closed instead of
            // pooled, so Take only hands out open ones.
            if (connection.KeepAlive && connection.State == CommunicationState.Opened)
            {
                ReturnObject(connection._via.Authority, connection);
            }
            else
            {
                connection.Close();
            }
        }

        private HttpConnectionContext CreateConnection(EndpointAddress remoteAddress, Uri via, TimeoutHelper timeout)
        {
            var host = via.Host;
            var port = via.Port;
            IWebProxy proxy = null;

            // An explicit ProxyAddress takes precedence over the default proxy; the socket then
            // connects to the proxy's host and port instead of the server's.
            if (ProxyAddress != null)
            {
                proxy = new WebProxy(ProxyAddress);
                host = ProxyAddress.Host;
                port = ProxyAddress.Port;
            }
            else if (_useDefaultWebProxy)
            {
                // When the system proxy bypasses this via, or when there is none, proxy is cleared
                // and the connection goes straight to via's host and port.
                proxy = GlobalProxySelection.Select;
                if (proxy != null && (!proxy.IsBypassed(via)))
                {
                    var proxyUri = proxy.GetProxy(via);
                    host = proxyUri.Host;
                    port = proxyUri.Port;
                }
                else
                {
                    proxy = null;
                }
            }

            HttpConnectionContext connection;
            try
            {
                // The remaining timeout is passed to the connector as whole milliseconds.
                var socket = _connector.Connect(host, port, (int)timeout.MillisecondsRemaining);
                connection = new HttpConnectionContext(socket, via, remoteAddress);
                connection._proxy = proxy;
                connection._keepAlive = _keepAlive;
                // Tunnelling happens before security and upgrade, so the TLS handshake and any
                // upgraded stream run end to end with the server through the proxy.
                if (proxy != null && ForceTunnelTraverseProxy)
                {
                    OpenTunnel(connection, via);
                }
                if (_securityProvider != null)
                {
                    connection.SecureClientStream(_securityProvider, remoteAddress, via);
                }
                var upgrade = GetStreamUpgrade(remoteAddress, via);
                if (upgrade != null)
                {
                    connection.UpgradeStream(upgrade);
                }
            }
            catch (Exception exc)
            {
                // Other exceptions are wrapped in a CommunicationException with the same message;
                // CommunicationExceptions are rethrown unchanged.
                if (!(exc is CommunicationException))
                    throw new CommunicationException(exc.Message, exc);
                throw;
            }
            // Opened only after all stream layers are in place.
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Asks the proxy for a CONNECT tunnel, so what follows goes to the server unchanged.
        /// </summary>
        private static void OpenTunnel(HttpConnectionContext connection, Uri via)
        {
            var writer = new HttpRequestWriter();
            writer.Init(connection);
            writer.WriteStartLine("CONNECT", via.Host + ":" + via.Port);
            writer.WriteHeaderLine("Host", via.Host + ":" + via.Port);
            writer.WriteEndHeader();
            writer.Flush();
            var reader = new HttpResponseReader(null);
            reader.Init(connection);
            reader.ReadStartLine();
            // The proxy's response headers are read into a throwaway dictionary only to move the
            // stream past them.
            HttpHeader.ReadHttpResponseHeaders(reader, new System.Collections.Generic.Dictionary<string, string>());
            // Any status other than exactly "200", for example a 407 proxy authentication reply,
            // aborts with the status code and reason in the message.
            if (reader.StatusCode != "200")
                throw new CommunicationException(String.Format("The proxy refused the tunnel to '{0}': {1} {2}.", via.Authority, reader.StatusCode, reader.ReasonPhrase));
        }

        /// <summary>
        /// Returns null when no upgrade provider was given, and CreateConnection then skips the
        /// upgrade.
        /// </summary>
        private StreamUpgradeInitiator GetStreamUpgrade(EndpointAddress remoteAddress, Uri via)
        {
            if (_streamUpgradeProvider != null)
                return _streamUpgradeProvider.CreateUpgradeInitiator(remoteAddress, via);
            return null;
        }

        /// <summary>
        /// Changing this affects only connections created afterwards, since each connection copies
        /// the value when it is made.
        /// </summary>
        public bool KeepAlive
        {
            get { return _keepAlive; }
            set { _keepAlive = value; }
        }

        /// <summary>
        /// When set, this proxy is used even if UseDefaultWebProxy is true.
        /// </summary>
        public Uri ProxyAddress { get; set; }

        /// <summary>
        /// Through a proxy, opens a CONNECT tunnel first instead of sending requests to the proxy.
        /// </summary>
        public bool ForceTunnelTraverseProxy { get; set; }

        public bool UseDefaultWebProxy
        {
            get { return _useDefaultWebProxy; }
            set { _useDefaultWebProxy = value; }
        }
    }
}
