using Sysalin.Utils;

namespace Sysalin.WebSockets
{
	internal delegate void OnHandshakeDelegate(WebSocketHandshake handshake);
}
