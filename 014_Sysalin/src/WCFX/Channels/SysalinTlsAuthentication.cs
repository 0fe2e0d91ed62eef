using System;
using System.IO;
using System.Net.Security;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Security;
using System.IdentityModel.Selectors;
using System.Security.Authentication;

namespace Sysalin.WCFX.Channels
{
	/// <summary>
	/// <para>An endpoint behavior that provides client-side TLS (Transport Layer Security) for layered channels.</para>
	/// <para>The behavior adds itself to the binding parameters; a layered channel calls <see cref="Connect"/> with its underlying 
	/// <see cref="Stream"/> and the destination address, and uses the returned <see cref="Stream"/> as its new base stream.
	/// </para>
	/// </summary>
	public class SysalinTlsAuthentication : IEndpointBehavior
	{
		private X509Certificate defaultServiceCertificate;
		private X509Certificate clientCertificate;
		private X509CertificateValidator serviceCertificateValidator;
		private String targetHost;
		private bool checkCertificateRevocation;

		/// <summary>
		/// Initializes an instance of SysalinTlsAuthentication class.
		/// </summary>
		public SysalinTlsAuthentication()
		{
		}

		/// <summary>
		/// Gets or Sets the expected ServiceCertificate from the service side and that will be used to negotiate the TlsStream.
		/// </summary>
		public X509Certificate DefaultServiceCertificate
		{
			get { return defaultServiceCertificate; }
			set { defaultServiceCertificate = value; }
		}

		/// <summary>
		/// Gets or Sets the ClientCertificate that will be used to negotiate the TlsStream.
		/// </summary>
		public X509Certificate ClientCertificate
		{
			get { return clientCertificate; }
			set { clientCertificate = value; }
		}

		/// <summary>
		/// Gets or Sets the ServiceCertificateValidator.
		/// </summary>
		public X509CertificateValidator ServiceCertificateValidator
		{
			get { return serviceCertificateValidator; }
			set { serviceCertificateValidator = value; }
		}

		/// <summary>
		/// Gets or Sets the target host that will be compared with the certificate name specified from the service side.
		/// </summary>
		public string TargetHost
		{
			get { return targetHost; }
			set { targetHost = value; }
		}

		/// <summary>
		/// Gets or Sets CheckCertificateRevocation property that determines if the SSL connection is checking certificate revocation.
		/// </summary>
		public bool CheckCertificateRevocation
		{
			get { return checkCertificateRevocation; }
			set { checkCertificateRevocation = value; }
		}

		/// <summary>
		/// The method that must be invoked through the layered channel's Connect methods.
		/// </summary>
		/// <param name="stream">The stream that the TlsClientStream will use as underlying stream.</param>
		/// <param name="via">The destination address; its host is used when no target host is set.</param>
		/// <returns>A Stream that represents a TlsClientStream.</returns>
		public Stream Connect(Stream stream, Uri via)
		{
			SslStream tlsStream;
			System.Security.Cryptography.X509Certificates.X509CertificateCollection clientCertificates = null;
			if (this.ClientCertificate != null)
			{
				clientCertificates = new System.Security.Cryptography.X509Certificates.X509CertificateCollection();
				clientCertificates.Add(this.ClientCertificate);
			}

			tlsStream = new SslStream(
				stream,
				false,
				new RemoteCertificateValidationCallback(ValidateServerCertificate)
				);

			// An empty or null TargetHost falls back to the host of the destination address for
			// the name check.
			string tHost = this.TargetHost;
			if (String.IsNullOrEmpty(tHost))
				tHost = via.Host;

			try
			{
				// Handshake uses the configured client certificate, if any, and the revocation
				// flag; a null collection sends no client certificate.
				tlsStream.AuthenticateAsClient(tHost, clientCertificates, System.Security.Authentication.SslProtocols.Tls11 | System.Security.Authentication.SslProtocols.Tls12, this.CheckCertificateRevocation);
				// A handshake that completes without both encryption and signing is rejected, so
				// only protected streams are returned.
				if (!tlsStream.IsEncrypted || !tlsStream.IsSigned)
					throw new AuthenticationException("Established SSL/TLS connection is not secure.");
			}
			catch
			{
				// Closing disposes the wrapper; since leaveInnerStreamOpen is false, the
				// underlying stream is closed as well before the exception propagates.
				tlsStream.Close();
				throw;
			}

			return tlsStream;
		}

		/// <summary>
		/// Default implementation of the callback invoked during ssl negotiation to verify the server certificate.
		/// </summary>
		/// <param name="sender">An object that contains state information for this validation.</param>
		/// <param name="certificate">The certificate used to authenticate the remote party.</param>
		/// <param name="chain">The chain of certificate authorities associated with the remote certificate.</param>
		/// <param name="sslPolicyErrors">One or more errors associated with the remote certificate.</param>
		/// <returns>true if validation is complete; otherwise false.</returns>
		/// <exception cref="AuthenticationException">Thrown when provided service certificate doesn't match the remote certificate, or when server name doesn't match the certificate name
		/// and in the case when certificate is unavailable.</exception>
		private bool ValidateServerCertificate(
			  object sender,
			  X509Certificate certificate,
			  X509Chain chain,
			  SslPolicyErrors sslPolicyErrors)
		{
			// A pinned service certificate must equal the presented one exactly; when it matches
			// and revocation checking is off, name and chain errors are not examined at all.
			if (this.DefaultServiceCertificate != null)
			{
				// If certificate from server is correct proceed further, there is nothing else to check
				if (!this.DefaultServiceCertificate.Equals(certificate))
					throw new AuthenticationException("Remote side certificate does not match the certificate specified by ServiceCertificate property.");

				// We need to validate certificate anyway, if revocation check is turned on
				if (!this.CheckCertificateRevocation)
					return true;
			}

			// Fail, if the name of the remote certificate doesn't match the targetHost specified by the user.
			if ((sslPolicyErrors & System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch) == System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch)
			{
				throw new AuthenticationException(String.Format("Name of the remote certificate '{0}' does not match the specified host name of the target server." +
					"If you want to accept this certificate, set the WebSocketClient.Security.TargetHost property to the host name specified within the Subject field of this certificate.", certificate.Subject));
			}

			// A missing certificate fails only when the framework also reports it as not
			// available; that flag is then cleared so it cannot make a later None comparison fail.
			if ((certificate == null) &&
				(sslPolicyErrors & System.Net.Security.SslPolicyErrors.RemoteCertificateNotAvailable) == System.Net.Security.SslPolicyErrors.RemoteCertificateNotAvailable)
			{
				throw new AuthenticationException("Remote side did not provide a certificate.");
			}
			sslPolicyErrors &= ~System.Net.Security.SslPolicyErrors.RemoteCertificateNotAvailable;
			
			// Chain errors are fatal here only with revocation checking on; otherwise they fall
			// through to the validator or to the final None test.
			if ((sslPolicyErrors & System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors) == System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors && this.CheckCertificateRevocation)
			{
				throw new AuthenticationException("Validation of the remote certificate chain failed.");
			}

			// User's callback has been provided at this point; If there was an error that couldn't have been ignored by user, 
			// callback would have thrown this same exception and ValidateServerCertificate wouldn't have been called by the framework.
			// Therefore, ignoring logic must be applied here and then user callback called again to see whether an exception should
			// be thrown or not. The idea is to allow exceptions for all errors that user isn't willing to ignore.
			if (this.ServiceCertificateValidator != null)
			{
				// The validator needs an X509Certificate2; a plain X509Certificate is exported and
				// reloaded so its key and chain data are readable.
				X509Certificate2 usableCertificate = certificate as X509Certificate2;
				if (usableCertificate == null)
				{
					//Since all certs are not created equal, we need to copy the one that was sent to the callback, so that all the extended properties that are
					//populated by the underlying crypto API's are read again, otherwise the ServiceTokenAuthenticator which consumes the X509Certiricate2 only has
					//placeholder types for SafeHandles, It would not be able to access the certificate keys, chain etc.
					byte[] rawData = certificate.Export(X509ContentType.Cert);
					usableCertificate = new X509Certificate2(rawData);
				}
				// With a validator set, its verdict replaces the remaining policy errors: it
				// either throws or the certificate is accepted.
				this.ServiceCertificateValidator.Validate(usableCertificate);
				return true;
			}
			else if (sslPolicyErrors == SslPolicyErrors.None)
				return true;
			else
				return false;
		}

		#region IEndpointBehavior Members
		void IEndpointBehavior.AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection parameters)
		{
			// The behavior puts itself into the binding parameters so the layered channel can find
			// it and call Connect.
			parameters.Add(this);
		}

		void IEndpointBehavior.ApplyClientBehavior(ServiceEndpoint serviceEndpoint, ClientRuntime behavior)
		{
			
		}
		void IEndpointBehavior.ApplyDispatchBehavior(ServiceEndpoint serviceEndpoint, EndpointDispatcher dispatcher)
		{
			
		}
		void IEndpointBehavior.Validate(ServiceEndpoint serviceEndpoint)
		{
			
		}
		#endregion
	}
}
