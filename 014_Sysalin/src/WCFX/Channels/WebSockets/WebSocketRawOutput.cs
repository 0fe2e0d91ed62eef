/*
 * Sends each message as one encoded WebSocket message on a WebSocketImpl, with the message itself
 * as the send context. BeginSend, EndSend and Send are overridden to encode the message and pass
 * the bytes straight to the socket's own send methods, bypassing the base class queue. OnSend,
 * used by the base worker path, writes the encoded bytes with the time left on the request's
 * timeout.
 */
using System;
using System.ServiceModel;
using System.Net.WebSockets;
using System.ServiceModel.Channels;
using Sysalin.WebSockets;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels.WebSockets
{
	sealed class WebSocketRawOutput : WebSocketOutputBase<Message>
    {
		private WebSocketImpl _socket;

        #region Constructors & Destructor

        public WebSocketRawOutput(WebSocketImpl socket, MessageEncoder messageEncoder) : 
            base (messageEncoder, null, Int32.MaxValue)
        {
            _socket							= socket;
            // The socket's outbound queue limit is raised to Int32.MaxValue, matching the
            // unbounded message size passed to the base class.
            _socket.MaxOutboundQueueSize	= Int32.MaxValue;
		}

		#endregion
        #region WebSocketOutputBase Members

        protected override void OnSend(Message message, TimeoutHelper timeout)
        {
            var     encodedMessage = EncodeMassage(message);
            // TimeRemaining is used, so time a request spent waiting in the base queue counts
            // against its timeout.
            _socket.WriteMessage(encodedMessage.Array, encodedMessage.Offset, encodedMessage.Count, timeout.TimeRemaining);
			_bufferManager.ReturnBuffer(encodedMessage.Array);
		}

        public override IAsyncResult BeginSend(Message message, TimeSpan timeout, AsyncCallback callback, Object state)
        {
            ArraySegment<Byte> encodedMessage = EncodeMassage(message);                                    
            return _socket.BeginSendMessage(encodedMessage, timeout, callback, state);
        }

        public override void EndSend(IAsyncResult result)
        {
            _socket.EndSendMessage(result);            
        }

        public override void Send(Message message, TimeSpan timeout)
        {              
            ArraySegment<Byte> encodedMessage  = EncodeMassage(message);

			_socket.SendMessage(encodedMessage.Array, encodedMessage.Offset, encodedMessage.Count, timeout);
		}

        protected override Message CreateMessageContext(Message message)
        {
            return message;
        }

        #endregion
    }
}
