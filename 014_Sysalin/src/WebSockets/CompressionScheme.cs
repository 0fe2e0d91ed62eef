/*
 * WebSocket compression schemes; None is the zero default and Auto is the last member.
 */
namespace Sysalin.WebSockets
{
	public enum CompressionScheme
	{
		None,
		DeflatePayloadStream,
		Lzf3PayloadStream,
		Lzf4PayloadStream,
		DeflateFrame,
		Auto
	}
}
