using System;
using System.Security.AccessControl;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sysalin.WebSockets
{
    /// <summary>
    /// Derives from CommunicationException, so handlers for that type also catch it. StatusCode
    /// stays 0 unless it is set.
    /// </summary>
    public class WebSocketException : CommunicationException
    {
        public int StatusCode { get; set; }
        public WebSocketException(string message) : base(message)
        {
        }
        public WebSocketException(string message, Exception inner) : base(message, inner)
        {
        }
    }
    /// <summary>
    /// Carries both the limit and the size the queue would have reached, so a handler can report
    /// the overshoot.
    /// </summary>
    public sealed class WebSocketQueueSizeException : WebSocketException
    {
        public WebSocketQueueSizeException(long maxOutboundQueueSize, long outboundQueueSizeWouldHave)
            : base(String.Format("Outbound queue size would exceeds the MaxOutboundQueueSize limitation '{0}' bytes.", maxOutboundQueueSize))
        {
            MaxOutboundQueueSize = maxOutboundQueueSize;
            OutboundQueueSizeWouldHave = outboundQueueSizeWouldHave;
        }

        public long MaxOutboundQueueSize { get; private set; }

        public long OutboundQueueSizeWouldHave { get; private set; }
    }
}
