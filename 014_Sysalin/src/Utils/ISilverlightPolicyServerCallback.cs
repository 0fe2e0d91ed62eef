using System.Net;

namespace Sysalin.Utils
{
	/// <summary>
	/// Implementations are asked in turn. Returning null passes the request to the next callback,
	/// so a callback with no policy must return null.
	/// </summary>
	public interface ISilverlightPolicyServerCallback
	{
		/// <summary>
		/// This method will be called when a the server needs to deliver a policy file to a client.
		/// The result should be the content of either a clientaccesspolicy.xml or crossdomain.xml file.
		/// 
		/// Returning null will indicate to the server that this callback has no policy to return and
		/// the next callback, if any, will be called.
		/// </summary>
		/// <param name="remoteEndpoint">Remote endpoint</param>
		/// <returns>Policy file in utf8.</returns>
		byte[] GetPolicy(EndPoint remoteEndpoint);
	}
}
