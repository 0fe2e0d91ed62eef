/*
 * Wraps a remote address in a read-only public type, passing host, port, transport protocol, URI
 * and text form straight through from the wrapped object.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.Integration.Driver
{
    public class RemoteAddress
    {
        private readonly PalRemoteAddress _address;

        internal RemoteAddress(PalRemoteAddress pAddress)
        {
            // The guard means every instance holds a wrapped address, so the properties need no
            // null checks.
            if (pAddress == null) throw new ArgumentNullException("pAddress");
            _address = pAddress;
        }

        public string Host
        {
            get { return _address.Host; }
        }

        public int Port
        {
            get { return _address.Port; }
        }

        public TransportProtocol TransportProtocol
        {
            get { return _address.TransportProtocol; }
        }
        
        public static RemoteAddress FromUri(Uri uri)
        {
            // Conversion from the Uri is left entirely to the wrapped type's constructor.
            return new RemoteAddress(new PalRemoteAddress(uri));
        }

        public Uri ToUri()
        {
            return _address.ToUri();
        }

        public override string ToString()
        {
            return _address.ToString();
        }
    }
}
