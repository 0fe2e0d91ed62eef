using System;
using System.ServiceModel.Channels;
using System.Text;

namespace Sysalin.WebSockets
{
	/// <summary>
	/// One whole received data message (its frames joined and inflated).
	/// </summary>
	public class WebSocketInboundMessage
	{
		readonly byte[] _payload;

		internal WebSocketInboundMessage(WebSocketMessageType messageType, byte[] payload)
		{
			MessageType = messageType;
			_payload = payload;
		}

		public WebSocketMessageType MessageType { get; private set; }

		/// <summary>
		/// The payload, in a buffer of the buffer manager when one is given.
		/// </summary>
		public ArraySegment<byte> ReadAsBytes(BufferManager bufferManager, int maxMessageSize)
		{
			CheckSize(maxMessageSize);
			if (bufferManager == null) return new ArraySegment<byte>(_payload);
			byte[] buffer = bufferManager.TakeBuffer(_payload.Length);
			Buffer.BlockCopy(_payload, 0, buffer, 0, _payload.Length);
			return new ArraySegment<byte>(buffer, 0, _payload.Length);
		}

		public string ReadAsString(int maxMessageSize)
		{
			CheckSize(maxMessageSize);
			return Encoding.UTF8.GetString(_payload);
		}

		void CheckSize(int maxMessageSize)
		{
			if (maxMessageSize > 0 && _payload.Length > maxMessageSize)
				throw new WebSocketException(String.Format("The message size {0} exceeds the limit of {1} bytes.", _payload.Length, maxMessageSize)) { StatusCode = 1009 };
		}
	}
}
