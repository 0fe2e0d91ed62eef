/*
 * Transport protocols that ITransportFactory.TransportProtocol can report for remote connections.
 */
namespace Telbezo.Palplus.PalPlusApi.Remote
{
	public enum TransportProtocol
	{
		Http,
		NetTcp,
		SoapTcp,
		NamedPipe,
		ND,
	}
}
