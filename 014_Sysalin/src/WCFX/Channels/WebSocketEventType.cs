/*
 * Kinds of WebSocket channel event; OnOpen is zero and so the default.
 */
namespace Sysalin.WCFX.Channels
{
	public enum WebSocketEventType
	{
		OnOpen,
		OnClose,
		OnError,
		OnMessage,
		OnPing,
		OnPong
	}
}
