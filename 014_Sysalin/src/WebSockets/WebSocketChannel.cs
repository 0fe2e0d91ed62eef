using System;
using Sysalin.WebSockets;

namespace Sysalin.WebSockets
{
	/// <summary>
	/// Receives the state object supplied when the message was started.
	/// </summary>
	internal delegate void MessageEndCallback(Object state);
}
