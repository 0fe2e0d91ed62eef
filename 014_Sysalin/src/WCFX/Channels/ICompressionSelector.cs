/*
 * Maps an Accept-Encoding header value to a ContentEncoding, with a settable DefaultCompression
 * kept alongside.
 */
namespace Sysalin.WCFX.Channels
{
	internal interface ICompressionSelector
	{
		ContentEncoding SelectCompression(string acceptEncoding);
		ContentEncoding DefaultCompression { get; set; }
	}
}
