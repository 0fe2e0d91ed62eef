/*
 * Carries one HTTP request from the reader to the service and its reply back; the object doubles
 * as the IAsyncResult of a receive, so one instance is queued, completed by the reading side
 * through Complete or Failure, waited on with End, and then used to reply. Completion sets
 * _completed and signals a manual-reset event, which End checks. Reply and BeginReply forward to
 * whichever ILiteHttpReplyChannel the context was completed with, which may be the WSDL
 * interceptor.
 */
#region Using directives

using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

#endregion

namespace Sysalin.WCFX.Channels {
	internal sealed class HttpRequestContext : RequestContext, IAsyncResult {
		internal HttpRequestMessageProperty _property;
		internal HttpConnectionContext _connection;
		internal MessageEncoder _requestMessageEncoder;
		internal Message _requestMessage;

		ILiteHttpReplyChannel _replyChannel;
		Exception _exception;
		ManualResetEvent _completeEvent;
		object _state;
		AsyncCallback _callback;
		/// <summary>
		/// Volatile so that End sees a completion made on another thread without waiting on the
		/// event.
		/// </summary>
		volatile bool _completed;
		bool _completedSynchronously;

		public HttpRequestContext(ILiteHttpReplyChannel replyChannel, AsyncCallback callback, object state) {
			_replyChannel = replyChannel;
			_requestMessage = null;
			_requestMessageEncoder = null;
			_exception = null;
			_property = null;
			_connection = null;
			_completeEvent = new ManualResetEvent(false);
			_callback = callback;
			_state = state;
			_completedSynchronously = false;
			_completed = false;
		}

		/// <summary>
		/// Rebinds a context that was parked already completed to the receiver that takes it; the
		/// request data is left untouched.
		/// </summary>
		public void Init(ILiteHttpReplyChannel replyChannel, AsyncCallback callback, object state) {
			_replyChannel = replyChannel;
			_callback = callback;
			_state = state;
		}

		private void Reset() {
			_callback = null;
			_state = null;
		}		
			
		/// <summary>
		/// Stores the request and connection, then runs the callback, swallowing its exceptions so
		/// the event is still set and End callers are released. A null requestMessage, as passed
		/// when the channel closes, leaves a null encoder.
		/// </summary>
		internal void Complete(ILiteHttpReplyChannel replyChannel, Message requestMessage, HttpRequestMessageProperty property, HttpConnectionContext connection, bool completedSynchronously) {
			_replyChannel = replyChannel;
			_connection = connection;
			_completedSynchronously = completedSynchronously;
			_requestMessage = requestMessage;
			if (requestMessage != null) _requestMessageEncoder = requestMessage.Properties.Encoder; else _requestMessageEncoder = null;
			_property = property;
			_completed = true;
			if (_callback != null) {
				try {
					_callback(this);
				} catch { }
			}
			_completeEvent.Set();
		}

		/// <summary>
		/// The stored exception is rethrown by End as a CommunicationException.
		/// </summary>
		internal void Failure(Exception e, bool completedSynchronously) {
			_completedSynchronously = completedSynchronously;
			_requestMessage = null;
			_exception = e;
			_completed = true;
			try {
				if (_callback != null) {
					_callback(this);
				}
			} finally {
				_completeEvent.Set();
			}
		}

		internal void Timedout() {
			_completed = false;
			_completedSynchronously = false;
			_requestMessage = null;
			_exception = null;
			if (_callback != null) {
				_callback(this);
			}
			_completeEvent.Set();
		}

		/// <summary>
		/// Returns false only when not yet completed and the wait expires; -1 milliseconds waits
		/// without limit.
		/// </summary>
		public bool End(int milliseconds) {
			if (!_completed) {
				if (!_completeEvent.WaitOne(milliseconds, false)) return false;
			}
			if (_exception != null) throw new CommunicationException(_exception.Message, _exception);
			return true;
		}
		#region RequestContext implementation
		public override void Abort() {
			Close();
		}

		public override IAsyncResult BeginReply(Message message, TimeSpan timeout, AsyncCallback callback, object state) {
			return _replyChannel.BeginSendResponse(this, message, timeout, callback, state);
		}

		public override IAsyncResult BeginReply(Message message, AsyncCallback callback, object state) {
			return _replyChannel.BeginSendResponse(this, message, callback, state);
		}

		protected override void Dispose(bool disposing) {
			Close();
			base.Dispose(disposing);
		}

		public override void Close(TimeSpan timeout) {
			Close();
		}

		/// <summary>
		/// Closes the request message and drops the callback and state.
		/// </summary>
		public override void Close() {
			if (_requestMessage != null) _requestMessage.Close();
			Reset();
		}

		public override void EndReply(IAsyncResult result) {
			_replyChannel.EndSendResponse(result);
		}

		public override void Reply(Message message, TimeSpan timeout) {
			_replyChannel.SendResponse(this, message, timeout);
		}

		public override void Reply(Message message) {
			_replyChannel.SendResponse(this, message);
		}

		public override Message RequestMessage {
			get { return _requestMessage; }
		}
		#endregion

		#region IAsyncResult Members

		object IAsyncResult.AsyncState {
			get { return _state; }
		}

		WaitHandle IAsyncResult.AsyncWaitHandle {
			get { return _completeEvent; }
		}

		bool IAsyncResult.CompletedSynchronously {
			get { return _completedSynchronously; }
		}

		bool IAsyncResult.IsCompleted {
			get { return _completed; }
		}
		#endregion
	}
}
