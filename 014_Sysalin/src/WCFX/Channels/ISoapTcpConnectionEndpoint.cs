/*
 * Single-method contract; Dispatch takes a channel context and returns a bool result.
 */
namespace Sysalin.WCFX.Channels
{
    interface ISoapTcpConnectionEndpoint
    {
        bool Dispatch(SoapTcpChannelContext context);
    }
}
