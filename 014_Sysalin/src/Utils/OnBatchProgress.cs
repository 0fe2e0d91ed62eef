/*
 * Delegate signature carrying the SocketStream sender, the number of bytes sent and a flag for
 * synchronous completion.
 */
namespace Sysalin.Utils
{
	internal delegate void OnBatchProgress(SocketStream sender, int bytesSent, bool synchronously);
}
