using System;

namespace Sysalin.WebSockets
{
	/// <summary>
	/// Websocket states of connection-
	/// * Connected: connection is not closed for either input or output
	/// * OutputClosed: connection closed for output by close handshake
	/// * InputClosed: connection closed for input by close handshake and input flushed
	/// * Error: states of connection after an error
	/// </summary>
	[Flags]
	internal enum WebSocketState
	{
		/// <summary>
		/// Connected is zero, so HasFlag(Connected) is always true. Test for it by equality
		/// instead. OutputClosed and InputClosed are separate bits and may both be set once each
		/// direction has closed.
		/// </summary>
		Connected = 0x00,
		OutputClosed = 0x02,
		InputClosed = 0x04,
		Error = 0x10,
	}
}
