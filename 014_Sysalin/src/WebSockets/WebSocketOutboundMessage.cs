/*
 * Describes one outgoing WebSocket payload as an opcode byte plus a slice of a byte array. Text is
 * UTF-8 encoded into a new array, while byte arrays and segments are referenced with their offset
 * and count. Every constructor funnels into Init, and the implicit conversions let a string,
 * byte[] or ArraySegment<byte> be passed wherever a message is expected.
 */
using System;
using System.ServiceModel.Channels;

namespace Sysalin.WebSockets
{
    public struct WebSocketOutboundMessage
    {
        internal byte OpCode;

        public byte[] Buffer { get; private set; }

        public int Offset { get; private set; }

        public int Count { get; private set; }

        /// <summary>
        /// Chaining to this() zero-initialises every field, which C# requires before a struct
        /// constructor may call an instance method such as Init.
        /// </summary>
        public WebSocketOutboundMessage(string text)
            : this()
        {
            // Count is the UTF-8 byte length, not the character count: "é" yields 2 bytes.
            var data = System.Text.Encoding.UTF8.GetBytes(text);
            this.Init((byte)WebSocketMessageType.Text, data, 0, data.Length);
        }

        public WebSocketOutboundMessage(byte[] buffer) : this(buffer, 0, buffer.Length) { }

        public WebSocketOutboundMessage(byte[] buffer, int offset, int count)
            : this()
        {
            this.Init((byte)WebSocketMessageType.Binary, buffer, offset, count);
        }

        /// <summary>
        /// Lets internal callers store any opcode byte instead of the text or binary type.
        /// </summary>
        internal WebSocketOutboundMessage(byte opCode, byte[] buffer, int offset, int count)
            : this()
        {
            this.Init(opCode, buffer, offset, count);
        }

        private void Init(byte opCode, byte[] buffer, int offset, int count)
        {
            this.OpCode = opCode;
            this.Buffer = buffer;
            this.Offset = offset;
            this.Count = count;
        }

        public static implicit operator WebSocketOutboundMessage(string text)
        {
            return new WebSocketOutboundMessage(text);
        }

        public static implicit operator WebSocketOutboundMessage(byte[] binary)
        {
            return new WebSocketOutboundMessage(binary);
        }

        /// <summary>
        /// Only the segment's array reference is stored, so the message shares the caller's array
        /// without copying.
        /// </summary>
        public static implicit operator WebSocketOutboundMessage(ArraySegment<byte> segment)
        {
            return new WebSocketOutboundMessage(segment.Array, segment.Offset, segment.Count);
        }
    }
}
