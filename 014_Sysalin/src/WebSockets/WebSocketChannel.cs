/*
 * Binds a WebSocketImpl connection to a service object: Init stores the connection and subscribes
 * to its control frames, and StartDispatching must come after Init because it reads messages from
 * that connection. The dispatch thread receives until Receive returns null or throws, then reports
 * OnClose with the connection's close code and reason. The text, byte-range and stream senders end
 * in the blocking SendMessage(message, timeout), and the SendMessageAsync overloads end in the
 * connection's BeginSendMessage. Overloads without a timeout use one minute.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Sysalin.WebSockets;

namespace Sysalin.WebSockets
{
	internal delegate void MessageEndCallback(Object state);
	/// <summary>
	/// A connection as a service sees it: a dispatch thread reads messages and hands them with the
	/// control frames to ServiceInstance; sends go through the connection's queue.
	/// </summary>
	public class WebSocketChannel : IWebSocketChannel
	{
		/// <summary>
		/// Used by every overload that takes no timeout, including Close, SendBatchAsync(messages)
		/// and both stream senders.
		/// </summary>
		static readonly TimeSpan DefaultTimeout = TimeSpan.FromMinutes(1);
		/// <summary>
		/// Null until Init runs, so after the parameterless constructor Init must be called before
		/// any member that reaches the connection.
		/// </summary>
		WebSocketImpl _impl;

		internal WebSocketChannel()
		{
		}

		/// <summary>
		/// Binds at once; the parameterless constructor with a later Init call binds afterwards
		/// instead.
		/// </summary>
		internal WebSocketChannel(WebSocketImpl impl, IWebSockets serviceInstance)
		{
			Init(impl, serviceInstance);
		}

		/// <summary>
		/// Binds the channel to its connection; control frames go to the service from then on.
		/// </summary>
		internal void Init(WebSocketImpl impl, IWebSockets serviceInstance)
		{
			_impl = impl;
			ServiceInstance = serviceInstance;
			// A new GUID string on each Init; StartDispatching reads it for the thread name, so
			// changing ID later does not rename a running thread.
			ID = Guid.NewGuid().ToString();
			// Assigns the connection's Context reference at bind time; reassigning either property
			// afterwards does not update the other.
			Context = impl.Context;
			// From here on, OnControlFrame can call ServiceInstance whenever the connection raises
			// a control frame, independent of StartDispatching.
			_impl.OnControlFrame += OnControlFrame;
		}

		/// <summary>
		/// Tells the service the channel is open and starts the thread that reads its messages.
		/// </summary>
		internal void StartDispatching()
		{
			// Runs on the caller's thread and finishes before any OnMessage, because the reader
			// thread starts only afterwards; if it throws, no thread is started.
			ServiceInstance.OnOpen(this);
			Thread thread = new Thread(Dispatch);
			// A background thread, so a receive blocked forever does not keep the process alive at
			// exit.
			thread.IsBackground = true;
			thread.Name = "WebSocket " + ID;
			thread.Start();
		}

		void Dispatch()
		{
			try
			{
				WebSocketInboundMessage message;
				// Waits with no time limit for each message; a null result ends the loop normally
				// and leads to OnClose.
				while ((message = _impl.Receive(TimeSpan.MaxValue)) != null)
					ServiceInstance.OnMessage(this, message);
			}
			catch (Exception e)
			{
				// An exception from the service's own OnError is swallowed, so the connection is
				// still aborted and OnClose is still reported.
				try { ServiceInstance.OnError(this, e); }
				catch { }
				_impl.Abort();
			}
			// Reached after both the normal end and a failure; any exception thrown by OnClose is
			// not caught here.
			ServiceInstance.OnClose(this, _impl.CloseStatusCode, _impl.CloseReason);
		}

		void OnControlFrame(ControlFrameEventArgs args)
		{
			// Forwards only opcode 0x9 (ping) and 0xA (pong); the channel ignores other control
			// frames.
			if (args.OpCode == 0x9) ServiceInstance.OnPing(this, args.Payload);
			else if (args.OpCode == 0xA) ServiceInstance.OnPong(this, args.Payload);
		}

		public IWebSockets ServiceInstance { get; set; }

		public object Context { get; set; }

		public string ID { get; set; }

		/// <summary>
		/// Origin and Protocol are read from the connection on each access, not stored.
		/// </summary>
		public string Origin { get { return _impl.Origin; } }

		public string Protocol { get { return _impl.Protocol; } }

		public bool PayloadMasking
		{
			get { return _impl.PayloadMasking; }
			set { _impl.PayloadMasking = value; }
		}

		/// <summary>
		/// Not in IWebSocketChannel; reads and writes go straight to the connection.
		/// </summary>
		public int MaxOutboundFrameSize
		{
			get { return _impl.MaxOutboundFrameSize; }
			set { _impl.MaxOutboundFrameSize = value; }
		}

		public void Abort()
		{
			_impl.Abort();
		}

		public void Close()
		{
			Close(DefaultTimeout);
		}

		public void Close(TimeSpan timeout)
		{
			_impl.Close(timeout);
		}

		public void SendBatchAsync(WebSocketOutboundMessage[] messages)
		{
			SendBatchAsync(messages, DefaultTimeout);
		}

		public void SendBatchAsync(WebSocketOutboundMessage[] messages, TimeSpan timeout)
		{
			// The async result is discarded and no callback is given, so this method does not
			// observe when the batch is sent.
			_impl.BeginSendMessage(messages, timeout, null, null);
		}

		/// <summary>
		/// The blocking path that the byte-range, text and stream senders all end in.
		/// </summary>
		public void SendMessage(WebSocketOutboundMessage message, TimeSpan timeout)
		{
			_impl.SendMessage(message, timeout);
		}

		public void SendMessage(ArraySegment<byte> message)
		{
			SendMessage(message, DefaultTimeout);
		}

		public void SendMessage(byte[] buffer)
		{
			SendMessage(buffer, DefaultTimeout);
		}

		public void SendMessage(byte[] buffer, int offset, int count)
		{
			SendMessage(new WebSocketOutboundMessage(buffer, offset, count), DefaultTimeout);
		}

		public void SendMessage(byte[] buffer, int offset, int count, TimeSpan timeout)
		{
			SendMessage(new WebSocketOutboundMessage(buffer, offset, count), timeout);
		}

		public void SendMessage(string text)
		{
			SendMessage(text, DefaultTimeout);
		}

		public void SendMessage(string text, TimeSpan timeout)
		{
			SendMessage(new WebSocketOutboundMessage(text), timeout);
		}

		public Stream SendMessage()
		{
			return SendMessage(DefaultTimeout);
		}

		/// <summary>
		/// Nothing is sent until the returned stream is disposed; until then the whole message is
		/// buffered in memory and then sent as one binary message.
		/// </summary>
		public Stream SendMessage(TimeSpan timeout)
		{
			return new OutboundStream(this, (byte)WebSocketMessageType.Binary, timeout);
		}

		/// <summary>
		/// A writer whose text is sent as one UTF-8 text message when it is closed.
		/// </summary>
		public TextWriter SendTextMessage()
		{
			// UTF8Encoding(false) writes no byte-order mark; disposing the writer flushes and
			// disposes the stream, which triggers the send.
			return new StreamWriter(new OutboundStream(this, (byte)WebSocketMessageType.Text, DefaultTimeout), new UTF8Encoding(false));
		}

		/// <summary>
		/// Queued counterpart of SendMessage(message, timeout); every SendMessageAsync overload
		/// ends here, and the async result is dropped.
		/// </summary>
		public void SendMessageAsync(WebSocketOutboundMessage message, TimeSpan timeout)
		{
			_impl.BeginSendMessage(message, timeout, null, null);
		}

		public void SendMessageAsync(byte[] buffer, int offset, int count)
		{
			SendMessageAsync(new WebSocketOutboundMessage(buffer, offset, count), DefaultTimeout);
		}

		public void SendMessageAsync(string text)
		{
			SendMessageAsync(new WebSocketOutboundMessage(text), DefaultTimeout);
		}

		public void SendMessageAsync(byte[] buffer, int offset, int count, TimeSpan timeout)
		{
			SendMessageAsync(new WebSocketOutboundMessage(buffer, offset, count), timeout);
		}

		public void SendMessageAsync(string text, TimeSpan timeout)
		{
			SendMessageAsync(new WebSocketOutboundMessage(text), timeout);
		}

		public void SendPing()
		{
			SendPing(null);
		}

		public void SendPing(byte[] payload)
		{
			_impl.SendPing(payload);
		}

		public bool WaitForOutboundQueue(long queueSize, TimeSpan timeout)
		{
			return _impl.WaitForQueue(queueSize, timeout);
		}

		/// <summary>
		/// Collects what is written and sends it as one message on Close.
		/// </summary>
		sealed class OutboundStream : MemoryStream
		{
			readonly WebSocketChannel _channel;
			/// <summary>
			/// The WebSocketMessageType value (Text or Binary) cast to a byte, and used as the sent
			/// message's opcode.
			/// </summary>
			readonly byte _opCode;
			readonly TimeSpan _timeout;
			/// <summary>
			/// Guards against a second send when Dispose is called more than once.
			/// </summary>
			bool _sent;

			public OutboundStream(WebSocketChannel channel, byte opCode, TimeSpan timeout)
			{
				_channel = channel;
				_opCode = opCode;
				_timeout = timeout;
			}

			protected override void Dispose(bool disposing)
			{
				// Sends only on an explicit Dispose, not from finalization (disposing false), and
				// only the first time.
				if (disposing && !_sent)
				{
					// Set before sending, so a later Dispose does not resend even if this send
					// throws.
					_sent = true;
					// ToArray copies the buffered bytes, so 0..Length covers the whole message;
					// after writing 10 bytes the message is bytes 0 to 9 of a 10-byte copy.
					_channel.SendMessage(new WebSocketOutboundMessage(_opCode, ToArray(), 0, (int)Length), _timeout);
				}
				base.Dispose(disposing);
			}
		}
	}
}
