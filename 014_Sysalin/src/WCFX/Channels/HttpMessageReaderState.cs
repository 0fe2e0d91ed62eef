/*
 * HTTP message reader states, declared in reading order: start line, headers, body, end.
 */
namespace Sysalin.WCFX.Channels
{
	internal enum HttpMessageReaderState
	{
		StartLine,
		Headers,
		Body,
		EndOfMessage
	}
}
