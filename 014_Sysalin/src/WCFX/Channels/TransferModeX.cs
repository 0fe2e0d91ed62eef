/*
 * Transfer modes; Buffered is zero and so the default.
 */
namespace Sysalin.WCFX.Channels
{
	public enum TransferModeX
	{
		Buffered,
		Streamed,
		StreamedRequest,
		StreamedResponse
	}
}
