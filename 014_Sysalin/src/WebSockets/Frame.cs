/*
 * Callback type for control frames; WebSocketChannel subscribes one to send pings and pongs on to
 * its service.
 */
using Sysalin.WCFX;

namespace Sysalin.WebSockets
{
	internal delegate void OnControlFrame(ControlFrameEventArgs args);
}
