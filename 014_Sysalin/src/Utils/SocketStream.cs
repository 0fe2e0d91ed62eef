using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Sysalin.WCFX.Channels.Activation;

namespace Sysalin.Utils
{
    /// <summary>
    /// A connection stream over a connected socket; it owns the socket. Read and write timeouts
    /// are set on the socket for the operations that follow, and BeginWaitForInput completes when
    /// data has arrived (or the peer closed).
    /// </summary>
    internal class SocketStream : ConnectionStream
    {
        readonly Socket _socket;
        readonly byte[] _peek = new byte[1];
        bool _closed;

        public SocketStream(Socket socket)
        {
            _socket = socket;
        }

        public override Socket Socket
        {
            get { return _socket; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            try
            {
                return _socket.Receive(buffer, offset, count, SocketFlags.None);
            }
            catch (SocketException e)
            {
                if (e.SocketErrorCode == SocketError.TimedOut) throw new TimeoutException("Timed out while reading from the connection.", e);
                throw new IOException(e.Message, e);
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            try
            {
                while (count > 0)
                {
                    int sent = _socket.Send(buffer, offset, count, SocketFlags.None);
                    offset += sent;
                    count -= sent;
                }
            }
            catch (SocketException e)
            {
                if (e.SocketErrorCode == SocketError.TimedOut) throw new TimeoutException("Timed out while writing to the connection.", e);
                throw new IOException(e.Message, e);
            }
        }

        public override bool PollRead(int milliseconds)
        {
            return _socket.Poll(milliseconds < 0 ? -1 : milliseconds * 1000, SelectMode.SelectRead);
        }

        public override IAsyncResult BeginWaitForInput(AsyncCallback callback, object state)
        {
            return _socket.BeginReceive(_peek, 0, 1, SocketFlags.Peek, callback, state);
        }

        /// <summary>
        /// Success when data is waiting; a closed connection gives Shutdown.
        /// </summary>
        public override SocketError EndWaitForInput(IAsyncResult result)
        {
            SocketError error;
            int received = _socket.EndReceive(result, out error);
            if (error == SocketError.Success && received == 0) return SocketError.Shutdown;
            return error;
        }

        public override void BeginReadTimeout(int timeout)
        {
            _socket.ReceiveTimeout = timeout == Timeout.Infinite ? 0 : Math.Max(1, timeout);
        }

        public override void BeginReadTimeout(int timeout, TimerCallback timerCallback, object state)
        {
            BeginReadTimeout(timeout);
        }

        public override void BeginWriteTimeout(int timeout)
        {
            _socket.SendTimeout = timeout == Timeout.Infinite ? 0 : Math.Max(1, timeout);
        }

        public override void BeginWriteTimeout(int timeout, TimerCallback timerCallback, object state)
        {
            BeginWriteTimeout(timeout);
        }

        public override void BeginReadTimeout(TimeoutHelper timeout)
        {
            BeginReadTimeout(timeout.MillisecondsRemaining);
        }

        public override void BeginWriteTimeout(TimeoutHelper timeout)
        {
            BeginWriteTimeout(timeout.MillisecondsRemaining);
        }

        public override void EndReadTimeout()
        {
            _socket.ReceiveTimeout = 0;
        }

        public override void EndWriteTimeout()
        {
            _socket.SendTimeout = 0;
        }

        public override void Close()
        {
            if (!_closed)
            {
                _closed = true;
                try { _socket.Shutdown(SocketShutdown.Both); }
                catch { }
                _socket.Close();
            }
            base.Close();
        }

        public override void Flush() { }
        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
