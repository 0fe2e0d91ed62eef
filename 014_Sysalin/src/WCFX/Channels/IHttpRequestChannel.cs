/*
 * Single-method contract through which an HttpConnectionContext is handed back to a request
 * channel.
 */
namespace Sysalin.WCFX.Channels
{
	internal interface IHttpRequestChannel
	{
		void RecycleConnection(HttpConnectionContext context);
	}
}
