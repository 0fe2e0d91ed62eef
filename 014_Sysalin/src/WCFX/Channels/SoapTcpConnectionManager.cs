/*
 * Keeps one shared, reference-counted manager that creates client connections to SOAP-over-TCP
 * service channels and pools them per URI authority. CreateConnection first tries pooled
 * connections that are still open. Otherwise it builds a duplex channel factory from a custom
 * binding, opens and initialises a new connection, and, when reuse is allowed, ties it to the
 * authority's pool. Each pool is a stack guarded by its own lock, and a timer ages idle
 * connections every ten seconds, closing those whose idle counter has run out. GetInstance and
 * ReleaseConnectionManager are meant to be called in pairs, and the release that brings the count
 * to zero closes every pool.
 */
using Sysalin.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.Text;
using System.Threading;

namespace Sysalin.WCFX.Channels
{
    sealed class SoapTcpConnectionManager
    {
        /// <summary>
        /// The shared instance is created by the first GetInstance and dropped when __refCounter
        /// falls back to zero. Both fields are changed only under __lock.
        /// </summary>
        private static SoapTcpConnectionManager __instance = null;
        private static object __lock = new object();
        private static int __refCounter = 0;
        /// <summary>
        /// Pools keyed by the authority of the via URI. Registration and lookup lock on the
        /// dictionary itself.
        /// </summary>
        private Dictionary<string, ConnectionPool> _connectionPool;

        private SoapTcpConnectionManager()
        {
            _connectionPool = new Dictionary<string, ConnectionPool>();
        }

        public static SoapTcpConnectionManager GetInstance()
        {
            lock (__lock)
            {
                if (__instance == null)
                    __instance = new SoapTcpConnectionManager();
                __refCounter++;
                return __instance;
            }
        }

        /// <summary>
        /// Decrements the count whatever the argument is. At zero, the instance closes its pools,
        /// and a later GetInstance builds a new one. A call after the instance is gone does
        /// nothing.
        /// </summary>
        public static void ReleaseConnectionManager(SoapTcpConnectionManager connectionManager)
        {
            lock (__lock)
            {
                if (__instance == null)
                    return;

                __refCounter--;
                if (__refCounter == 0)
                {
                    __instance.Close();
                    __instance = null;
                }
            }
        }

        private static Uri ServiceUriToServiceChannelUri(Uri serviceUri)
        {
            if (serviceUri.Port <= 0)
                return new Uri(string.Format("soap.tcp://{0}/ServiceChannelWSImpl", serviceUri.Host));
            else
                return new Uri(string.Format("soap.tcp://{0}:{1}/ServiceChannelWSImpl", serviceUri.Host, serviceUri.Port));
        }

        /// <summary>
        /// An error from one pool is traced and does not stop the other pools from closing.
        /// </summary>
        public void Close()
        {
            foreach (KeyValuePair<string, ConnectionPool> pair in _connectionPool)
            {
                try { pair.Value.Close(); }
                catch (Exception ex) { ex.TraceError(); }
            }

            _connectionPool.Clear();
        }

        /// <summary>
        /// Returns a channel context opened on a pooled or new connection. Reuse is switched off
        /// when the client has a stream upgrade or security provider, so such connections are
        /// neither taken from nor registered with a pool. Failures while building a new connection
        /// surface as EndpointNotFoundException, or as CommunicationException when the setup ended
        /// with EndOfStreamException.
        /// </summary>
        public SoapTcpChannelContext CreateConnection<T>(SoapTcpClientChannel<T> clientChannel, TimeoutHelper timeoutHelper, TimeSpan idleTimeout, bool reuse)
        {
            SoapTcpServiceChannelClientChannel connection = null;

            Uri via = clientChannel.Via;

            EndpointAddress endpoint = clientChannel.RemoteAddress;

            if (clientChannel.StreamUpgradeProvider != null)
                reuse = false;

            if (clientChannel.SecurityProvider != null)
                reuse = false;

            SoapTcpChannelContext channelContext = null;

            //If reused is set and a connection in the pool exists then first try to open the channel befor
            //setting up a new channel factory and overhead
            if (reuse)
            {
                // The loop continues only while the taken connection is not in the Opened state
                // and time remains, moving on to the next pooled one. An empty pool, or an
                // OpenChannel failure that aborts and clears the connection, ends the loop.
                do
                {
                    connection = TryGetPooledConnection(via.Authority);

                    //If the connection has been closed on the other side then this can be detected by lookin at the state property.
                    //Reopening the pooled connection is faster then setting up a complete new duplex connection.
                    if (connection != null && connection.State == CommunicationState.Opened)
                    {
                        try
                        {
                            channelContext = connection.OpenChannel(clientChannel, clientChannel.Settings, timeoutHelper);
                            return channelContext;
                        }
                        catch
                        {
                            connection.Abort();
                            connection = null;
                        }
                    }
                }
                while (connection != null && timeoutHelper.Expired() == false);
            }

            //If we don't have a pooled connection then create a new one and cache it.
            if (connection == null)
            {
                // Kept outside the try so the catch can close a factory that was already built.
                IChannelFactory<IDuplexChannel> channelFactory = null;

                try
                {
                    CustomBinding binding = new CustomBinding();

                    TextMessageEncodingBindingElement txte = new TextMessageEncodingBindingElement(MessageVersion.Soap11, Encoding.UTF8);

                    binding.Elements.Add(txte);

                    binding.Elements.Add(new SoapTcpServiceChannelBindingElement(clientChannel.SecurityProvider, clientChannel.StreamUpgradeProvider, clientChannel.TransportCompression, clientChannel.TransportCompressionLevel));

                    // All three binding timeouts take whatever remains of the overall timeout at
                    // this moment.
                    binding.OpenTimeout = timeoutHelper.TimeRemaining;
                    binding.ReceiveTimeout = timeoutHelper.TimeRemaining;
                    binding.SendTimeout = timeoutHelper.TimeRemaining;

                    BindingContext bindingContext = new BindingContext(binding, new BindingParameterCollection());

                    channelFactory = bindingContext.BuildInnerChannelFactory<IDuplexChannel>();
                    channelFactory.Open();

                    // The channel is addressed at the service channel URI derived from via, and
                    // the proxy settings are copied before Open, which needs them.
                    connection = (SoapTcpServiceChannelClientChannel)(object)channelFactory.CreateChannel(endpoint, ServiceUriToServiceChannelUri(via));
                    connection.Socks = clientChannel.Socks;
                    connection.UseDefaultWebProxy = clientChannel.UseDefaultWebProxy;
                    connection.ProxyAddress = clientChannel.ProxyAddress;

                    connection.Open();

                    // InitSession runs after Open and before the connection is registered or used
                    // for a channel.
                    connection.InitSession(timeoutHelper);

                    connection._idleTimeout = idleTimeout;

                    // Registration only records the pool on the connection. The connection is not
                    // pushed onto the stack here because it is about to be used.
                    if (reuse)
                        RegisterChannelWithPool(connection, via.Authority);
                }
                catch (Exception ex)
                {
                    // Closing the factory is best-effort, and its own errors are swallowed so that
                    // the original failure is reported.
                    try
                    {
                        if (channelFactory != null)
                            channelFactory.Close();
                    }
                    catch { }

                    System.GC.Collect();

                    if (ex is EndOfStreamException)
                        throw new CommunicationException("Connection was refused by the remote side.");

                    throw new EndpointNotFoundException(ex.Message, ex);
                }
            }

            //Open the inner channel on the connection.
            try
            {
                // Failure to open the channel on the connection is reported as
                // EndpointNotFoundException, with the original error inside.
                channelContext = connection.OpenChannel(clientChannel, clientChannel.Settings, timeoutHelper);
            }
            catch (Exception ex)
            {
                throw new EndpointNotFoundException(ex.Message, ex);
            }

            return channelContext;
        }

        /// <summary>
        /// Creates the authority's pool on first use and stores it on the channel, so that Return
        /// can later check which pool the channel belongs to.
        /// </summary>
        private void RegisterChannelWithPool(SoapTcpServiceChannelClientChannel channel, string authorityUri)
        {
            ConnectionPool connectionPool;

            lock (_connectionPool)
            {
                if (_connectionPool.TryGetValue(authorityUri, out connectionPool) == false)
                {
                    connectionPool = new ConnectionPool();
                    _connectionPool[authorityUri] = connectionPool;
                }

                channel._connectionPool = connectionPool;
            }
        }

        /// <summary>
        /// Returns the connection returned most recently for the authority, or null when there is
        /// no pool or it is empty.
        /// </summary>
        private SoapTcpServiceChannelClientChannel TryGetPooledConnection(string authority)
        {
            ConnectionPool channelPool;

            lock (_connectionPool)
            {
                if (_connectionPool.TryGetValue(authority, out channelPool) == true)
                {
                    return channelPool.Take();
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Idle connections for one authority, kept in a stack so that Take hands out the one
        /// returned last. Every member locks on the pool instance, including the timer's CleanUp.
        /// </summary>
        private sealed class ConnectionPool : ISoapTcpConnectionPool
        {
            private Stack<SoapTcpServiceChannelClientChannel> _pool = new Stack<SoapTcpServiceChannelClientChannel>();
            private Timer _timer;
            private bool _open;

            public ConnectionPool()
            {
                // CleanUp fires every 10 seconds, after a first delay of 10 seconds.
                _timer = new Timer(new TimerCallback(TimerCallback), this, 10 * 1000, 10 * 1000);
                _open = true;
            }

            /// <summary>
            /// The pool is marked closed before it is emptied, so any later Return closes the
            /// connection instead of pushing it. Errors from closing are ignored.
            /// </summary>
            public void Close()
            {
                lock (this)
                {
                    _open = false;
                    _timer.Dispose();
                    while (_pool.Count > 0)
                    {
                        SoapTcpServiceChannelClientChannel connection = _pool.Pop();
                        try
                        {
                            connection.Close();
                        }
                        catch
                        { }
                    }
                }
            }

            public SoapTcpServiceChannelClientChannel Take()
            {
                lock (this)
                {
                    if (_pool.Count > 0)
                    {
                        SoapTcpServiceChannelClientChannel connection = _pool.Pop();
                        if (connection != null)
                            connection._reuseCounter++;
                        return connection;
                    }
                    else
                        return null;
                }
            }

            public void Return(SoapTcpServiceChannelClientChannel channel)
            {
                lock (this)
                {
                    // The channel is pushed only if it was registered with this very pool and the
                    // pool is still open. Otherwise it is closed.
                    if (object.ReferenceEquals(channel._connectionPool, this) == true && _open == true)
                    {
                        _pool.Push(channel);
                    }
                    else
                        channel.Close();
                }
            }

            private void TimerCallback(object state)
            {
                CleanUp();
            }

            public void CleanUp()
            {
                // Each run lowers the idle counter of every pooled connection by one and removes
                // those already at zero. For example, a counter of 2 is lowered on two runs, and
                // the connection is closed on the third.
                List<SoapTcpServiceChannelClientChannel> channelsMarkedForDismissal = new List<SoapTcpServiceChannelClientChannel>();

                lock (this)
                {
                    SoapTcpServiceChannelClientChannel[] channels = _pool.ToArray();
                    for (int i = 0; i < channels.Length; i++)
                    {
                        if (channels[i] != null)
                        {
                            if (channels[i]._idleCounter == 0)
                            {
                                channelsMarkedForDismissal.Add(channels[i]);
                                channels[i] = null;
                            }
                            else
                                channels[i]._idleCounter -= 1;
                        }
                    }
                    // ToArray lists the top of the stack first, so pushing back from the end
                    // restores the original order without the removed entries.
                    _pool.Clear();

                    for (int i = channels.Length - 1; i >= 0; i--)
                    {
                        if (channels[i] != null)
                        {
                            _pool.Push(channels[i]);
                        }
                    }
                }

                // Closing happens outside the lock, so slow closes do not hold up Take or Return.
                for (int i = 0; i < channelsMarkedForDismissal.Count; i++)
                {
                    channelsMarkedForDismissal[i].Close();
                }
            }

            /// <summary>
            /// Recycle behaves exactly like Return.
            /// </summary>
            void ISoapTcpConnectionPool.Recycle(SoapTcpServiceChannelClientChannel channel)
            {
                this.Return(channel);
            }

            /// <summary>
            /// Rebuilds the stack without any reference to the given channel, keeping the order of
            /// the rest. The channel itself is not closed here.
            /// </summary>
            void ISoapTcpConnectionPool.Remove(SoapTcpServiceChannelClientChannel channel)
            {
                lock (this)
                {
                    if (_pool.Count > 0)
                    {
                        SoapTcpServiceChannelClientChannel[] data = _pool.ToArray();
                        _pool.Clear();

                        for (int i = data.Length - 1; i >= 0; i--)
                        {
                            if (object.ReferenceEquals(data[i], channel) == false)
                            {
                                _pool.Push(data[i]);
                            }
                        }
                    }
                }
            }
        }
    }
}
