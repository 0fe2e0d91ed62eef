/*
 * In TransportCompression, None comes last, so the zero default is Deflate rather than None;
 * TransportCompressionFormat has no None at all.
 */
namespace Sysalin.WCFX.Channels
{
	public enum TransportCompression
	{
		Deflate,
		Lzf3,
		Lzf4,
		None
	}

	public enum TransportCompressionFormat
	{
		Lzf3,
		Lzf4,
		Deflate
	}

	public enum TransportSecurityType
	{
		None,
		Tls
	}
}
