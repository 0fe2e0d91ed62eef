namespace Telbezo.Palplus.PalPlusApi.Remote
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    /// <summary>
    /// Implements the transport factory for the net.tcp transport.
    /// </summary>
    internal class NetTcpTransportFactory : ITransportFactory
    {
        /// <summary>
        /// Gets a value indicating whether the net.tcp transport supports
        /// callbacks.
        /// </summary>
        /// <value><see langword="true"/></value>
        public bool SupportsCallback
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the net.tcp transport supports
        /// sessions.
        /// </summary>
        /// <value><see langword="true"/></value>
        public bool SupportsSession
        {
            get { return true; }
        }

        /// <summary>
        /// Calculates the URI for the specified <see cref="host"/>, <see cref="port"/>,
        /// and <see cref="path"/>.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="port">The port.</param>
        /// <param name="path">The path.</param>
        /// <returns>The constructed URI.</returns>
        public Uri GetEndpointUri(string host, int port, string path)
        {
            if (host == null)
            {
                throw new ArgumentNullException("host");
            }

            // A negative port, as the -1 "Auto" value, falls back to 64001, matching
            // PalRemoteAddress's NetTcp default.
            return new UriBuilder("net.tcp", host, port < 0 ?
                64001 :
                port, path ?? string.Empty).Uri;
        }

        /// <summary>
        /// Creates a WCF binding object that can be used to interact with
        /// the net.tcp endpoint.
        /// </summary>
        /// <returns>The binding object.</returns>
        public Binding CreateBinding()
        {
            // Same binding as the duplex factory but with transaction flow explicitly disabled.
            return new NetTcpBinding(SecurityMode.None, true)
            {
                OpenTimeout = new TimeSpan(0, 0, 5, 0),
                ReceiveTimeout = new TimeSpan(0, 0, 5, 0),
                SendTimeout = new TimeSpan(0, 0, 5, 0),
                HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                MaxBufferPoolSize = int.MaxValue,
                MaxReceivedMessageSize = int.MaxValue,
                ReaderQuotas =
                {
                    MaxDepth = 64,
                    MaxStringContentLength = 8192,
                    MaxArrayLength = 16384,
                    MaxBytesPerRead = 962144,
                    MaxNameTableCharCount = 16384
                },
                Security =
                {
                    Mode = SecurityMode.None
                },
                TransactionFlow = false
            };
        }

        /// <summary>
        /// Gets the transport protocol which is associated with
        /// the net.tcp transport.
        /// </summary>
        /// <value><see cref="TransportProtocol.NetTcp"/></value>
        public TransportProtocol TransportProtocol
        {
            get { return TransportProtocol.NetTcp; }
        }
    }
}
