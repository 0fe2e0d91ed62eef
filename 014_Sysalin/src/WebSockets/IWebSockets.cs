/*
 * Callbacks a service implements for WebSocket connections; WebSocketChannel calls OnOpen before
 * reading starts, OnMessage once per received message, OnPing and OnPong as control frames arrive,
 * and OnError when reading fails.
 */
using System;

namespace Sysalin.WebSockets
{
	public interface IWebSockets
	{
		void OnHandshake(WebSocketHandshake handshake);

		void OnMessage(WebSocketChannel channel, WebSocketInboundMessage message);

		void OnPing(WebSocketChannel channel, ArraySegment<byte> payload);

		void OnPong(WebSocketChannel channel, ArraySegment<byte> payload);

		void OnOpen(WebSocketChannel channel);

		void OnError(WebSocketChannel channel, Exception e);

		/// <summary>
		/// Called by the dispatch thread after its read loop ends, whether it ended normally or
		/// after OnError.
		/// </summary>
		void OnClose(WebSocketChannel channel, Int16 statusCode, String reason);
	}
}
