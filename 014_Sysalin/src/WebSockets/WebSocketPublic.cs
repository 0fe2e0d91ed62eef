using System;
using System.Security.Cryptography.X509Certificates;

namespace Sysalin.WebSockets
{
	/// <summary>
	/// Delegate type used to provide validation callback for X509Certificate2 received from a client.
	/// </summary>
	/// <param name="certificate">certificate received from a client</param>
	/// <exception cref="Exception">certificate is rejected, additional information is passed in the exception message</exception>
	public delegate void X509CertificateValidationCallback(X509Certificate2 certificate);

	/// <summary>
	/// Delegate type used to provide validation callback for username and password received from a client.
	/// </summary>
	/// <param name="username">username received from a client</param>
	/// <param name="password">password received from a client</param>
	/// <exception cref="Exception">username and/or password do not match, additional information is passed in the exception message</exception>
	public delegate void UserNamePasswordValidationCallback(string username, string password);
}
