/*
 * Receives whole WebSocket messages into buffers from the given buffer manager and decodes them
 * into WCF messages with the configured encoder. Both the synchronous and the asynchronous path
 * refuse to start while a read is recorded in _currentRead or while the socket can no longer
 * receive. The size limit and buffer manager are passed to the socket, and decoding is shared in
 * ReadMessage.
 */
using System;
using Sysalin.WebSockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels.WebSockets
{
    sealed class WebSocketBufferedInput : WebSocketInputBase
    {
        
        WebSocketImpl _socket;
        IAsyncResult _currentRead;
        MessageEncoder _messageEncoder;
        /// <summary>
        /// Passed to the socket as the upper limit on a received message's size.
        /// </summary>
        int _maxMessageSize;
        BufferManager _bufferManager;
        public WebSocketBufferedInput(WebSocketImpl socket, MessageEncoder messageEncoder, BufferManager bufferManager, int maxMessageSize)
        {
            _socket = socket;
            _messageEncoder = messageEncoder;
            _maxMessageSize = maxMessageSize;
            _bufferManager = bufferManager;
        }

   

        public override Message OnReceive(TimeSpan timeout)
        {
            if (_currentRead != null) throw new InvalidOperationException("Concurrent asynchronous read operations are not supported.");
            if (!_socket.CanReceive) throw new CommunicationException("Channel is being closed and cannot receive messages.");


            return ReadMessage(_socket.ReceiveMessage(_bufferManager, _maxMessageSize, timeout));
        }

     


        /// <summary>
        /// The buffer manager and size limit are applied only when the read completes in
        /// OnEndReceive.
        /// </summary>
        public override IAsyncResult OnBeginReceive(TimeSpan timeout, AsyncCallback callback, object state)
        {
            if (_currentRead != null) throw new InvalidOperationException("Concurrent asynchronous read operations are not supported.");
            if (!_socket.CanReceive) throw new CommunicationException("Channel is being closed and cannot receive messages.");

             return _socket.BeginReceiveMessage(callback, state, timeout);

        }
        public override Message OnEndReceive(IAsyncResult result)
        {
            ArraySegment<byte> msgbuf;
            // A false result from the socket is reported to the caller as a null message.
            if (!_socket.EndReceiveMessage(result, _bufferManager, _maxMessageSize, out msgbuf)) {
                return null;
            }
            

            _currentRead = null;
            return ReadMessage(msgbuf);

        }

        Message ReadMessage(ArraySegment<byte> bufferedMessage)
        {

            // A default segment (null array) means nothing was received, so null is returned
            // instead of decoding.
            if (bufferedMessage == default(ArraySegment<byte>)) return null;

            try
            {
                // The buffer manager is handed to the encoder along with the pooled segment, so
                // the encoder can manage that buffer.
                return _messageEncoder.ReadMessage(bufferedMessage, _bufferManager);
            }
            catch
            {
                throw;
            }

        }
     
    }
}
