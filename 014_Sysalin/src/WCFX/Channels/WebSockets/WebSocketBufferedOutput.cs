/*
 * Sends whole messages over a WebSocket. Each message is encoded into a buffer through the base
 * class and written to the socket in one call, either synchronously or through the socket's
 * begin/end pair. The constructor lifts the socket's outbound queue limit to Int32.MaxValue. The
 * message itself serves as its own send context.
 */
using Sysalin.WebSockets;
using System;
using System.Linq;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels.WebSockets {
    internal sealed class WebSocketBufferedOutput : WebSocketOutputBase<Message> {
        WebSocketImpl _socket;

        public WebSocketBufferedOutput(WebSocketImpl socket, MessageEncoder messageEncoder, BufferManager bufferManager, int maxMessageSize)
            : base( messageEncoder, bufferManager, maxMessageSize ) {
            _socket = socket;
            _socket.MaxOutboundQueueSize = Int32.MaxValue;
        }

        protected override void OnSend( Message message, Sysalin.Utils.TimeoutHelper timeout ) {
            ArraySegment<byte> messageBuffer = EncodeMassage( message );
            _socket.WriteMessage( messageBuffer.Array, messageBuffer.Offset, messageBuffer.Count, timeout.TimeRemaining );
            // In OnSend the encoded buffer goes back to the pool only after the write call has
            // returned.
            _bufferManager.ReturnBuffer( messageBuffer.Array );
        }

        public override IAsyncResult BeginSend( Message message, TimeSpan timeout, AsyncCallback callback, object state ) {
            // Encoding happens before the asynchronous send starts, so encoder errors are thrown
            // from BeginSend itself.
            ArraySegment<byte> messageBuffer = EncodeMassage( message );
            return _socket.BeginSendMessage( messageBuffer, timeout, callback, state );
        }

        public override void EndSend( IAsyncResult result ) {
            _socket.EndSendMessage( result );
        }

        public override void Send( Message message, TimeSpan timeout ) {
            ArraySegment<byte> messageBuffer = EncodeMassage( message );
            _socket.SendMessage( messageBuffer.Array, messageBuffer.Offset, messageBuffer.Count, timeout );
        }

        /// <summary>
        /// No wrapper is needed for buffered sends, so the message is returned unchanged.
        /// </summary>
        protected override Message CreateMessageContext( Message message ) {
            return message;
        }
    }
}
