/*
 * Runs one WebSocket connection over an HTTP connection and defines its exceptions and a message
 * stream. Sends are queued: BeginSendMessage enqueues, StartSending lets one thread-pool worker at
 * a time drain the queue in SendQueued, which splits each message into frames through
 * WriteMessageFrames and WriteFrame under _sendLock. Receive reads frames, rebuilds fragmented
 * messages, answers pings and ends the input on a close frame; the asynchronous forms run Receive
 * through a delegate. Flags in _state, guarded by _sendLock, gate sending and receiving, and Fail
 * or Shutdown abort the connection and signal the event Close waits on.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using Sysalin.Utils;
using Sysalin.WCFX.Channels;

namespace Sysalin.WebSockets
{
    /// <summary>
    /// StatusCode carries the close code of a protocol error raised by ReadFrame or Receive, such
    /// as 1002 or 1009, and stays 0 where none is set.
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
    /// Keeps both the queue limit and the size the queue would have reached with the rejected
    /// message.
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
    /// <summary>
    /// One WebSocket connection after the handshake: RFC 6455 framing over the HTTP connection,
    /// payload masking, the deflate-frame extension and the outbound message queue.
    /// </summary>
    internal sealed class WebSocketImpl
    {
        /// <summary>
        /// Frame opcodes of RFC 6455; values from OpClose (8) up are control frames, which
        /// WriteFrame and Receive test with one comparison.
        /// </summary>
        const byte OpContinuation = 0x0, OpText = 0x1, OpBinary = 0x2, OpClose = 0x8, OpPing = 0x9, OpPong = 0xA;

        readonly HttpMessageWriter _writer;
        readonly HttpMessageReader _reader;
        readonly HttpConnectionContext _connection;
        readonly CompressionScheme _compressionScheme;
        /// <summary>
        /// Holds outbound messages until SendQueued writes them; its limit is MaxOutboundQueueSize.
        /// </summary>
        readonly WebSocketMessageQueue _queue = new WebSocketMessageQueue();
        /// <summary>
        /// Serialises frame writes and guards _state; Monitor locks are re-entrant, so CanSend can
        /// be read while it is held.
        /// </summary>
        readonly object _sendLock = new object();
        /// <summary>
        /// Set by Shutdown; Close waits on it and ClosedWaitHandle exposes it.
        /// </summary>
        readonly ManualResetEvent _closed = new ManualResetEvent(false);
        readonly RandomNumberGenerator _random = RandomNumberGenerator.Create();
        /// <summary>
        /// 1 while a SendQueued worker drains the queue, 0 otherwise; changed only through
        /// Interlocked.
        /// </summary>
        int _sending;
        /// <summary>
        /// Number of Receive calls in progress; Close reads the peer's close frame itself only when
        /// it is 0.
        /// </summary>
        int _receiving;
        /// <summary>
        /// Flags are only ever OR-ed in, never cleared.
        /// </summary>
        WebSocketState _state = WebSocketState.Connected;
        /// <summary>
        /// Receive bound as a delegate so BeginReceiveMessage and the EndReceiveMessage overloads
        /// can use BeginInvoke and EndInvoke.
        /// </summary>
        Func<TimeSpan, WebSocketInboundMessage> _receive;

        public WebSocketImpl(HttpMessageWriter writer, HttpMessageReader reader, CompressionScheme compressionScheme, string extensions)
        {
            _writer = writer;
            _reader = reader;
            // The HTTP connection is taken from the reader; Shutdown aborts it.
            _connection = reader.Context;
            _compressionScheme = compressionScheme;
            Extensions = extensions;
            // Outbound messages are cut into slices of at most 65536 bytes before any compression.
            MaxOutboundFrameSize = 0x10000;
            _receive = Receive;
        }

        /// <summary>
        /// When true, every written frame gets a fresh random mask, which RFC 6455 requires of
        /// clients.
        /// </summary>
        public bool PayloadMasking { get; set; }
        public string Origin { get; set; }
        public string Protocol { get; set; }
        public string Extensions { get; private set; }
        public TraceSource TraceSource { get; set; }
        public object Context { get; set; }
        /// <summary>
        /// Zero or less sends each message as a single frame.
        /// </summary>
        public int MaxOutboundFrameSize { get; set; }
        /// <summary>
        /// Taken from the peer's close frame, or 1005 when it had no code and 1006 when the stream
        /// ended without one.
        /// </summary>
        public short CloseStatusCode { get; private set; }
        public string CloseReason { get; private set; }

        public long MaxOutboundQueueSize
        {
            get { return _queue.MaxQueueSize; }
            set { _queue.MaxQueueSize = value; }
        }

        public long OutboundQueueSize
        {
            get { return _queue.Size; }
        }

        /// <summary>
        /// Raised for ping, pong and close frames as they are read.
        /// </summary>
        public event OnControlFrame OnControlFrame;

        /// <summary>
        /// True until the input is closed or an error occurs; read under _sendLock to see flags set
        /// by other threads.
        /// </summary>
        public bool CanReceive
        {
            get { lock (_sendLock) return (_state & (WebSocketState.InputClosed | WebSocketState.Error)) == 0; }
        }

        /// <summary>
        /// True until the output is closed or an error occurs.
        /// </summary>
        public bool CanSend
        {
            get { lock (_sendLock) return (_state & (WebSocketState.OutputClosed | WebSocketState.Error)) == 0; }
        }

        public WaitHandle ClosedWaitHandle
        {
            get { return _closed; }
        }

        #region Extensions

        /// <summary>
        /// The scheme a handshake's Sec-WebSocket-Extensions value agrees on.
        /// </summary>
        public static CompressionScheme DeterminCompression(string extensions)
        {
            // A case-insensitive substring test: any value naming deflate-frame, with or without
            // parameters, selects DeflateFrame.
            if (!String.IsNullOrEmpty(extensions) && extensions.ToLowerInvariant().Contains("deflate-frame"))
                return CompressionScheme.DeflateFrame;
            return CompressionScheme.None;
        }

        /// <summary>
        /// The Sec-WebSocket-Extensions value a client offers for the scheme; only deflate-frame is
        /// negotiated over the handshake.
        /// </summary>
        public static string GetCompressionExtensionName(CompressionScheme scheme, string extensions)
        {
            // Auto is accepted and offered like DeflateFrame; every other scheme throws
            // NotSupportedException.
            if (scheme != CompressionScheme.DeflateFrame && scheme != CompressionScheme.Auto)
                throw new NotSupportedException(String.Format("Compression scheme '{0}' is not negotiated by the WebSocket handshake.", scheme));
            // An offer that already names deflate-frame is kept with its parameters; otherwise the
            // bare token is offered.
            if (!String.IsNullOrEmpty(extensions) && extensions.ToLowerInvariant().Contains("deflate-frame"))
                return extensions;
            return "deflate-frame";
        }

        static byte[] Deflate(byte[] buffer, int offset, int count)
        {
            MemoryStream output = new MemoryStream();
            // leaveOpen keeps output usable after the DeflateStream is disposed, which writes its
            // last block.
            using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress, true))
                deflate.Write(buffer, offset, count);
            return output.ToArray();
        }

        static byte[] Inflate(byte[] payload)
        {
            // A deflate-frame sender may strip the 00 00 FF FF tail of a sync flush; it is put back
            // so the block ends.
            MemoryStream input = new MemoryStream();
            input.Write(payload, 0, payload.Length);
            input.Write(new byte[] { 0x00, 0x00, 0xFF, 0xFF, 0x03, 0x00 }, 0, 6);
            input.Position = 0;
            MemoryStream output = new MemoryStream();
            // A new DeflateStream per payload, so each frame is inflated on its own with no
            // context from earlier frames.
            using (DeflateStream inflate = new DeflateStream(input, CompressionMode.Decompress))
                inflate.CopyTo(output);
            return output.ToArray();
        }

        #endregion

        #region Framing

        void WriteFrame(byte opCode, bool fin, byte[] buffer, int offset, int count)
        {
            bool compressed = false;
            // Only data frames, opcodes below OpClose, with a payload are compressed; control
            // frames and empty frames go out plain.
            if (_compressionScheme == CompressionScheme.DeflateFrame && opCode < OpClose && count > 0)
            {
                buffer = Deflate(buffer, offset, count);
                offset = 0;
                count = buffer.Length;
                compressed = true;
            }

            // 14 bytes fit the largest header: 2 fixed, 8 for a 64-bit length and 4 for the mask
            // key.
            byte[] header = new byte[14];
            int length = 2;
            // 0x80 is FIN and 0x40, RSV1, marks a compressed payload; ReadFrame tests the same
            // bits.
            header[0] = (byte)((fin ? 0x80 : 0) | (compressed ? 0x40 : 0) | opCode);
            // Under 126 the length fits in the second byte; up to 65535 it is marker 126 plus two
            // big-endian bytes; above, 127 plus eight. A 300-byte payload gives 126, 0x01, 0x2C
            // and a 4-byte header.
            if (count < 126)
                header[1] = (byte)count;
            else if (count <= UInt16.MaxValue)
            {
                header[1] = 126;
                header[2] = (byte)(count >> 8);
                header[3] = (byte)count;
                length = 4;
            }
            else
            {
                header[1] = 127;
                for (int i = 0; i < 8; i++)
                    header[2 + i] = (byte)(((long)count) >> (56 - 8 * i));
                length = 10;
            }

            // The mask bit goes in the second byte and the key after the length; the payload is
            // XORed into a new array, leaving the caller's buffer unchanged. Key byte i & 3
            // repeats every four bytes, so payload byte 5 uses key byte 1.
            if (PayloadMasking)
            {
                header[1] |= 0x80;
                byte[] mask = new byte[4];
                _random.GetBytes(mask);
                Buffer.BlockCopy(mask, 0, header, length, 4);
                length += 4;
                byte[] masked = new byte[count];
                for (int i = 0; i < count; i++)
                    masked[i] = (byte)(buffer[offset + i] ^ mask[i & 3]);
                buffer = masked;
                offset = 0;
            }

            // Each frame is flushed on its own.
            _writer.WriteRaw(header, 0, length);
            _writer.WriteRaw(buffer, offset, count);
            _writer.Flush();
        }

        /// <summary>
        /// Sends one message, split into frames of at most MaxOutboundFrameSize bytes.
        /// </summary>
        void WriteMessageFrames(byte opCode, byte[] buffer, int offset, int count)
        {
            // Holding the lock across all frames keeps one message together, since a pong or close
            // frame from Receive also needs this lock.
            lock (_sendLock)
            {
                if (!CanSend) throw new WebSocketConnectionClosedException();
                // With the default 65536, a 150000-byte message goes out as 65536, 65536 and 18928
                // bytes, FIN on the last only; an empty message still sends one empty FIN frame,
                // since the loop runs at least once.
                int frameSize = MaxOutboundFrameSize > 0 ? MaxOutboundFrameSize : count;
                do
                {
                    int size = Math.Min(frameSize, count);
                    WriteFrame(opCode, size == count, buffer, offset, size);
                    // Fragments after the first carry OpContinuation.
                    opCode = OpContinuation;
                    offset += size;
                    count -= size;
                }
                while (count > 0);
            }
        }

        void WriteControlFrame(byte opCode, byte[] payload)
        {
            lock (_sendLock)
            {
                if (!CanSend) throw new WebSocketConnectionClosedException();
                // A null payload is sent as an empty control frame.
                WriteFrame(opCode, true, payload ?? new byte[0], 0, payload == null ? 0 : payload.Length);
            }
        }

        /// <summary>
        /// Returns false only when the stream ends before the first header byte; otherwise the
        /// payload is read, unmasked and, if RSV1 is set, inflated.
        /// </summary>
        bool ReadFrame(out byte opCode, out bool fin, out byte[] payload)
        {
            byte[] header = new byte[2];
            opCode = 0;
            fin = false;
            payload = null;
            // Read may return 0 at the end of the stream; every later byte of the frame is read
            // with ReadRaw.
            if (_reader.Read(header, 0, 1) == 0) return false;
            _reader.ReadRaw(header, 1, 1);
            fin = (header[0] & 0x80) != 0;
            bool compressed = (header[0] & 0x40) != 0;
            opCode = (byte)(header[0] & 0x0F);
            bool masked = (header[1] & 0x80) != 0;
            // Same length encoding as WriteFrame: 126 and 127 announce a 2- or 8-byte big-endian
            // length.
            long length = header[1] & 0x7F;
            if (length == 126)
            {
                byte[] ext = new byte[2];
                _reader.ReadRaw(ext, 0, 2);
                length = (ext[0] << 8) | ext[1];
            }
            else if (length == 127)
            {
                byte[] ext = new byte[8];
                _reader.ReadRaw(ext, 0, 8);
                length = 0;
                for (int i = 0; i < 8; i++) length = (length << 8) | ext[i];
            }
            // 1009 is the RFC 6455 close code for a message too big, and 1002 below is the one for
            // a protocol error.
            if (length > Int32.MaxValue) throw new WebSocketException("WebSocket frame is too large.") { StatusCode = 1009 };
            if (compressed && _compressionScheme != CompressionScheme.DeflateFrame)
                throw new WebSocketException("Compressed frame received, but no compression was negotiated.") { StatusCode = 1002 };

            byte[] mask = null;
            if (masked)
            {
                mask = new byte[4];
                _reader.ReadRaw(mask, 0, 4);
            }
            // The whole payload is read into one array of the announced length before unmasking.
            payload = new byte[length];
            _reader.ReadRaw(payload, 0, payload.Length);
            if (masked)
                for (int i = 0; i < payload.Length; i++) payload[i] ^= mask[i & 3];
            if (compressed) payload = Inflate(payload);
            return true;
        }

        #endregion

        #region Receive

        /// <summary>
        /// Reads the next whole data message. Ping frames are answered, control frames are handed
        /// to OnControlFrame. Returns null once the close handshake has ended the input.
        /// </summary>
        public WebSocketInboundMessage Receive(TimeSpan timeout)
        {
            // Returns null without reading once the input is closed or failed.
            if (!CanReceive) return null;
            // Lets Close see that a receive is active and will consume the peer's close frame.
            Interlocked.Increment(ref _receiving);
            try
            {
                _connection.BeginReadTimeout(timeout);
                // Null between messages; messageOpCode comes from the first frame, since
                // continuation frames carry 0.
                MemoryStream message = null;
                byte messageOpCode = 0;
                while (true)
                {
                    byte opCode;
                    bool fin;
                    byte[] payload;
                    if (!ReadFrame(out opCode, out fin, out payload))
                    {
                        // The peer ended the connection without a close frame.
                        SetState(WebSocketState.InputClosed | WebSocketState.OutputClosed);
                        // 1006 is the RFC 6455 code for a connection closed without a close frame.
                        CloseStatusCode = 1006;
                        Shutdown();
                        return null;
                    }

                    // Control frames may arrive between fragments of a data message; they are
                    // handled here and the loop goes on with the same partial message.
                    if (opCode >= OpClose)
                    {
                        if (opCode == OpClose)
                        {
                            // The first two payload bytes are the big-endian status code and the
                            // rest a UTF-8 reason; an empty close frame gives 1005, no status
                            // received.
                            if (payload.Length >= 2)
                            {
                                CloseStatusCode = (short)((payload[0] << 8) | payload[1]);
                                CloseReason = Encoding.UTF8.GetString(payload, 2, payload.Length - 2);
                            }
                            else CloseStatusCode = 1005;
                        }
                        else if (opCode == OpPing)
                        {
                            // The pong echoes the ping's payload; it is skipped if the output is
                            // already closed.
                            try { WriteControlFrame(OpPong, payload); }
                            catch (WebSocketConnectionClosedException) { }
                        }
                        // The handler runs on the receiving thread with the raw payload, before a
                        // close frame ends the input.
                        if (OnControlFrame != null)
                            OnControlFrame(new ControlFrameEventArgs(opCode, new ArraySegment<byte>(payload)));

                        if (opCode == OpClose)
                        {
                            SetState(WebSocketState.InputClosed);
                            // Echo the close frame unless this side started the close.
                            lock (_sendLock)
                            {
                                // CanSend is false when Close has already sent this side's close
                                // frame; otherwise the echo carries only the status code, at most
                                // two bytes.
                                if (CanSend)
                                {
                                    WriteFrame(OpClose, true, payload, 0, Math.Min(payload.Length, 2));
                                    _state |= WebSocketState.OutputClosed;
                                }
                            }
                            Shutdown();
                            return null;
                        }
                        continue;
                    }

                    // A data frame with a non-zero opcode starts a message; a second start before
                    // FIN or a continuation with no message is a protocol error, 1002.
                    if (opCode != OpContinuation)
                    {
                        if (message != null) throw new WebSocketException("A new message started before the previous one ended.") { StatusCode = 1002 };
                        message = new MemoryStream();
                        messageOpCode = opCode;
                    }
                    else if (message == null)
                        throw new WebSocketException("Continuation frame without a message.") { StatusCode = 1002 };

                    message.Write(payload, 0, payload.Length);
                    if (fin)
                    {
                        // Opcode 1 is Text, 2 is Binary and any other data opcode is Custom.
                        WebSocketMessageType type = messageOpCode == OpText ? WebSocketMessageType.Text
                            : messageOpCode == OpBinary ? WebSocketMessageType.Binary : WebSocketMessageType.Custom;
                        return new WebSocketInboundMessage(type, message.ToArray());
                    }
                }
            }
            catch (Exception e)
            {
                // Protocol errors fail the connection and pass through unchanged.
                if (e is WebSocketException) { Fail(); throw; }
                // Other errors once the input is closed or failed, for example after Abort tore
                // down the connection under a blocked read, end the receive with null.
                if (!CanReceive) return null;
                Fail();
                // A socket timeout inside an IOException becomes TimeoutException and anything
                // else is wrapped in WebSocketException; the connection has been failed either
                // way.
                if (e is IOException && e.InnerException is System.Net.Sockets.SocketException &&
                    ((System.Net.Sockets.SocketException)e.InnerException).SocketErrorCode == System.Net.Sockets.SocketError.TimedOut)
                    throw new TimeoutException("WebSocket receive timed out.", e);
                throw new WebSocketException(e.Message, e);
            }
            finally
            {
                Interlocked.Decrement(ref _receiving);
            }
        }

        /// <summary>
        /// The next message's payload, in a buffer of the buffer manager; the default segment once
        /// the input has ended.
        /// </summary>
        public ArraySegment<byte> ReceiveMessage(BufferManager bufferManager, int maxMessageSize, TimeSpan timeout)
        {
            WebSocketInboundMessage message = Receive(timeout);
            // A default segment, with a null Array, marks the end of input.
            return message == null ? default(ArraySegment<byte>) : message.ReadAsBytes(bufferManager, maxMessageSize);
        }

        public bool EndReceiveMessage(IAsyncResult result, BufferManager bufferManager, int maxMessageSize, out ArraySegment<byte> message)
        {
            WebSocketInboundMessage inbound = _receive.EndInvoke(result);
            message = inbound == null ? default(ArraySegment<byte>) : inbound.ReadAsBytes(bufferManager, maxMessageSize);
            // Returns false, with a default segment, once the input has ended.
            return inbound != null;
        }

        /// <summary>
        /// The next message as a stream; null once the input has ended.
        /// </summary>
        public Stream ReceiveMessage(TimeSpan timeout)
        {
            return ToStream(Receive(timeout), null, null);
        }

        /// <summary>
        /// The received message as a stream; callback runs with state when the stream is closed.
        /// </summary>
        public Stream EndReceiveMessage(IAsyncResult result, MessageEndCallback callback, object state)
        {
            return ToStream(_receive.EndInvoke(result), callback, state);
        }

        static Stream ToStream(WebSocketInboundMessage message, MessageEndCallback callback, object state)
        {
            if (message == null) return null;
            // Only payload.Array is copied into the stream and rewound, so reading starts at its
            // first byte.
            ArraySegment<byte> payload = message.ReadAsBytes(null, 0);
            return new MessageStream(payload.Array, callback, state, null);
        }

        public IAsyncResult BeginReceiveMessage(AsyncCallback callback, object state, TimeSpan timeout)
        {
            // Runs Receive through the delegate's BeginInvoke; end it with one of the
            // EndReceiveMessage overloads.
            return _receive.BeginInvoke(timeout, callback, state);
        }

        public bool EndReceiveMessage(IAsyncResult result, out WebSocketInboundMessage message)
        {
            message = _receive.EndInvoke(result);
            return message != null;
        }

        #endregion

        #region Send

        /// <summary>
        /// Queues a message; the queue is written out by one sender at a time on the thread pool.
        /// </summary>
        public IAsyncResult BeginSendMessage(WebSocketOutboundMessage message, TimeSpan timeout, AsyncCallback callback, object state)
        {
            if (!CanSend) throw new WebSocketConnectionClosedException();
            // A message with a count but no buffer is rejected before it is queued; the array
            // overload does not make this check.
            if (message.Count > 0 && message.Buffer == null) throw new ArgumentOutOfRangeException("message");
            // Enqueue comes before StartSending so a newly started worker finds the message.
            IAsyncResult result = _queue.Enqueue(message, timeout, callback, state);
            StartSending();
            return result;
        }

        public IAsyncResult BeginSendMessage(WebSocketOutboundMessage[] messages, TimeSpan timeout, AsyncCallback callback, object state)
        {
            if (!CanSend) throw new WebSocketConnectionClosedException();
            IAsyncResult result = _queue.Enqueue(messages, timeout, callback, state);
            StartSending();
            return result;
        }

        /// <summary>
        /// The result must be one returned by BeginSendMessage; the cast throws
        /// InvalidCastException otherwise.
        /// </summary>
        public void EndSendMessage(IAsyncResult result)
        {
            ((WebSocketOutboundMessageResult)result).End();
        }

        public void SendMessage(byte[] buffer, int offset, int count, TimeSpan timeout)
        {
            // Queued like any other message, then waited on through EndSendMessage.
            EndSendMessage(BeginSendMessage(new WebSocketOutboundMessage(buffer, offset, count), timeout, null, null));
        }

        public void SendMessage(WebSocketOutboundMessage message, TimeSpan timeout)
        {
            EndSendMessage(BeginSendMessage(message, timeout, null, null));
        }

        public void WriteMessage(byte[] buffer, int offset, int count, TimeSpan timeout)
        {
            SendMessage(buffer, offset, count, timeout);
        }

        /// <summary>
        /// A stream whose content is sent as one binary message when it is closed; callback then
        /// runs with state.
        /// </summary>
        public Stream WriteMessage(MessageEndCallback callback, object state, TimeSpan timeout)
        {
            // Checked when the stream is created; the send on close runs its own checks and can
            // still fail.
            if (!CanSend) throw new WebSocketConnectionClosedException();
            return new MessageStream(null, callback, state, delegate(MessageStream stream)
            {
                // GetBuffer returns the whole underlying array, so Length bounds the message; the
                // send runs inside the stream's Dispose, so its errors surface from Close or
                // Dispose.
                SendMessage(stream.GetBuffer(), 0, (int)stream.Length, timeout);
            });
        }

        public void SendPing(byte[] payload)
        {
            // Written at once under the send lock, not through the message queue.
            WriteControlFrame(OpPing, payload);
        }

        public bool WaitForQueue(long queueSize, TimeSpan timeout)
        {
            // A request larger than the whole limit could never fit, so it throws. With limit 1000
            // and 800 queued, a request of 200 returns true at once, while 300 gives 1100 and
            // waits on the queue.
            if (queueSize > MaxOutboundQueueSize) throw new OverflowException();
            if (_queue.Size + queueSize <= MaxOutboundQueueSize) return true;
            return _queue.WaitForQueue(timeout);
        }

        void StartSending()
        {
            // Only the caller that moves _sending from 0 to 1 starts a worker, so at most one
            // SendQueued runs at a time.
            if (Interlocked.CompareExchange(ref _sending, 1, 0) == 0)
                ThreadPool.QueueUserWorkItem(delegate { SendQueued(); });
        }

        void SendQueued()
        {
            while (true)
            {
                WebSocketOutboundMessageResult result;
                while ((result = _queue.Dequeue()) != null)
                {
                    try
                    {
                        // A result whose timeout ran out while queued sends nothing and completes
                        // with TimeoutException.
                        if (result._timeoutHelper.Expired())
                        {
                            // NextMessage is taken so a timed-out batch leaves the queue.
                            while (result.HasMoreMessages) result.NextMessage();
                            result.Complete(new TimeoutException("The WebSocket message was not sent in time."), false);
                            continue;
                        }
                        // One message is written per pass, then its result is completed with no
                        // error.
                        WebSocketOutboundMessage message = result.NextMessage();
                        // The outbound OpCode holds the WebSocketMessageType: Text, Binary and Custom go out as
                        // opcodes 1, 2 and 3.
                        WriteMessageFrames((byte)(message.OpCode + 1), message.Buffer, message.Offset, message.Count);
                        result.Complete(null, false);
                    }
                    catch (Exception e)
                    {
                        while (result.HasMoreMessages) result.NextMessage();
                        result.Complete(e is WebSocketException ? e : new WebSocketException(e.Message, e), false);
                        if (!(e is WebSocketConnectionClosedException)) Fail();
                    }
                }
                Interlocked.Exchange(ref _sending, 0);
                // A message queued after the last Dequeue and before the flag was cleared is
                // picked up here.
                if (_queue.Size == 0 || Interlocked.CompareExchange(ref _sending, 1, 0) != 0) return;
            }
        }

        #endregion

        #region Close

        /// <summary>
        /// Close handshake: waits for the queue to drain, sends the close frame and waits for the
        /// peer's one.
        /// </summary>
        public void Close(TimeSpan timeout)
        {
            // One deadline covers draining the queue, the close exchange and the final wait.
            TimeoutHelper helper = new TimeoutHelper(timeout);
            // Lets queued messages go out before the close frame.
            _queue.WaitForQueue(TimeSpan.FromMilliseconds(helper.MillisecondsRemaining));
            lock (_sendLock)
            {
                if (CanSend)
                {
                    // Bytes 0x03 0xE8 are status code 1000, normal closure, big-endian; write
                    // errors are ignored and the output is marked closed in any case.
                    try { WriteFrame(OpClose, true, new byte[] { 0x03, 0xE8 }, 0, 2); }
                    catch (IOException) { }
                    catch (ObjectDisposedException) { }
                    _state |= WebSocketState.OutputClosed;
                }
            }
            // With no receive pending, the peer's close frame is read here; data still arriving
            // before it is dropped.
            try
            {
                // Receive returns null when the peer's close frame or the end of the stream
                // arrives, and data messages read here are discarded.
                if (Interlocked.CompareExchange(ref _receiving, 0, 0) == 0)
                    while (Receive(helper.TimeRemaining) != null) { }
            }
            catch (Exception e)
            {
                TraceSource.TraceVerbose("Close handshake ended: {0}", e.Message);
            }
            // Shutdown sets _closed, from Receive or Fail; if that does not happen in time the
            // connection is aborted.
            if (!WaitHandleHelper.WaitOne(_closed, helper.MillisecondsRemaining))
                Abort();
        }

        public void Abort()
        {
            // Fails the connection at once: the queue is aborted and the HTTP connection torn
            // down.
            Fail();
        }

        void SetState(WebSocketState state)
        {
            // Flags are added under the same lock CanSend and CanReceive read.
            lock (_sendLock) _state |= state;
        }

        void Fail()
        {
            SetState(WebSocketState.Error);
            _queue.Abort();
            Shutdown();
        }

        void Shutdown()
        {
            // Clears keep-alive, aborts the HTTP connection and then signals _closed, which
            // releases a waiting Close.
            _connection._keepAlive = false;
            _connection.Abort();
            _closed.Set();
        }

        #endregion
    }

    /// <summary>
    /// A message read from or written to memory; on close the send (for an outbound message) and
    /// the end callback run once.
    /// </summary>
    sealed class MessageStream : MemoryStream
    {
        readonly MessageEndCallback _callback;
        readonly object _state;
        readonly Action<MessageStream> _onClose;
        bool _closed;

        public MessageStream(byte[] payload, MessageEndCallback callback, object state, Action<MessageStream> onClose)
            : base()
        {
            // An inbound payload is copied in and the position reset for reading; outbound streams
            // pass null and are filled by the caller.
            if (payload != null)
            {
                Write(payload, 0, payload.Length);
                Position = 0;
            }
            _callback = callback;
            _state = state;
            _onClose = onClose;
        }

        protected override void Dispose(bool disposing)
        {
            // _closed makes the close actions run once even if Dispose is called again; the end
            // callback runs in finally, so it fires even when the send in _onClose throws.
            if (disposing && !_closed)
            {
                _closed = true;
                try
                {
                    if (_onClose != null) _onClose(this);
                }
                finally
                {
                    if (_callback != null) _callback(_state);
                }
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A WebSocket failure of authentication or transport security.
    /// </summary>
    public sealed class WebSocketSecurityException : WebSocketException
    {
        public WebSocketSecurityException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Thrown when a message is sent after the output side has been closed.
    /// </summary>
    public sealed class WebSocketConnectionClosedException : WebSocketException
    {
        /// <summary>
        /// Thrown by the send paths once CanSend is false.
        /// </summary>
        public WebSocketConnectionClosedException() : base("WebSocket connection has been closed for output.")
        {
        }
    }
}
