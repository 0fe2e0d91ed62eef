/*
 * Pool contract for client channels: a channel is either recycled into the pool or removed from
 * it.
 */
namespace Sysalin.WCFX.Channels
{
    internal interface ISoapTcpConnectionPool
    {
        void Recycle(SoapTcpServiceChannelClientChannel channel);
        void Remove(SoapTcpServiceChannelClientChannel channel);
    }
}
