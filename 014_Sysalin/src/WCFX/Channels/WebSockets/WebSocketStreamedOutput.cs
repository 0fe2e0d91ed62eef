/*
 * Sends each outgoing WCF message in streamed mode. The message serves as its own send context.
 * Sending opens a message stream on the socket and encodes the message straight into it.
 */
using System.IO;
using System.ServiceModel.Channels;
using Sysalin.Utils;
using Sysalin.WebSockets;

namespace Sysalin.WCFX.Channels.WebSockets
{
    /// <summary>
    /// Sends messages in streamed mode.
    /// </summary>
    sealed class WebSocketStreamedOutput : WebSocketOutputBase<Message>
    {
        private WebSocketImpl _sockets;

        public WebSocketStreamedOutput(WebSocketImpl socket,
            MessageEncoder messageEncoder,
            BufferManager bufferManager, int maxMessageSize)
            : base(messageEncoder, bufferManager, maxMessageSize)
        {
            this._sockets = socket;
        }

        protected override Message CreateMessageContext(Message message)
        {
            return message;
        }

        protected override void OnSend(Message message, TimeoutHelper timeout)
        {
            // The write stream gets the time left on the send timeout and is disposed once the
            // encoder has written the whole message.
            using (Stream stream = this._sockets.WriteMessage(null, null, timeout.TimeRemaining))
                this.EncodeMessage(message, stream);
        }
    }
}
