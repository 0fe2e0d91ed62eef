/*
 * Holds the server-side TLS settings and performs the TLS handshake for WebSocket endpoints.
 * WebSocketServer gets a cached provider from GetTransportSecurityProvider. That provider's
 * SecureServerStream calls Upgrade to wrap each accepted stream in an authenticated SslStream.
 * During the handshake, ValidateCertificate checks the client certificate against
 * RequireClientCertificate and CheckCertificateRevocation, then passes it to any
 * OnValidateCertificate handlers.
 */
using System;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using Sysalin.WCFX.Channels;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using System.ServiceModel.Channels;

namespace Sysalin.WebSockets
{
    public class WebSocketServerSecurity
    {
        private TransportSecurityProvider _transportSecurityProvider;

        public WebSocketServerSecurity()
        {
            Required = false;
            RequireClientCertificate = false;
            CheckCertificateRevocation = true;
        }

        public bool Required
        {
            get;
            set;
        }

        public X509Certificate2 ServerCertificate
        {
            get;
            set;
        }

        public bool RequireClientCertificate
        {
            get;
            set;
        }

        public bool CheckCertificateRevocation
        {
            get;
            set;
        }

        internal TransportSecurityProvider GetTransportSecurityProvider()
        {
            if (ServerCertificate == null)
                throw new InvalidOperationException("SSL/TLS security was enabled but the server certificate was not provided. You have to specify a certificate at least on the server side.");

            // One provider is created per security object and reused; Upgrade reads the settings
            // at handshake time, so later changes apply to later connections.
            if (_transportSecurityProvider == null)
                _transportSecurityProvider = new SslServerSecurityProvider(this);

            return _transportSecurityProvider;
        }

        internal Stream Upgrade(Stream stream)
        {
            // leaveInnerStreamOpen is false, so closing the SslStream also closes the accepted
            // stream.
            SslStream ssl = new SslStream(stream, false, ValidateCertificate);

            try
            {
                // Limits the handshake to TLS 1.0, 1.1 and 1.2; a failure here or in
                // ValidateCertificate lands in the catch below.
                ssl.AuthenticateAsServer(
                    ServerCertificate,
                    RequireClientCertificate,
                    SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12,
                    CheckCertificateRevocation
                );

                if (!ssl.IsEncrypted || !ssl.IsSigned)
                    throw new AuthenticationException("Established connection is not secure.");
            }
            catch
            {
                // Closing before rethrowing also closes the inner stream, so a failed handshake
                // leaves no open connection.
                ssl.Close();
                throw;
            }

            return ssl;
        }

        public event X509CertificateValidationCallback OnValidateCertificate;

        internal bool ValidateCertificate(
                        object sender,
                        X509Certificate certificate,
                        X509Chain chain,
                        SslPolicyErrors sslPolicyErrors)
        {
            // Each failed check throws AuthenticationException instead of returning false, so the
            // handshake aborts with a message naming the cause.
            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.RemoteCertificateNameMismatch)
            {
                throw new AuthenticationException("Name of the remote certificate '" + certificate.Subject + "' does not match the expected host name.");
            }

            // When RequireClientCertificate is false a missing certificate passes, and processing
            // continues with a null certificate.
            if (((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) == SslPolicyErrors.RemoteCertificateNotAvailable ||
                 certificate == null) &&
                RequireClientCertificate)
            {
                throw new AuthenticationException("Client certificate is required but was not provided by remote side. If you want to disable this requirement, set the WebSocketServer.Security.RequireClientCertificate property to false.");
            }

            // Only revocation-related chain errors are gated by CheckCertificateRevocation; other
            // chain errors and the name and missing-certificate checks are not.
            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) == SslPolicyErrors.RemoteCertificateChainErrors &&
                 (CheckCertificateRevocation || !HasOnlyRevocationErrors(chain)))
            {
                throw new AuthenticationException("Validation of the remote certificate chain failed. If you want to suppress this error, set the WebSocketClient.Security.CheckCertificateRevocation property to false.");
            }

            // Handlers receive an X509Certificate2 or null; a plain X509Certificate is exported as
            // DER and reloaded.
            X509Certificate2 certificate2 = null;

            if (certificate != null)
            {
                if (certificate is X509Certificate2)
                    certificate2 = certificate as X509Certificate2;
                else
                {
                    var bytes = certificate.Export(X509ContentType.Cert);
                    certificate2 = new X509Certificate2(bytes);
                }
            }

            if (OnValidateCertificate != null)
            {
                OnValidateCertificate(certificate2);
            }

            // Returned regardless of handlers; a handler can reject a certificate only by
            // throwing.
            return true;
        }

        /// <summary>
        /// Example: statuses of only RevocationStatusUnknown and OfflineRevocation mask to NoError
        /// and give true; adding UntrustedRoot gives false. A null chain gives false, so chain
        /// errors then throw regardless of CheckCertificateRevocation.
        /// </summary>
        private static bool HasOnlyRevocationErrors(X509Chain chain)
        {
            if (chain == null)
                return false;

            foreach (X509ChainStatus status in chain.ChainStatus)
            {
                if ((status.Status & ~(X509ChainStatusFlags.RevocationStatusUnknown | X509ChainStatusFlags.OfflineRevocation)) != X509ChainStatusFlags.NoError)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Server-only provider: SecureClientStream throws InvalidOperationException, and Open and
        /// Close do nothing because all state lives in the security object.
        /// </summary>
        internal class SslServerSecurityProvider : TransportSecurityProvider
        {
            private WebSocketServerSecurity _security;

            public SslServerSecurityProvider(WebSocketServerSecurity security)
            {
                _security = security;
            }

            public override Stream SecureClientStream(Stream stream, EndpointAddress address, Uri via)
            {
                throw new InvalidOperationException();
            }

            public override Stream SecureServerStream(Stream stream)
            {
                return _security.Upgrade(stream);
            }

            public override void Open(TimeSpan timeout)
            {
            }

            public override void Close(TimeSpan timeout)
            {
            }
        }
    }
}
