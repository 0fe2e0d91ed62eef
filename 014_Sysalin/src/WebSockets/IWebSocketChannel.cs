using System;
using System.IO;

namespace Sysalin.WebSockets
{
	/// <summary>
	/// Channel for one WebSocket connection. Blocking sends take a timeout and throw
	/// TimeoutException when it expires. Async sends only enqueue the message, and an async send
	/// throws OverflowException when the outbound queue is full. WebSocketConnectionClosedException
	/// means the output side is closed. WebSocketException means the channel has failed.
	/// </summary>
	public interface IWebSocketChannel
	{
		/// <summary>
		/// Abort ends the connection without the close handshake that Close performs.
		/// </summary>
		void Abort();

		/// <summary>
		/// The overload without a timeout uses the channel's default timeout.
		/// </summary>
		void Close();

		/// <summary>
		/// The close handshake must finish within the timeout.
		/// </summary>
		void Close(TimeSpan timeout);

		/// <summary>
		/// Free slot for caller data. The channel does not interpret it.
		/// </summary>
		Object Context { get; set; }

		/// <summary>
		/// The ID is settable, so callers may replace it with their own key.
		/// </summary>
		String ID { get; set; }

		String Origin { get; }

		String Protocol { get; }

		/// <summary>
		/// Controls whether outgoing frame payloads are masked. Changing it mid-connection affects
		/// only frames sent afterwards.
		/// </summary>
		Boolean PayloadMasking { get; set; }
		
		/// <summary>
		/// The service instance that receives this channel's events. It is settable, so a channel
		/// can be handed to a different handler after the handshake.
		/// </summary>
		IWebSockets ServiceInstance { get; set; }
		/// <summary>
		/// Non bloking version that sends the batch of messages.
		/// Note than internal queue size limits number of pending
		/// messages and will block is limit is reached.
		/// </summary>
		/// <param name="messages">array of messages</param>
		/// <param name="timeout">timeout</param>
		/// <exception cref="TimeoutException">on timeout</exception>
		/// <exception cref="ArgumentOutOfRangeException">message size</exception>
		/// <exception cref="WebSocketConnectionClosedException">if connection has been closed for output</exception>
		/// <exception cref="WebSocketException">if channel has failed</exception>
		void SendBatchAsync(WebSocketOutboundMessage[] messages, TimeSpan timeout);

		/// <summary>
		/// Sends a message of type- text, binary or custom.
		/// This method can opens a new message stream or send all in one shot.
		/// The messages are send only when current send buffer is filled or whey message
		/// is closed.
		/// Method call is nonblocking, and two messages sent on same virtual 
		/// channel can overlap.
		/// </summary>
		/// <param name="message">outbound message</param>
		/// <param name="timeout">timeout</param>
		/// <exception cref="TimeoutException">on timeout</exception>
		/// <exception cref="ArgumentOutOfRangeException">message size</exception>
		/// <exception cref="WebSocketConnectionClosedException">if connection has been closed for output</exception> 
		/// <exception cref="WebSocketException">if channel has failed</exception> 
		void SendMessage(WebSocketOutboundMessage message, TimeSpan timeout);

		/// <summary>
		/// Overload that sends a binary message.
		/// </summary>
		/// <param name="message">message payload</param>
		void SendMessage(ArraySegment<byte> message);

		/// <summary>
		/// Overload that sends a binary message.
		/// </summary>
		/// <param name="buffer">output buffer</param>
		void SendMessage(Byte[] buffer);

		/// <summary>
		/// Overload that sends a binary message.
		/// </summary>
		/// <param name="buffer">output buffer</param>
		/// <param name="offset">offset into buffer</param>
		/// <param name="count">byte count</param>
		void SendMessage(Byte[] buffer, Int32 offset, Int32 count);

		/// <summary>
		/// Overload that sends a binary message.
		/// </summary>
		/// <param name="buffer">output buffer</param>
		/// <param name="offset">offset into buffer</param>
		/// <param name="count">byte count</param>
		/// <param name="timeout">timeout</param>
		void SendMessage(Byte[] buffer, Int32 offset, Int32 count, TimeSpan timeout);

		/// <summary>
		/// Overload that sends utf-8 text message. Note that text must be UTF-8.
		/// </summary>
		/// <param name="text">text string</param>
		/// <exception cref="ArgumentOutOfRangeException">message size</exception>
		/// <exception cref="WebSocketConnectionClosedException">if connection has been closed for output</exception>
		/// <exception cref="WebSocketException">if channel has failed</exception>
		void SendMessage(String text);

		/// <summary>
		/// Overload that sends utf-8 text message. Note that text must be UTF-8.
		/// </summary>
		/// <param name="text">text string</param>
		/// <param name="timeout">timeout</param>
		/// <exception cref="TimeoutException">on timeout</exception>
		/// <exception cref="ArgumentOutOfRangeException">message size</exception>
		/// <exception cref="WebSocketConnectionClosedException">if connection has been closed for output</exception>
		/// <exception cref="WebSocketException">if channel has failed</exception>
		void SendMessage(String text, TimeSpan timeout);

		/// <summary>
		/// Full version of SendMessage.
		/// Sending of messages is opened and closed by explicitly calling write stream 
		/// Close method.
		/// </summary>
		/// <returns>stream representation of outbound message</returns>
		/// <exception cref="WebSocketConnectionClosedException">if connection has been closed for output</exception>
		/// <exception cref="WebSocketException">if channel has failed</exception> 
		Stream SendMessage();

		/// <summary>
		/// Full version of SendMessage.
		/// Sending of messages is opened and closed by explicitly calling write stream 
		/// Close method.
		/// </summary>
		/// <param name="timeout">timeout</param>
		/// <returns>stream representation of outbound message</returns>
		/// <exception cref="TimeoutException">on timeout</exception>
		/// <exception cref="WebSocketConnectionClosedException">if connection has been closed for output</exception>
		/// <exception cref="WebSocketException">if channel has failed</exception>
		Stream SendMessage(TimeSpan timeout);

		/// <summary>
		/// Sends one message and does not wait for it to be sent.
		/// Subsequent calls do not have be serialized, and message transmission interleaved.
		/// Do not use buffer until OnMessageSent is called.
		/// </summary>
		/// <param name="message">OutboundMessage</param>
		/// <exception cref="OverflowException">queue is full</exception>
		/// <exception cref="ArgumentOutOfRangeException">message size</exception> 
		/// <exception cref="WebSocketConnectionClosedException">if connection has been closed for output</exception>
		/// <exception cref="WebSocketException">if channel has failed</exception>
		void SendMessageAsync(WebSocketOutboundMessage message, TimeSpan timeout);

		/// <summary>
		/// Simple version with default timeout.
		/// Subsequent calls do not have be serialized, and message transmission interleaved.
		/// Do not use buffer until OnMessageSent is called.
		/// </summary>
		/// <param name="buffer">output buffer</param>
		/// <param name="offset">offset into buffer</param>
		/// <param name="count">byte count</param>
		/// <exception cref="OverflowException">queue is full</exception>
		/// <exception cref="ArgumentOutOfRangeException">message size</exception> 
		/// <exception cref="WebSocketConnectionClosedException">if connection has been closed for output</exception>
		/// <exception cref="WebSocketException">if channel has failed</exception>
		void SendMessageAsync(Byte[] buffer, Int32 offset, Int32 count);

		/// <summary>
		/// Simple version with default timeout.
		/// Subsequent calls do not have be serialized, and message transmission interleaved.
		/// Do not use string until OnMessageSent is called.
		/// </summary>
		/// <param name="text">string to send</param>
		/// <exception cref="OverflowException">queue is full</exception>
		/// <exception cref="ArgumentOutOfRangeException">message size</exception> 
		/// <exception cref="WebSocketConnectionClosedException">if connection has been closed for output</exception>
		/// <exception cref="WebSocketException">if channel has failed</exception>
		void SendMessageAsync(String text);

		/// <summary>
		/// Simple version.
		/// Subsequent calls do not have be serialized, and message transmission interleaved.
		/// Do not use buffer until OnMessageSent is called.
		/// </summary>
		/// <param name="buffer">output buffer</param>
		/// <param name="offset">offset into buffer</param>
		/// <param name="count">byte count</param>
		/// <param name="timeout">timeout for enqueue call</param>
		/// <exception cref="TimeoutException">on timeout</exception>
		/// <exception cref="OverflowException">queue is full</exception>
		/// <exception cref="ArgumentOutOfRangeException">message size</exception> 
		/// <exception cref="WebSocketConnectionClosedException">if connection has been closed for output</exception>
		/// <exception cref="WebSocketException">if channel has failed</exception>
		void SendMessageAsync(Byte[] buffer, Int32 offset, Int32 count, TimeSpan timeout);

		/// <summary>
		/// Simple version.
		/// Subsequent calls do not have be serialized, and message interleaved
		/// </summary>
		/// <param name="text">string to send</param>
		/// <param name="timeout">time to wait for enqueue operation</param>
		/// <exception cref="TimeoutException">on timeout</exception>
		/// <exception cref="OverflowException">queue is full</exception>
		/// <exception cref="ArgumentOutOfRangeException">message size</exception>
		/// <exception cref="WebSocketConnectionClosedException">if connection has been closed for output</exception>
		/// <exception cref="WebSocketException">if channel has failed</exception>
		void SendMessageAsync(String text, TimeSpan timeout);

		/// <summary>
		/// Sends PING with no payload.
		/// </summary>
		/// <exception cref="OverflowException">queue is full</exception>
		/// <exception cref="WebSocketConnectionClosedException">if connection has been closed for output</exception>
		/// <exception cref="WebSocketException">if channel has failed</exception>
		void SendPing();

		/// <summary>
		/// Sends PING frame with optional payload.
		/// </summary>
		/// <param name="payload">ping frame payload. If null only opcode is sent.</param>
		/// <exception cref="OverflowException">queue is full</exception>
		/// <exception cref="WebSocketConnectionClosedException">if connection has been closed for output</exception> 
		/// <exception cref="WebSocketException">if channel has failed</exception>
		void SendPing(Byte[] payload);

		/// <summary>
		/// This method will increase send buffer, if there is space
		/// to accomodate messages.
		/// </summary>
		/// <param name="queueSize">expected new queue size</param>
		/// <param name="timeout">timeeout return code. If false is returned after call, specified new size will not be available</param>
		/// <returns>true if buffer is large enough</returns>
		/// <exception cref="OverflowException">queue is full</exception>
		bool WaitForOutboundQueue(long queueSize, TimeSpan timeout);
	}
}
