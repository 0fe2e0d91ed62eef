/*
 * Builds the address and WCF binding for a duplex SOAP-over-TCP transport that supports callbacks
 * and sessions. The binding is configured first, then converted to a custom binding so its
 * transport element can be adjusted directly.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Sysalin.WCFX.Channels;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
    internal class SoapTcpTransportFactory : ITransportFactory
    {
        public bool SupportsCallback => true;
        public bool SupportsSession => true;

        public Uri GetEndpointUri(string host, int port, string path)
        {
            if (host == null) throw new ArgumentNullException("host");
            return new UriBuilder("soap.tcp", host, port < 0 ? 8090 : port, path ?? String.Empty).Uri;
        }

        public Binding CreateBinding()
        {
            // Every timeout is five minutes, and message and buffer-pool limits are
            // Int32.MaxValue, with streamed transfer and no compression.
            var binding = new DuplexSoapTcpBinding
            {
                OpenTimeout = new TimeSpan(0, 0, 5, 0),
                ReceiveTimeout = new TimeSpan(0, 0, 5, 0),
                SendTimeout = new TimeSpan(0, 0, 5, 0),
                MaxBufferPoolSize = Int32.MaxValue,
                MaxReceivedMessageSize = Int32.MaxValue,
                Compression = false,
                TransferMode = TransferMode.Streamed,
                PermitStateful = true,
                WriterProfile = Sysalin.FastInfoset.XmlFastInfosetWriterProfile.Basic,
            };
            var bindingElements = binding.CreateBindingElements();
            // The custom binding exposes the transport element, whose proxy use and inactivity
            // timeout are set below.
            var customBinding = new CustomBinding(bindingElements);
            var soapTcpDuplexTransportBindingElement = customBinding.Elements.Find<SoapTcpDuplexTransportBindingElement>();
            soapTcpDuplexTransportBindingElement.UseDefaultWebProxy = false; 
            soapTcpDuplexTransportBindingElement.InactivityTimeoutMinutes = 1;
            return customBinding;
        }

        public TransportProtocol TransportProtocol => TransportProtocol.SoapTcp;
    }
}
