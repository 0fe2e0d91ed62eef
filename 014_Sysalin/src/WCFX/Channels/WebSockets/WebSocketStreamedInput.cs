/*
 * Receives messages from a WebSocket as streams and decodes each with the message encoder as it
 * arrives. _currentMessageCounter counts message streams that have been handed out but not yet
 * fully read. Every EndReceiveMessage call registers OnMessageRead, which decrements the counter
 * and wakes waiters. A synchronous receive therefore blocks until the previous message has been
 * consumed before it asks the socket for the next one. All counter changes happen under _readLock.
 */
using Sysalin.Utils;
using Sysalin.WebSockets;
using System;
using System.IO;
using System.ServiceModel.Channels;
using System.Threading;

namespace Sysalin.WCFX.Channels.WebSockets {
    internal sealed class WebSocketStreamedInput : WebSocketInputBase {

        WebSocketImpl _socket;
        MessageEncoder _messageEncoder;
        int _maxMessageSize;
        /// <summary>
        /// Zero means no message stream is open; one means a stream is being read; any higher value
        /// makes a synchronous receive throw.
        /// </summary>
        int _currentMessageCounter;
        ManualResetEvent _waitHandle = new ManualResetEvent(false);
        Object _readLock = new Object();

        MessageEndCallback _onMessageRead;


        public WebSocketStreamedInput(WebSocketImpl socket, MessageEncoder messageEncoder, int maxMessageSize) {
            _onMessageRead = new MessageEndCallback(OnMessageRead);
            _socket = socket;
            _messageEncoder = messageEncoder;
            _maxMessageSize = maxMessageSize;
            _currentMessageCounter = 0;
        }

        public override Message OnReceive(TimeSpan timeout) {
            lock( _readLock ) {
                if( _currentMessageCounter == 0 ) {
                    // Begin and End are called back to back, so this blocks until a message
                    // arrives or the timeout expires. A null stream means no message: the counter
                    // is not raised and null is returned.
                    Stream messageStream = _socket.EndReceiveMessage( _socket.BeginReceiveMessage( null, null, timeout ), _onMessageRead, this );
                    if( messageStream != null ) ++_currentMessageCounter;
                    return ReadMessage( messageStream );
                } else if( _currentMessageCounter == 1 ) {
                    _waitHandle.Reset();
                    // Timeouts of int.MaxValue milliseconds or more wait forever; for example,
                    // TimeSpan.MaxValue gives Timeout.Infinite and 30 seconds gives 30000.
                    // Monitor.Wait releases _readLock so OnMessageRead can take it, decrement the
                    // counter and pulse.
                    Monitor.Wait( _readLock, timeout >= TimeSpan.FromMilliseconds( int.MaxValue ) ? Timeout.Infinite : (int)timeout.TotalMilliseconds );
                    // If the counter is still nonzero after the wait, the previous stream was not
                    // finished in time.
                    if( _currentMessageCounter != 0 ) throw new TimeoutException();
                    Stream messageStream = _socket.EndReceiveMessage( _socket.BeginReceiveMessage( null, null, timeout ), _onMessageRead, this );
                    if( messageStream != null ) ++_currentMessageCounter;
                    return ReadMessage( messageStream );
                } else {
                    throw new InvalidOperationException( "Concurrent asynchronous read operations are not supported." );
                };
            }
        }

        /// <summary>
        /// The counter is not checked here; it is raised in OnEndReceive, and only when a stream
        /// was actually received.
        /// </summary>
        public override IAsyncResult OnBeginReceive(TimeSpan timeout, AsyncCallback callback, Object state) {
            lock( _readLock ) {
                return _socket.BeginReceiveMessage( callback, state, timeout );
            }
        }

        public override Message OnEndReceive(IAsyncResult result) {
            Stream messageStream = _socket.EndReceiveMessage( result, _onMessageRead, this );
            if( messageStream != null ) {
                lock( _readLock ) {
                    ++_currentMessageCounter;
                }
                return ReadMessage( messageStream );
            } else
                return null;
        }

        private Message ReadMessage(Stream stream) {
            if( stream == null ) return null;
            // The encoder's own content type is used, since the WebSocket frame carries none.
            return _messageEncoder.ReadMessage( stream, _maxMessageSize, _messageEncoder.ContentType );
        }

        /// <summary>
        /// Called once a message stream has been consumed. PulseAll wakes every receive waiting in
        /// Monitor.Wait, and each one rechecks the counter.
        /// </summary>
        private void OnMessageRead(object state) {
            lock( _readLock ) {
                --_currentMessageCounter;
                _waitHandle.Set();
                Monitor.PulseAll( _readLock );
            }
        }
    }
}
