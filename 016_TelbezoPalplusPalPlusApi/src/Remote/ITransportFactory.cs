using System.ServiceModel.Channels;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary> Factory object providing methods for transport related tasks. Most notably building endpoint
	///           addresses and creating bindings by a convenient number of attributes. It's used to toggle transport
	///           protocols for remote connections at runtime and let consumers control how details concerning the
	///           transport should be constructed.
	/// </summary>
	public interface ITransportFactory
	{
		/// <summary>
		/// Whether the transport supports callbacks; subscribing through a contract with a callback
		/// contract needs this.
		/// </summary>
		bool SupportsCallback { get; }
		/// <summary>
		/// Whether the transport supports sessions, as allowed by the router service contract.
		/// </summary>
		bool SupportsSession { get; }
		
		/// <summary> Builds an endpoint URI from the specified host, port and path components. </summary>
		System.Uri GetEndpointUri(string host, int port, string path);
		
		/// <summary> Builds a service binding from the build configuration and options set. </summary>
		Binding CreateBinding();
		
		/// <summary>
		/// Protocol this factory builds bindings and endpoint addresses for.
		/// </summary>
		TransportProtocol TransportProtocol { get; }
	}
}
