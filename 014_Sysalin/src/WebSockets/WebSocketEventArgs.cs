using System;

namespace Sysalin.WebSockets
{
	public class WebSocketEventArgs : EventArgs
	{
		public string TextData { get; set; }

		public byte[] BinaryData { get; set; }

		public WebSocketInboundMessage Message { get; set; }

		public Exception Exception { get; set; }
	}

	/// <summary>
	/// A ping, pong or close frame as it was read.
	/// </summary>
	internal class ControlFrameEventArgs : EventArgs
	{
		public ControlFrameEventArgs(byte opCode, ArraySegment<byte> payload)
		{
			OpCode = opCode;
			Payload = payload;
		}

		public byte OpCode { get; private set; }

		public ArraySegment<byte> Payload { get; private set; }
	}
}
