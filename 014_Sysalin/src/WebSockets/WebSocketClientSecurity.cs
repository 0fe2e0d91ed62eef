/*
 * Holds client-side TLS settings for a WebSocket connection and turns them into a
 * TransportSecurityProvider. When the factory secures a connection, the provider calls Upgrade,
 * which pushes the settings into a SysalinTlsAuthentication and runs its Connect on the raw
 * stream. Server certificates come back through the nested CertificateValidator into
 * ValidateCertificate. That method checks the chain first, with or without revocation, and then
 * invokes any OnValidateCertificate handlers.
 */
using System;
using System.IdentityModel.Selectors;
using System.IO;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using Sysalin.WCFX.Channels;
using EndpointAddress = System.ServiceModel.EndpointAddress;

namespace Sysalin.WebSockets
{
    public class WebSocketClientSecurity
    {
        /// <summary>
        /// Holds the certificates and target host; the property accessors below read and write it
        /// directly.
        /// </summary>
        private readonly SysalinTlsAuthentication _nxTlsAuthentication = new SysalinTlsAuthentication();

        public WebSocketClientSecurity()
        {
            // Revocation checking is on unless turned off after construction.
            CheckCertificateRevocation = true;
        }

        public X509Certificate ServerCertificate
        {
            get { return _nxTlsAuthentication.DefaultServiceCertificate; }
            set
            {
                _nxTlsAuthentication.DefaultServiceCertificate = value;
            }
        }

        /// <summary>
        /// Raised only after the chain check passes, and an exception thrown by a handler
        /// propagates out of validation.
        /// </summary>
        public event X509CertificateValidationCallback OnValidateCertificate;

        public string TargetHost
        {
            get { return _nxTlsAuthentication.TargetHost; }
            set
            {
                _nxTlsAuthentication.TargetHost = value;
            }
        }

        /// <summary>
        /// Each call returns a new provider bound to this settings object, so later setting changes
        /// reach it.
        /// </summary>
        internal TransportSecurityProvider GetTransportSecurityProvider()
        {
            return new SslClientSecurityProvider(this);
        }

        /// <summary>
        /// Adapts the X509CertificateValidator callback to ValidateCertificate.
        /// </summary>
        class CertificateValidator : X509CertificateValidator
        {
            private readonly WebSocketClientSecurity _security;

            public CertificateValidator(WebSocketClientSecurity security)
            {
                _security = security;
            }

            public override void Validate(X509Certificate2 certificate)
            {
                _security.ValidateCertificate(certificate);
            }
        }

        /// <summary>
        /// Client-only provider: securing a server stream throws, and Open and Close have nothing
        /// to do.
        /// </summary>
        class SslClientSecurityProvider : TransportSecurityProvider
        {
            private readonly WebSocketClientSecurity _security;

            public SslClientSecurityProvider(WebSocketClientSecurity security)
            {
                _security = security;
            }

            public override Stream SecureClientStream(Stream stream, EndpointAddress address, Uri via)
            {
                // The endpoint address is ignored; only the via URI is passed on.
                return _security.Upgrade(via, stream);
            }

            public override Stream SecureServerStream(Stream stream)
            {
                throw new System.InvalidOperationException();
            }

            public override void Open(System.TimeSpan timeout)
            {
            }

            public override void Close(System.TimeSpan timeout)
            {
            }
        }


        public bool CheckCertificateRevocation { get; set; }

        public X509Certificate ClientCertificate
        {
            get { return _nxTlsAuthentication.ClientCertificate; }
            set
            {
                _nxTlsAuthentication.ClientCertificate = value;
            }
        }

        /// <summary>
        /// Sets the client certificate.
        /// </summary>
        /// <param name="pkcs12">The pkcs12.</param>
        /// <param name="password">Certificate password.</param>
        public void SetClientCertificate(byte[] pkcs12, char[] password)
        {
            // The char array is copied into a string for the X509Certificate2 constructor.
            ClientCertificate = new X509Certificate2(pkcs12, new string(password));
        }

        /// <summary>
        /// Sets the client certificate.
        /// </summary>
        /// <param name="pkcs12">The pkcs12.</param>
        /// <param name="password">Certificate password.</param>
        public void SetClientCertificate(byte[] pkcs12, string password)
        {
            ClientCertificate = new X509Certificate2(pkcs12, password);
        }

        /// <summary>
        /// Runs the chain check first and then the user handler, so either one can reject the
        /// certificate by throwing.
        /// </summary>
        internal void ValidateCertificate(X509Certificate2 certificate)
        {
            if (CheckCertificateRevocation)
            {
                // When revocation checking is on, the chain is validated including revocation.
                if (!certificate.Verify()) throw new SecurityException("Remote certificate has failed certificate chain validation.");
            }
            else
            {
                // When revocation checking is off, the chain is still validated without revocation.
                var chain = new X509Chain();
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                if (!chain.Build(certificate)) throw new SecurityException("Remote certificate has failed certificate chain validation.");
            }

            // The event is invoked directly, and with no subscribers only the chain check applies.
            if (OnValidateCertificate != null)
            {
                this.OnValidateCertificate(certificate);
            }

        }

        internal Stream Upgrade(Uri via, Stream stream)
        {
            _nxTlsAuthentication.DefaultServiceCertificate = ServerCertificate;
            // A new validator is made on each upgrade, routing certificate checks back to this
            // object.
            _nxTlsAuthentication.ServiceCertificateValidator = new CertificateValidator(this);
            // The flag is read at upgrade time, so changing it afterwards affects only later
            // connections.
            _nxTlsAuthentication.CheckCertificateRevocation = CheckCertificateRevocation;

            return _nxTlsAuthentication.Connect(stream, via);
        }
    }
}
