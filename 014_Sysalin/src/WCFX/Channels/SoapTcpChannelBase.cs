#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Sysalin.Utils;

#endregion

namespace Sysalin.WCFX.Channels {
	/// <summary>
	/// Base class for SoapTcp channel implementation
	/// </summary>
	internal abstract class SoapTcpChannelBase : ChannelBase {
		#region Fields

		/// <summary>
		/// Shared across all channel instances so sends can reuse helpers instead of allocating one
		/// per call; the pool is synchronized because sends run on many threads.
		/// </summary>
		private static readonly SynchronizedObjectPool<TimeoutHelper> _sendTimeoutHelpers = new SynchronizedObjectPool<TimeoutHelper>();

		protected BufferManager _bufferManager;
		protected long _maxReceivedMessageSize;
		protected TransferModeX _transferMode;
		protected EndpointAddress _localAddress;
		protected EndpointAddress _remoteAddress;
		private Queue<AsyncSendOperation> _sendOpQueue;
		private WaitQueue _sendLock;
		/// <summary>
		/// Milliseconds a single worker keeps draining the queue before handing the rest to a fresh
		/// work item, so one thread-pool thread is not held indefinitely.
		/// </summary>
		private const int SENDLOOPTIME = 3000;
		private WaitCallback _asyncSendWork;
		private bool _sending;
		/// <summary>
		/// The thread of the worker that last started on the queue.
		/// </summary>
		private Thread _sendWorker;
		private CommunicationState _outputSessionState;
		private TimeoutHelper _sendLoopTimeout = new TimeoutHelper();
		#endregion Fields

		#region Constructor

		/// <summary>
		/// Initialize an instance of the SoapTcpChannelBase class
		/// </summary>
		/// <param name="channelManager">Channel manager instance</param>
		/// <param name="bufferManager">Buffer manager used for buffered transfer</param>
		/// <param name="transferMode">The transfer mode used for this channel</param>
		/// <param name="maxReceivedMessageSize">Maximum size of messages allowed</param>
		/// <param name="localAddress">Local channel address</param>
		/// <param name="remoteAddress">Remote channel address</param>
		public SoapTcpChannelBase(ChannelManagerBase channelManager, BufferManager bufferManager, TransferModeX transferMode, long maxReceivedMessageSize, EndpointAddress localAddress, EndpointAddress remoteAddress)
			: base(channelManager) {
			_sendOpQueue = new Queue<AsyncSendOperation>();
			_asyncSendWork = new WaitCallback(AsyncSendWork);
			_sendLock = new WaitQueue();
			_sending = false;
			_localAddress = localAddress;
			_remoteAddress = remoteAddress;
			_transferMode = transferMode;
			_bufferManager = bufferManager;
			_maxReceivedMessageSize = maxReceivedMessageSize;
			_outputSessionState = CommunicationState.Opened;
		}

		#endregion Constructor

		#region Methods

		/// <summary>
		/// Enqueue a send operation into the send queue
		/// </summary>
		/// <param name="task">Send operation to enqueue</param>
		private void Enqueue(AsyncSendOperation task) {
			// The state check and the _sending flag must be read and written under the same lock
			// the worker uses, or a send could be queued after the worker has decided to stop and
			// never run.
			lock (_sendOpQueue) {
				if (_outputSessionState != CommunicationState.Opened) {
					throw new CommunicationException("Connection was closed unexpectedly.");
				}
				// Only one worker runs at a time; the first send starts it with the operation
				// passed directly, later sends wait in the queue.
				if (!_sending) {
					_sending = true;
					// A dedicated thread is the fallback when the thread pool refuses the work
					// item, so the send is never silently dropped.
					if (!ThreadPool.QueueUserWorkItem(_asyncSendWork, task)) {
						ExtendedThread thread = new ExtendedThread(_asyncSendWork);
						thread.Start(task);
					}
				}
				else {
					_sendOpQueue.Enqueue(task);
				}
			}
		}

		/// <summary>
		/// Async ThreadPool thread to handle send queue
		/// </summary>
		/// <param name="state">The initial sendop to process</param>
		private void AsyncSendWork(object state) {
			AsyncSendOperation op = state as AsyncSendOperation;
			_sendWorker = Thread.CurrentThread;
			// Starts the time budget for this worker's run; see SENDLOOPTIME.
			_sendLoopTimeout.Init(SENDLOOPTIME);

			do {
				// process the operation
				if (op != null) {
					try {
						// Errors are recorded on the operation itself by Do, so anything escaping
						// here is swallowed to keep the loop alive for later sends.
						op.Do();
					}
					catch {
					}
				}

				// is there another operation?
				lock (_sendOpQueue) {
					// When the budget is spent, the loop exits with _sending still true; the
					// hand-off block below starts a new worker for any remaining operation.
					if (_sendLoopTimeout.Expired()) {
						// bail but keep us sending
						break;
					}
					// Operations already completed, for example faulted by Shutdown(context), are
					// skipped; if the queue empties on a completed one, the do-while condition
					// ends the loop.
					while (_sendOpQueue.Count > 0 && _outputSessionState == CommunicationState.Opened) {
						op = _sendOpQueue.Dequeue();

						// only service current calls
						if (!op._completed) {
							break;
						}
					}
				}
			} while (op != null && !op._completed);

			// atomically check for another op and shut us down
			lock (_sendOpQueue) {
				// This check and clearing _sending happen under one lock, so Enqueue either sees
				// _sending true and queues, or sees it false and starts a new worker; no operation
				// is stranded.
				while (_sendOpQueue.Count > 0 && _outputSessionState == CommunicationState.Opened) {
					op = _sendOpQueue.Dequeue();

					// only service current calls
					if (!op._completed) {
						if (!ThreadPool.QueueUserWorkItem(_asyncSendWork, op)) {
							ExtendedThread thread = new ExtendedThread(_asyncSendWork);
							thread.Start(op);
						}
						// The new worker now owns the queue, so _sending must stay true.
						return;
					}
				}
				_sending = false;
			}
		}

		/// <summary>
		/// Begin an asynchronous message send operation with a timeout.
		/// </summary>
		/// <param name="context">SoapTcpChannelContext instance</param>
		/// <param name="message">Message to send asynchronously</param>
		/// <param name="timeout">Send operation timeout</param>
		/// <param name="callback">Async callback</param>
		/// <param name="state">Async state</param>
		/// <returns>IAsyncResul instance</returns>
		public IAsyncResult InternalBeginSend(SoapTcpChannelContext context, Message message, TimeSpan timeout, AsyncCallback callback, object state) {
			ThrowIfDisposedOrNotOpen();
			AsyncSendOperation op;
			// Taken here as well as in Enqueue; the lock is reentrant, so the state check,
			// creation and enqueue form one atomic step against Shutdown and OnFault.
			lock (_sendOpQueue) {
				if (_outputSessionState != CommunicationState.Opened) {
					throw new CommunicationException("Connection was closed unexpectedly.");
				}
				op = new AsyncSendOperation(this);
				op.Init(message, context, timeout, callback, state);
				Enqueue(op);
				return op;
			}
		}

		/// <summary>
		/// Begin an asynchronous message send operation.
		/// </summary>
		/// <param name="context">SoapTcpChannelContext instance</param>
		/// <param name="message">Message to send asynchronously</param>
		/// <param name="callback">Async callback</param>
		/// <param name="state">Async state</param>
		/// <returns>IAsyncResul instance</returns>
		public IAsyncResult InternalBeginSend(SoapTcpChannelContext context, Message message, AsyncCallback callback, object state) {
			return InternalBeginSend(context, message, DefaultSendTimeout, callback, state);
		}

		/// <summary>
		/// Completes an asynchronous send operation.
		/// </summary>
		/// <param name="result">The System.IAsyncResult returned by InternalBeginSend.</param>
		public void InternalEndSend(IAsyncResult result) {
			AsyncSendOperation op = result as AsyncSendOperation;
			// Blocks until the worker finishes or the operation's own timeout expires, then
			// rethrows any recorded send error.
			op.End();
		}

		/// <summary>
		/// Send a message without a timeout
		/// </summary>
		/// <param name="context">SoapTcpChannelContext instance</param>
		/// <param name="message">Message to send</param>
		internal void InternalSend(SoapTcpChannelContext context, Message message) {
			InternalSend(context, message, DefaultSendTimeout);
		}

		/// <summary>
		/// Send a message with a timeout
		/// </summary>
		/// <param name="context">SoapTcpChannelContext instance</param>
		/// <param name="message">Message to send</param>
		/// <param name="timeout">Send operation timeout</param>
		internal void InternalSend(SoapTcpChannelContext context, Message message, TimeSpan timeout) {
			// While the channel closes, sends still go out until OnClose has let the queued ones
			// finish; from then on the output session state checked below stops them.
			if (State != CommunicationState.Closing)
				ThrowIfDisposedOrNotOpen();
			// A null message is ignored rather than treated as an error.
			if (message == null)
				return;

			TimeoutHelper helper;
			// Reuses a pooled helper when one is free; it is returned to the pool in the finally
			// block even when the send fails.
			if (!_sendTimeoutHelpers.TakeFromInstance(out helper))
				helper = new TimeoutHelper();
			helper.Init(timeout);

			// _sendLock serializes whole messages onto the connection, and the wait counts against
			// the same timeout as the send itself.
			if (!_sendLock.Enter((int)helper.MillisecondsRemaining)) {
				throw new TimeoutException("Timed out while trying to send the message.");
			}

			try {
				if (message.Version.Addressing != AddressingVersion.None) {
					// Headers attached to the remote endpoint address are copied onto every
					// outgoing message when it carries addressing.
					if(_remoteAddress.Headers.Count > 0) {
						foreach(AddressHeader header in _remoteAddress.Headers) {
							message.Headers.Add(header.ToMessageHeader());
						}
					}
				}

				string contentType = context.MessageEncoder.ContentType;
				// Example: with content type "application/soap+xml" and action "urn:x", the result
				// is "application/soap+xml;SOAPAction=urn:x".
				if (!string.IsNullOrEmpty(message.Headers.Action)) {
					contentType = contentType + ";SOAPAction=" + message.Headers.Action;
				}
				if (context.MessageEncoder.MessageVersion.Addressing != AddressingVersion.None) {
					message.Headers.To = _remoteAddress.Uri;
				}
				else {
					// With an encoder that uses no addressing, To, From and Action are cleared so
					// they are not written as SOAP headers; the action has already gone into the
					// content type above.
					message.Headers.To = null;
					message.Headers.From = null;
					message.Headers.Action = null;
				}
				// Checked again after waiting for the lock, because the channel may have been shut
				// down while this thread waited.
				if (_outputSessionState != CommunicationState.Opened) {
					throw new CommunicationException("Connection was closed unexpectedly.");
				}
				try {
					if (_transferMode == TransferModeX.Buffered)
						InternalSendBuffered(context, message, helper, contentType);
					else
						InternalSendStreamed(context, message, helper, contentType);
				}
				catch (Exception e) {
					// A failed write leaves the shared connection in an unknown state, so the
					// channel is faulted, every queued send fails, and the original exception is
					// rethrown to the caller.
					OnFault(context, new CommunicationException("Channel is in a Faulted state and cannot be used.", e));
					throw;
				}
			}
			finally {
				_sendLock.Exit();
				_sendTimeoutHelpers.ReturnToInstance(helper);
			}
		}

		/// <summary>
		/// Sends a SOAP message using Streamed transfer mode
		/// </summary>
		/// <param name="context">SoapTcpChannelContext instance</param>
		/// <param name="message">Message to send</param>
		/// <param name="helper">Timeouthelper instance</param>
		/// <param name="contentType">Content type of the message</param>
		private void InternalSendStreamed(SoapTcpChannelContext context, Message message, TimeoutHelper helper, string contentType) {
			EncodedContentDescription description = context.EncodeContentDescription(contentType);
			Stream stream = context.CreateMessageStream(context._shareChannelWaitEvent, context.ChannelID, description, _bufferManager, helper);
			try {
				context._messageEncoder.WriteMessage(message, stream);
			}
			finally {
				// Closing the stream is what completes the streamed message on the connection, so
				// it runs even when encoding throws.
				stream.Close();
			}
		}

		/// <summary>
		/// Sends a SOAP message using Buffered transfer mode
		/// </summary>
		/// <param name="context">SoapTcpChannelContext instance</param>
		/// <param name="message">Message to send</param>
		/// <param name="helper">Timeouthelper instance</param>
		/// <param name="contentType">Content type of the message</param>
		private void InternalSendBuffered(SoapTcpChannelContext context, Message message, TimeoutHelper helper, string contentType) {
			EncodedContentDescription description = context.EncodeContentDescription(contentType);
			// The encoder takes an int size, so a long limit is capped at Int32.MaxValue instead
			// of overflowing to a negative value.
			int bufferSize = _maxReceivedMessageSize > Int32.MaxValue ? Int32.MaxValue : (int)_maxReceivedMessageSize;
			ArraySegment<byte> buffer = context._messageEncoder.WriteMessage(message, bufferSize, _bufferManager);
			try {
				context.SendCompleteMessage(context._shareChannelWaitEvent, context.ChannelID, description, _bufferManager, helper, buffer);
			}
			finally {
				// The buffer comes from _bufferManager through the encoder and goes back to it
				// whether or not the send succeeds.
				_bufferManager.ReturnBuffer(buffer.Array);
			}
		}

		/// <summary>
		/// Reads a message
		/// </summary>
		/// <param name="context">SoapTcpChannelContext instance</param>
		/// <param name="message">Buffer containing the message</param>
		internal abstract void ReadMessage(SoapTcpChannelContext context, SoapTcpMessageInputStream message);

		/// <summary>
		/// Close runs synchronously; a timeout is reported through the result instead of being
		/// thrown.
		/// </summary>
		protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) {
			IAsyncResult result;
			try {
				OnClose(timeout);
				result = new SyncCompleteResult(state, true);
			}
			catch (TimeoutException) {
				result = new SyncCompleteResult(state, false);
			}
			if (callback != null)
				callback(result);
			return result;
		}

		protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) {
			IAsyncResult result;
			try {
				OnOpen(timeout);
				result = new SyncCompleteResult(state, true);
			}
			catch (TimeoutException) {
				result = new SyncCompleteResult(state, false);
			}
			if (callback != null)
				callback(result);
			return result;
		}

		protected override void OnEndClose(IAsyncResult result) {
			return;
		}

		protected override void OnEndOpen(IAsyncResult result) {
			return;
		}

		/// <summary>
		/// Handle a channel fault
		/// </summary>
		/// <param name="context">SoapTcpChannelContext instance</param>
		/// <param name="error">Exception resulting in the fault</param>
		internal virtual void OnFault(SoapTcpChannelContext context, Exception error) {
			AsyncSendOperation[] operations;
			lock (_sendOpQueue) {
				// Marking the state Closed under the lock makes later sends throw; faulting
				// happens outside the lock so callbacks cannot run while it is held.
				_outputSessionState = CommunicationState.Closed;

				operations = _sendOpQueue.ToArray();
				_sendOpQueue.Clear();
			}

			for (int i = 0; i < operations.Length; ++i) {
				operations[i].Fault(error);
			}
		}

		/// <summary>
		/// Aborts the channel
		/// </summary>
		protected override void OnAbort() {
			AsyncSendOperation[] operations;
			lock (_sendOpQueue) {
				_outputSessionState = CommunicationState.Closed;

				operations = _sendOpQueue.ToArray();
				_sendOpQueue.Clear();
			}

			for (int i = 0; i < operations.Length; ++i) {
				operations[i].Fault(new CommunicationObjectAbortedException("Channel was aborted by local side."));
			}
		}

		/// <summary>
		/// Close the channel
		/// </summary>
		/// <param name="timeout">Timeout period for this operation</param>
		protected override void OnClose(TimeSpan timeout) {
			// A send of no message queued behind the others completes once they have gone out;
			// whatever is still queued when the timeout runs out fails in Shutdown. A close from a
			// send callback runs on the worker itself, so it cannot wait for the queue.
			if (Thread.CurrentThread != _sendWorker) {
				AsyncSendOperation flush = new AsyncSendOperation(this);
				flush.Init(null, null, timeout, null, null);
				try {
					Enqueue(flush);
					flush.End();
				}
				catch {
				}
			}
			Shutdown();
		}

		/// <summary>
		/// Handle receipt of a disconnect message from remote host
		/// </summary>
		/// <param name="context">SoapTcpChannelContext instance</param>
		public virtual void OnDisconnected(SoapTcpChannelContext context) {
			Shutdown(context);
		}

		/// <summary>
		/// Shutdown our Send and Receive record locks releasing all waiting threads... should only be used when the remote connection has been lost
		/// </summary>
		public virtual void Shutdown() {
			AsyncSendOperation[] operations;
			lock (_sendOpQueue) {
				_outputSessionState = CommunicationState.Closed;

				operations = _sendOpQueue.ToArray();
				_sendOpQueue.Clear();
			}

			for (int i = 0; i < operations.Length; ++i) {
				operations[i].Fault(new CommunicationException("Connection was closed unexpectedly."));
			}
		}

		/// <summary>
		/// Shutdown our Send and Receive record locks releasing all waiting threads... should only be used when the remote connection has been lost
		/// </summary>
		public virtual void Shutdown(SoapTcpChannelContext context) {
			// Only operations that belong to this context are faulted; they stay in the queue and
			// the worker skips them because they are completed.
			AsyncSendOperation[] operations;
			lock (_sendOpQueue) {
				operations = _sendOpQueue.ToArray();
			}

			for (int i = 0; i < operations.Length; ++i) {
				if (operations[i]._context == context) {
					operations[i].Fault(new CommunicationException("Connection was closed unexpectedly."));
				}
			}
		}

		#endregion Methods

		#region Classes

		/// <summary>
		/// Async send operation
		/// </summary>
		private sealed class AsyncSendOperation : IAsyncResult {
			private ManualResetEvent _completeEvent;
			private AsyncCallback _callback;
			internal bool _completed;
			private object _state;
			private SoapTcpChannelBase _channel;
			private Message _message;
			private TimeoutHelper _timeoutHelper;
			internal SoapTcpChannelContext _context;
			private Exception _exception = null;

			/// <summary>
			/// Initialize an instance of the AsyncSendOperation class
			/// </summary>
			/// <param name="channel">SoaptcpChannelBase instance</param>
			public AsyncSendOperation(SoapTcpChannelBase channel) {
				_channel = channel;
				_completeEvent = new ManualResetEvent(false);
				_timeoutHelper = new TimeoutHelper();
			}

			/// <summary>
			/// Initialize the instance
			/// </summary>
			/// <param name="message">Message to send</param>
			/// <param name="context">SoapTcpChannelContext instance</param>
			/// <param name="timeout">Send operation timeout</param>
			/// <param name="callback">Async  callback</param>
			/// <param name="state">Async state</param>
			public void Init(Message message, SoapTcpChannelContext context, TimeSpan timeout, AsyncCallback callback, object state) {
				_exception = null;
				_message = message;
				_context = context;
				_callback = callback;
				_state = state;
				_completeEvent.Reset();
				_completed = false;
				_timeoutHelper.Init(timeout);
			}

			/// <summary>
			/// Actually send the message
			/// </summary>
			internal void Do() {
				// An operation already faulted by shutdown must not be sent.
				if(_completed) {
					return;
				}
				try {
					_channel.InternalSend(_context, _message, _timeoutHelper.TimeRemaining);
				}
				catch(Exception e) {
					_exception = e;
				}
				// Set before the callback so the callback sees IsCompleted as true, and before the
				// event so waiters in End see the result.
				_completed = true;
				if (_callback != null) {
					try {
						_callback(this);
					}
					catch {
						// dont let the callback cause the operation to stop
					}
				}

				_completeEvent.Set();
			}

			/// <summary>
			/// Fault this send operation
			/// </summary>
			/// <param name="e">Exception to be thrown</param>
			public void Fault(Exception e) {
				_exception = e;
				_completed = true;
				_message = null;
				if (_callback != null) {
					try {
						_callback(this);
					}
					catch {
						// dont let the callback cause the operation to stop
					}
				}

				_completeEvent.Set();
			}

			/// <summary>
			/// Wait for this send operation to complete
			/// </summary>
			public void End() {
				try {
					if(!_completed)
						if (!_completeEvent.WaitOne((int)_timeoutHelper.MillisecondsRemaining, false)) {
							throw new TimeoutException("Timed out while trying to send the message.");
						}

					if(_exception != null)
						throw _exception;
				}
				finally {
					// References are dropped after End so a finished operation does not keep the
					// message or context alive.
					_message = null;
					_context = null;
					_callback = null;
					_state = null;
				}
			}

			/// <summary>
			/// Async State
			/// </summary>
			public object AsyncState {
				get { return _state; }
			}

			/// <summary>
			/// Async Event Handle
			/// </summary>
			public WaitHandle AsyncWaitHandle {
				get { return _completeEvent; }
			}

			/// <summary>
			/// Completed synchronously
			/// </summary>
			public bool CompletedSynchronously {
				// Always false because every send completes on the worker thread.
				get { return false; }
			}

			/// <summary>
			/// Event complete
			/// </summary>
			public bool IsCompleted {
				get { return _completed; }
			}
		}


		#endregion Classes
	}
}
