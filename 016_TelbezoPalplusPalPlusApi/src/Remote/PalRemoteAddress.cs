namespace Telbezo.Palplus.PalPlusApi.Remote
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// A data structure which contains information about how to store a PAL+ API remote
    /// address inside a settings file.
    /// </summary>
    [DataContract]
    public class PalRemoteAddress
    {
        private string host;
        private int port;

        /// <summary>
        /// Initializes a new instance of the <see cref="PalRemoteAddress"/> class.
        /// </summary>
        public PalRemoteAddress()
        {
            this.Host = string.Empty;
            // The default pairs port 64000 with NetTcp, whereas the -1 rule in the other
            // constructor gives NetTcp 64001 and Http 64000.
            this.Port = RemoteMachineServiceFactory.DefaultPort;
            this.TransportProtocol = TransportProtocol.NetTcp;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PalRemoteAddress"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="port">The port.</param>
        /// <param name="protocol">The protocol.</param>
        public PalRemoteAddress(string host, int port, TransportProtocol protocol)
        {
            this.Host = host;
            this.TransportProtocol = protocol;

            // -1 means "use the protocol default": Http gets 64000, NetTcp 64001; any other
            // protocol keeps -1 and the Port setter then throws.
            if (port == -1)
            {
                switch (protocol)
                {
                    case TransportProtocol.Http:
                        port = RemoteMachineServiceFactory.DefaultHttpPort;
                        break;

                    case TransportProtocol.NetTcp:
                        port = 64001;
                        break;
                }
            }

            // Assigned through the setter so anything outside 1..65535 throws
            // ArgumentOutOfRangeException.
            this.Port = port;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PalRemoteAddress"/> class.
        /// </summary>
        /// <param name="uri">The URI.</param>
        public PalRemoteAddress(Uri uri) 
            : this(uri.Host, uri.Port, (TransportProtocol)Enum.Parse(typeof(TransportProtocol), uri.Scheme, true))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PalRemoteAddress"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        public PalRemoteAddress(PalRemoteAddress address) 
            : this(address.Host, address.Port, address.TransportProtocol)
        {
        }

        /// <summary>
        /// Gets or sets the host address of the remote address.
        /// </summary>
        [DataMember]
        public string Host
        {
            get { return this.host; }

            set
            {
                // Null is stored as an empty string, so Host never returns null.
                if (this.host != value)
                {
                    // Ensure that the value is set to a safe default if null.
                    this.host = value ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets the port number of the remote address.
        /// </summary>
        [DataMember]
        public int Port
        {
            get { return this.port; }
            set
            {
                // Valid TCP port range is 1 to 65535; 0 and -1 are rejected here, so callers must
                // resolve -1 before assigning.
                if (value > 65535 || value < 1)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                this.port = value;
            }
        }

        /// <summary>
        /// Gets or sets the transport protocol that is used to communicate with
        /// the remote address.
        /// </summary>
        [DataMember]
        public TransportProtocol TransportProtocol { get; set; }

        /// <summary>
        /// Tries to parse a PAL+ API remote address string.
        /// </summary>
        /// <param name="addressText">The address text as a colon separated string.</param>
        /// <param name="address">The address information.</param>
        /// <returns>
        /// <see langword="true" /> if parsing successful, otherwise <see langword="false" />.
        /// </returns>
        public static bool TryParse(string addressText, out PalRemoteAddress address)
        {
            address = null;

            if (addressText == null)
            {
                return false;
            }

            try
            {
                // Text containing "://" is treated as a URI; anything else uses the
                // colon-separated "host:port:protocol" form.
                if (addressText.Contains("://"))
                {
                    address = new PalRemoteAddress(new Uri(addressText));

                    return true;
                }

                // All parse failures, including an out-of-range port or unknown protocol, surface
                // as exceptions and are turned into false by the catch below.
                address = ParseEndpointOldFormat(addressText);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses the specified command line <see cref="arguments" />. 
        /// A <see cref="address" /> is extracted as described in
        /// <see cref="TryParse(string,out PalRemoteAddress)" />.
        /// </summary>
        /// <param name="arguments">The command line arguments.</param>
        /// <param name="address">The address information.</param>
        /// <returns>
        /// <see langword="true" /> if parsing successful, otherwise <see langword="false" />.
        /// </returns>
        public static bool TryParse(string[] arguments, out PalRemoteAddress address)
        {
            address = null;

            // Only the first argument is considered; an empty array yields false. A null array
            // throws rather than returning false.
            var addressText = arguments.FirstOrDefault();

            if (addressText != null && TryParse(addressText, out address))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts a <see cref="Uri"/> instance into a
        /// structured remote address instance.
        /// </summary>
        /// <param name="uri">
        /// The URI from which the remote address instance shall be made.
        /// </param>
        /// <returns>
        /// The remote address instance.
        /// </returns>
        public static PalRemoteAddress FromUri(Uri uri)
        {
            return new PalRemoteAddress(uri);
        }
        
        private static PalRemoteAddress ParseEndpointOldFormat(string endpointString)
        {
            var host = endpointString;
            var port = -1;
            var protocol = TransportProtocol.Http;

            // Without a colon the whole text is the host with port -1 and Http, e.g. "robot1"
            // gives http port 64000.
            if (endpointString.Contains(":"))
            {
                var endpointParts = endpointString.Split(':');

                if (endpointParts.Length > 1)
                {
                    host = endpointParts[0];

                    // "Auto" (any case) keeps port -1 so the protocol default is applied, e.g.
                    // "robot1:auto:nettcp" gives port 64001.
                    if (string.Equals(endpointParts[1], "Auto", StringComparison.InvariantCultureIgnoreCase))
                    {
                        port = -1;
                    }
                    else
                    {
                        try
                        {
                            // A non-numeric port is ignored and -1 kept; an overflowing number
                            // raises OverflowException, which is not caught here and makes
                            // TryParse return false.
                            port = int.Parse(endpointParts[1]);
                        }
                        catch (FormatException)
                        {
                        }
                    }
                }

                if (endpointParts.Length > 2)
                {
                    try
                    {
                        // Enum.Parse signals an unknown name with ArgumentException, not
                        // FormatException, so that case propagates and TryParse returns false.
                        protocol = (TransportProtocol)Enum.Parse(typeof(TransportProtocol), endpointParts[2], true);
                    }
                    catch (FormatException)
                    {
                    }
                }
            }

            return new PalRemoteAddress(host, port, protocol);
        }

        /// <summary>
        /// Converts a data structure representing a PAL+ API remote
        /// endpoint address into a <see cref="Uri"/> instance.
        /// </summary>
        /// <returns>
        /// The URI instance generated from the data structure.
        /// </returns>
        public Uri ToUri()
        {
            return new Uri(
                string.Format(
                    "{0}://{1}:{2}", 
                    this.TransportProtocol.ToString().ToLower(), 
                    this.Host, 
                    this.Port));
        }

        /// <summary>
        /// Returns the URI of the remote address as a string.
        /// </summary>
        /// <returns>The URI as a string.</returns>
        public override string ToString()
        {
            return string.Format(
                    "{0}://{1}:{2}",
                    this.TransportProtocol.ToString().ToLower(),
                    this.Host,
                    this.Port);
        }
    }
}
