/*
 * TransportSecurity builds a client or server TransportSecurityProvider from a BindingContext and
 * reports capabilities; a provider turns a raw stream into a secured one. TlsTransportSecurity
 * implements both with WCF's SslStreamSecurityBindingElement: the element builds a client or
 * server stream upgrade provider, and each secured stream comes from one upgrade call on the given
 * stream. Open and Close pass straight to the WCF provider without the timeout.
 */
using System;
using System.ServiceModel.Channels;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Sysalin.WCFX.Channels
{
    abstract class TransportSecurity
    {
        public abstract TransportSecurityProvider BuildServerSecurityProvider(BindingContext context);
        public abstract TransportSecurityProvider BuildClientSecurityProvider(BindingContext context);
        public abstract ISecurityCapabilities GetSecurityCapabilities(BindingContext context);
    }

    abstract class TransportSecurityProvider
    {
        public abstract Stream SecureClientStream(Stream stream, EndpointAddress address, Uri via);
        public abstract Stream SecureServerStream(Stream stream);
        public abstract void Open(TimeSpan timeout);
        public abstract void Close(TimeSpan timeout);
    }

    class TlsTransportSecurity : TransportSecurity
    {
        private SslStreamSecurityBindingElement _streamUpgrade;

        /// <summary>
        /// Only the client-certificate requirement is taken from the settings; every other property
        /// of the element keeps its default.
        /// </summary>
        public TlsTransportSecurity(TransportSecuritySettings settings)
        {
            _streamUpgrade = new SslStreamSecurityBindingElement();
            _streamUpgrade.RequireClientCertificate = settings.RequireClientAuthentication;
        }

        public override ISecurityCapabilities GetSecurityCapabilities(BindingContext context)
        {
            // Capabilities are those the SSL element reports for the same context.
            return _streamUpgrade.GetProperty<ISecurityCapabilities>(context);
        }

        public override TransportSecurityProvider BuildClientSecurityProvider(BindingContext context)
        {
            return new TlsTransportSecurityProvider(_streamUpgrade.BuildClientStreamUpgradeProvider(context));
        }

        public override TransportSecurityProvider BuildServerSecurityProvider(BindingContext context)
        {
            return new TlsTransportSecurityProvider(_streamUpgrade.BuildServerStreamUpgradeProvider(context));
        }

        /// <summary>
        /// Wraps one WCF StreamUpgradeProvider, built for either the client or the server side.
        /// </summary>
        private class TlsTransportSecurityProvider : TransportSecurityProvider
        {
            private StreamUpgradeProvider _provider;

            public TlsTransportSecurityProvider(StreamUpgradeProvider provider)
            {
                _provider = provider;
            }

            /// <summary>
            /// A new acceptor is created per call; the returned stream replaces the raw one for all
            /// further I/O.
            /// </summary>
            public override Stream SecureServerStream(Stream stream)
            {
                Stream upgradedStream = _provider.CreateUpgradeAcceptor().AcceptUpgrade(stream);
                return upgradedStream;                
            }

            /// <summary>
            /// A new initiator is created per call for the given address and via.
            /// </summary>
            public override Stream SecureClientStream(Stream stream, EndpointAddress address, Uri via)
            {
                Stream upgradedStream = _provider.CreateUpgradeInitiator(address, via).InitiateUpgrade(stream);
                return upgradedStream;
            }

            /// <summary>
            /// The timeout argument is not passed on; the provider's parameterless Open and Close
            /// are used.
            /// </summary>
            public override void Open(TimeSpan timeout)
            {
                _provider.Open();
            }

            public override void Close(TimeSpan timeout)
            {
                _provider.Close();
            }
        }
    }
}
