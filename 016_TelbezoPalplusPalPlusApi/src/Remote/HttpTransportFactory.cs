namespace Telbezo.Palplus.PalPlusApi.Remote
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Text;

    /// <summary>
    /// Implements the transport factory for the HTTP transport. Refer to the
    /// <see cref="ITransportFactory" /> class for detailed information about
    /// each method.
    /// </summary>
    internal class HttpTransportFactory : ITransportFactory
    {
        /// <summary>
        /// Gets a value indicating whether the HTTP transport supports
        /// callbacks.
        /// </summary>
        /// <value><see langword="false"/></value>
        public bool SupportsCallback
        {
            // HTTP has neither callbacks nor sessions, so connection loss must be found by polling
            // rather than channel fault events.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the HTTP transport supports
        /// sessions.
        /// </summary>
        /// <value><see langword="false"/></value>
        public bool SupportsSession
        {
            get { return false; }
        }

        /// <summary>
        /// Calculates the URI for the specified <see cref="host" />, <see cref="port" />,
        /// and <see cref="path" />. Refer to <see cref="ITransportFactory" />.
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

            // A negative port falls back to 64000, matching PalRemoteAddress's Http default.
            return new UriBuilder("http", host, port < 0 ?
                RemoteMachineServiceFactory.DefaultHttpPort :
                port, path ?? string.Empty).Uri;
        }

        /// <summary>
        /// Creates a WCF binding object that can be used to interact with
        /// the HTTP endpoint. Refer to <see cref="ITransportFactory" />.
        /// </summary>
        /// <returns>The binding object.</returns>
        public Binding CreateBinding()
        {
            // Text UTF-8 encoding with security off and no system proxy, so requests go directly
            // to the host.
            return new WSHttpBinding()
            {
                OpenTimeout = new TimeSpan(0, 0, 5, 0),
                ReceiveTimeout = new TimeSpan(0, 0, 5, 0),
                SendTimeout = new TimeSpan(0, 0, 5, 0),
                AllowCookies = false,
                BypassProxyOnLocal = true,
                HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                MaxBufferPoolSize = int.MaxValue,
                MaxReceivedMessageSize = int.MaxValue,
                MessageEncoding = WSMessageEncoding.Text,
                TextEncoding = Encoding.UTF8,
                UseDefaultWebProxy = false,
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
        /// the HTTP transport.
        /// </summary>
        /// <value><see cref="TransportProtocol.Http"/></value>
        public TransportProtocol TransportProtocol
        {
            get { return TransportProtocol.Http; }
        }
    }
}
