/*
 * Adapts a WebSocket to the transport connection contract. Init picks an input and an output
 * reader-writer from the encoder's content type and the transfer mode, and every send, receive and
 * wait call is passed to one of them, so Init must run before any of those calls. Close shuts the
 * output first, then the socket.
 */
using Sysalin.WebSockets;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels.WebSockets
{
    class WebSocketConnection : TransportConnection
    {
        /// <summary>
        /// Set by Init; receive and wait calls go here.
        /// </summary>
        WebSocketInputBase _input;
        /// <summary>
        /// Set by Init; send calls go here.
        /// </summary>
        MessageOutput _output;
        WebSocketImpl _socket;
        MessageEncoder _messageEncoder;
        BufferManager _bufferManager;
        TransferModeX _transferMode;
        int _maxMessageSize;

        public WebSocketConnection(MessageEncoder messageEncoder, BufferManager bufferManager, TransferModeX transferMode, int maxMessageSize)
        {
            _messageEncoder = messageEncoder;
            _bufferManager = bufferManager;
            _transferMode = transferMode;
            _maxMessageSize = maxMessageSize;
        }
        public void Init(WebSocketImpl socket)
        {
            _socket = socket;
            // The raw encoder content type overrides the transfer mode: raw input and output are
            // used regardless of it.
            if (_messageEncoder.ContentType == "application/x-raw-websocket-message")
            {
                _input = new WebSocketRawInput(socket, _messageEncoder, _maxMessageSize);
                _output = new WebSocketRawOutput(socket, _messageEncoder);
            }
            else
            {
                // Input and output are chosen separately: StreamedRequest streams input and
                // buffers output, StreamedResponse buffers input and streams output.
                switch (_transferMode)
                {
                    case TransferModeX.Buffered:
                        _input = new WebSocketBufferedInput(socket, _messageEncoder, _bufferManager, _maxMessageSize);
                        _output = new WebSocketBufferedOutput(socket, _messageEncoder, _bufferManager, _maxMessageSize);
                        break;
                    case TransferModeX.Streamed:
                        _input = new WebSocketStreamedInput(socket, _messageEncoder, _maxMessageSize);
                        _output = new WebSocketStreamedOutput(socket, _messageEncoder, _bufferManager, _maxMessageSize);
                        break;
                    case TransferModeX.StreamedRequest:
                        _input = new WebSocketStreamedInput(socket, _messageEncoder, _maxMessageSize);
                        _output = new WebSocketBufferedOutput(socket, _messageEncoder, _bufferManager, _maxMessageSize);
                        break;
                    case TransferModeX.StreamedResponse:
                        _input = new WebSocketBufferedInput(socket, _messageEncoder, _bufferManager, _maxMessageSize);
                        _output = new WebSocketStreamedOutput(socket, _messageEncoder, _bufferManager, _maxMessageSize);
                        break;
                }
            }
        }
        public override IAsyncResult BeginWaitMessage(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return _input.BeginWaitMessage(timeout, callback, state);
        }
        public override bool EndWaitForMessage(IAsyncResult result)
        {
            return _input.EndWaitForMessage(result);
        }
        public override void Send(Message message, TimeSpan timeout)
        {
            _output.Send(message, timeout);
        }
        public override IAsyncResult BeginSend(Message message, TimeSpan timeout, AsyncCallback callback, object state)
        {
            return _output.BeginSend(message, timeout, callback, state);
        }
        public override void EndSend(IAsyncResult result)
        {
            _output.EndSend(result);
        }
        public override Message Receive(TimeSpan timeout)
        {
            return _input.Receive(timeout);
        }
        public override IAsyncResult BeginReceive(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return _input.BeginReceive(timeout, callback, state);
        }
        public override Message EndReceive(IAsyncResult result)
        {
            return _input.EndReceive(result);
        }
        /// <summary>
        /// Errors from either step are swallowed, so a failed output close still closes the socket.
        /// </summary>
        public override void Close(TimeSpan timeout)
        {
            try
            {
                _output.Close(timeout);
            }
            catch { }
            try
            {
                _socket.Close(timeout);
            }
            catch { }
        }
    }
}
