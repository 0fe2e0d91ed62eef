/*
 * Gives WebSocket services a base implementation of IWebSockets in which every event handler only
 * writes a verbose or error trace, so a derived service overrides just the events it acts on.
 */
using System;
using System.Diagnostics;

namespace Sysalin.WebSockets
{
	/// <summary>
	/// Base for services: every event is traced and otherwise ignored, so a service overrides only
	/// the events it handles.
	/// </summary>
	public class WebSocketService : IWebSockets
	{
		/// <summary>
		/// Every default handler writes through this source, so it must be set before the first
		/// event reaches a handler that isn't overridden.
		/// </summary>
		public TraceSource TraceSource { get; set; }

		public virtual void OnHandshake(WebSocketHandshake handshake)
		{
			// Accept on the handshake is not touched here, so the outcome stays whatever the
			// handshake already holds.
			TraceSource.TraceVerbose("Handshake from '{0}' at '{1}'.", handshake.Origin, handshake.Uri);
		}

		public virtual void OnMessage(WebSocketChannel channel, WebSocketInboundMessage message)
		{
			TraceSource.TraceVerbose("Message of type {0} received.", message.MessageType);
		}

		public virtual void OnPing(WebSocketChannel channel, ArraySegment<byte> payload)
		{
			TraceSource.TraceVerbose("Ping received.");
		}

		public virtual void OnPong(WebSocketChannel channel, ArraySegment<byte> payload)
		{
			TraceSource.TraceVerbose("Pong received.");
		}

		public virtual void OnOpen(WebSocketChannel channel)
		{
			TraceSource.TraceVerbose("Channel opened.");
		}

		public virtual void OnError(WebSocketChannel channel, Exception e)
		{
			// The TraceExtensions helper receives the exception along with the message.
			TraceExtensions.TraceError(TraceSource, "Channel error", e);
		}

		public virtual void OnClose(WebSocketChannel channel, Int16 statusCode, String reason)
		{
			// The status code is the 16-bit close code received with the close.
			TraceSource.TraceVerbose("Channel closed with status {0} '{1}'.", statusCode, reason);
		}
	}
}
