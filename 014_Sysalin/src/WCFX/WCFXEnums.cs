/*
 * Transport and encoding choices; in both enums BindingSpecified is zero and so the default.
 */
namespace Sysalin.WCFX
{
	public enum WcfXTransport
	{
		BindingSpecified,
		LiteHttp,
		SoapTcp,
		SoapTcpDuplex,
		WebSocket,
	}
	public enum WcfXMessageEncoding
	{
		BindingSpecified,
		FastInfoset,
		Adaptive,
		Pessimistic,
	}
}
