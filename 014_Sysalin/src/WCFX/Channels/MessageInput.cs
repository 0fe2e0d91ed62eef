/*
 * Coordinates synchronous and asynchronous receives on top of the abstract OnReceive,
 * OnBeginReceive and OnEndReceive. Messages placed in _inputQueue are handed out before any
 * underlying receive is started. BeginReceive starts an underlying receive only while no other one
 * is current; later requests wait in _receiveWaitQueue. As each receive completes, the completion
 * callback chosen in the constructor finishes that request, makes the next waiter current and
 * starts its receive. Close and Abort finish whatever is still waiting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Security;
using System.Threading;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Sysalin.Utils;
namespace Sysalin.WCFX.Channels
{
	abstract class MessageInput
	{
		/// <summary>
		/// Messages already received but not yet handed out; its lock also guards _receiveWaitQueue
		/// and _currentReceive.
		/// </summary>
		Queue<Message> _inputQueue = new Queue<Message>(16);
		/// <summary>
		/// Requests waiting for an underlying receive, in arrival order; BeginWaitMessage requests
		/// also wait here.
		/// </summary>
		Queue<AsyncMessageResult> _receiveWaitQueue = new Queue<AsyncMessageResult>(16);
		/// <summary>
		/// Request whose underlying receive is in flight, or null when there is none.
		/// </summary>
		AsyncMessageResult _currentReceive = null;
		/// <summary>
		/// One receive request. It completes with a ready message, with an inner IAsyncResult whose
		/// message End later reads through OnEndReceive, or with an error that End rethrows.
		/// </summary>
		protected class AsyncMessageResult : IAsyncResult
		{
			/// <summary>
			/// Link in the free list headed by _pool.
			/// </summary>
			public AsyncMessageResult next = null;
			ManualResetEvent _waitHandle = new ManualResetEvent(false);
			TimeoutHelper _timeoutHelper = new TimeoutHelper();
			AsyncCallback _callback = null;
			object _state = null;
			bool _completed = false;
			bool _completedSynchronously = false;
			/// <summary>
			/// Both Init overloads set this true. BeginReadNext and BeginReadNextWork clear it
			/// before starting a receive, so a request started from another request's completion
			/// never reports CompletedSynchronously.
			/// </summary>
			public bool _immediate = false;
			Exception _error = null;
			Message _message = null;
			MessageInput _messageTransfer = null;
			IAsyncResult _receiveResult = null;
			public AsyncMessageResult(MessageInput messageTransfer)
			{
				this._messageTransfer = messageTransfer;
			}
			public void Init(Message message, TimeSpan timeout, AsyncCallback callback, object state, bool complete, bool completedSynchronously)
			{
				this._timeoutHelper.Init(timeout);
				this._immediate = true;
				this._message = message;
				this._callback = callback;
				this._state = state;
				this._completed = complete;
				this._completedSynchronously = completedSynchronously;
				this._waitHandle.Reset();
			}
			public void Init(TimeSpan timeout, AsyncCallback callback, object state)
			{
				this._immediate = true;
				this._completed = false;
				this._completedSynchronously = false;
				this._timeoutHelper.Init(timeout);
				this._callback = callback;
				this._state = state;
				this._waitHandle.Reset();
			}
			/// <summary>
			/// Keeps the inner result without ending it; End calls OnEndReceive, so the message is
			/// read on the thread that calls End. The wait handle is set after the callback, and a
			/// throwing callback is only traced.
			/// </summary>
			public void Complete(IAsyncResult receiveResult)
			{
				this._receiveResult = receiveResult;
				this._message = null;
				this._completedSynchronously = receiveResult.CompletedSynchronously;
				this._completed = true;
				try
				{
					if(this._callback != null)
						this._callback(this);
				}
				catch(Exception exception)
				{
					TraceExtensions.TraceError(exception.Message);
				}
				this._waitHandle.Set();
			}
			public void Complete(Message message, bool synchronously)
			{
				this._message = message;
				this._completedSynchronously = synchronously;
				this._completed = true;
				try
				{
					if(this._callback != null)
						this._callback(this);
				}
				catch
				{
				}
				this._waitHandle.Set();
			}
			/// <summary>
			/// The callback runs on a thread-pool thread, or on a new ExtendedThread if queuing
			/// fails, leaving the receive callback free to start the next receive; the wait handle
			/// is set after that callback.
			/// </summary>
			public void CompleteAsynchronously(Message message)
			{
				this._message = message;
				this._completedSynchronously = false;
				this._completed = true;
				if(!ThreadPool.QueueUserWorkItem(new WaitCallback(this.CallbackWork)))
				{
					ExtendedThread worker = new ExtendedThread(new WaitCallback(this.CallbackWork));
					worker.Start(null);
				}
			}
			void CallbackWork(object state)
			{
				try
				{
					if(this._callback != null)
						this._callback(this);
				}
				catch
				{
				}
				this._waitHandle.Set();
			}
			public void Complete(bool synchronously)
			{
				try
				{
					this._completedSynchronously = synchronously;
					this._completed = true;
					if(this._callback != null)
						this._callback(this);
					this._waitHandle.Set();
				}
				catch
				{
				}
			}
			/// <summary>
			/// The stored exception is rethrown by End; callback exceptions are swallowed.
			/// </summary>
			public void Error(Exception exception, bool synchronously)
			{
				this._error = exception;
				this._completedSynchronously = synchronously;
				this._completed = true;
				if(this._callback != null)
				{
					try
					{
						this._callback(this);
					}
					catch
					{
					}
				}
				this._waitHandle.Set();
			}
			public void WaitForAccess()
			{
				if(!this._completed)
					this._waitHandle.WaitOne();
			}
			/// <summary>
			/// Order matters: wait, rethrow a stored error, end a pending inner receive, then clear
			/// callback, message, error and state so the result keeps no references to them.
			/// </summary>
			public Message End(MessageInput input)
			{
				if(!this._completed)
					this._waitHandle.WaitOne();
				if(this._error != null)
					throw this._error;
				if(this._receiveResult != null)
				{
					try
					{
						this._message = input.OnEndReceive(this._receiveResult);
					}
					catch(Exception e)
					{
						throw e;
					}
					this._receiveResult = null;
				}
				// cache and return
				Message returnMsg = this._message;
				this._callback = null;
				this._message = null;
				this._error = null;
				this._state = null;
				return returnMsg;
			}
			public Message Message
			{
				get
				{
					return this._message;
				}
			}
			public TimeoutHelper Timeout
			{
				get
				{
					return this._timeoutHelper;
				}
			}
			public object AsyncState
			{
				get
				{
					return this._state;
				}
			}
			public WaitHandle AsyncWaitHandle
			{
				get
				{
					return this._waitHandle;
				}
			}
			/// <summary>
			/// A message served from _inputQueue gives true (both flags true). A request started by
			/// BeginReadNext gives false, even when its inner receive finished synchronously,
			/// because _immediate was cleared.
			/// </summary>
			public bool CompletedSynchronously
			{
				get
				{
					return this._immediate && this._completedSynchronously;
				}
			}
			public bool IsCompleted
			{
				get
				{
					return this._completed;
				}
			}
		}
		/// <summary>
		/// Free list of results, filled with 16 by the constructor; TakeAsyncResult pops its head
		/// and allocates a new one when it is empty.
		/// </summary>
		AsyncMessageResult _pool = null;
		AsyncCallback _onReceiveComplete;
		/// <summary>
		/// Sequential completion leaves ending the inner receive to End. Concurrent completion ends
		/// it in the callback when another request is waiting, so the next receive can start at
		/// once.
		/// </summary>
		public MessageInput(bool concurrent)
		{
			if(concurrent)
				this._onReceiveComplete = new AsyncCallback(this.OnReceivedMessageConcurrent);
			else
				this._onReceiveComplete = new AsyncCallback(this.OnReceivedMessageSequential);
			for(int i = 0; i < 16; i++)
			{
				AsyncMessageResult asyncResult = new AsyncMessageResult(this);
				asyncResult.next = this._pool;
				this._pool = asyncResult;
			}
		}
		/// <summary>
		/// Returns a buffered message first; otherwise blocks in OnReceive, bypassing
		/// _receiveWaitQueue and _currentReceive. The pooled result supplies only the timeout
		/// helper.
		/// </summary>
		public Message Receive(TimeSpan timeout)
		{
			lock(this._inputQueue)
			{
				if(this._inputQueue.Count > 0)
					return this._inputQueue.Dequeue();
			}
			AsyncMessageResult asyncResult = this.TakeAsyncResult();
			asyncResult.Init(timeout, null, this);
			Message msg = this.OnReceive(asyncResult.Timeout.TimeRemaining);
			this.Return(asyncResult);
			return msg;
		}
		/// <summary>
		/// One of three outcomes: completed at once with a buffered message; queued behind the
		/// current receive; or made current, with its receive started below.
		/// </summary>
		public IAsyncResult BeginReceive(TimeSpan timeout, AsyncCallback callback, object state)
		{
			AsyncMessageResult next;
			lock(this._inputQueue)
			{
				AsyncMessageResult asyncResult = this.TakeAsyncResult(timeout, callback, state);
				if(asyncResult.IsCompleted)
					return asyncResult;
				if(this._currentReceive != null)
				{
					this._receiveWaitQueue.Enqueue(asyncResult);
					return asyncResult;
				}
				else
					this._currentReceive = asyncResult;
				next = asyncResult;
			}
			// Started outside the lock. The result itself is the state, which the completion
			// callback casts back.
			this.OnBeginReceive(next.Timeout.TimeRemaining, this._onReceiveComplete, next);
			return next;
		}
		/// <summary>
		/// Never starts an underlying receive. An unfinished result waits in _receiveWaitQueue
		/// until a completion schedules it, or until Close or Abort finishes it.
		/// </summary>
		public IAsyncResult BeginWaitMessage(TimeSpan timeout, AsyncCallback callback, object state)
		{
			lock(this._inputQueue)
			{
				AsyncMessageResult asyncResult = this.TakeAsyncResult(timeout, callback, state);
				if(asyncResult.IsCompleted)
					return asyncResult;
				this._receiveWaitQueue.Enqueue(asyncResult);
				return asyncResult;
			}
		}
		public Message EndReceive(IAsyncResult result)
		{
			AsyncMessageResult asyncResult = (AsyncMessageResult)result;
			return asyncResult.End(this);
		}
		/// <summary>
		/// Fetches the message through the given result and appends it to the tail of _inputQueue,
		/// so a later Receive or BeginReceive gets it. Returns false only on TimeoutException;
		/// other exceptions propagate.
		/// </summary>
		public bool EndWaitForMessage(IAsyncResult result)
		{
			AsyncMessageResult asyncResult = (AsyncMessageResult)result;
			try
			{
				lock(this._inputQueue)
				{
					// fetch
					Message msg = asyncResult.End(this);
					// prepare
					asyncResult = this.TakeAsyncResult();
					asyncResult.Init(msg, TimeSpan.MaxValue, null, this, true, true);
					this._inputQueue.Enqueue(msg);
				}
				return true;
			}
			catch(TimeoutException timeout)
			{
				TraceExtensions.TraceError(timeout.Message);
				return false;
			}
		}
		/// <summary>
		/// Dequeues waiters, dropping ones already completed, and makes the first pending one
		/// current. Example: [done A, pending B, C] returns B and leaves C; [done A] returns null,
		/// which clears _currentReceive so the next BeginReceive starts its own receive.
		/// </summary>
		AsyncMessageResult ScheduleNextReceive()
		{
			AsyncMessageResult asyncResult = null;
			lock(this._inputQueue)
			{
				if(this._receiveWaitQueue.Count != 0)
				{
					do
						asyncResult = this._receiveWaitQueue.Dequeue();
					while(asyncResult.IsCompleted && this._receiveWaitQueue.Count > 0);
					if(asyncResult.IsCompleted)
						asyncResult = null;
				}
				this._currentReceive = asyncResult;
				return asyncResult;
			}
		}
		/// <summary>
		/// Completes the request with the inner result, then starts the next waiter's receive.
		/// </summary>
		void OnReceivedMessageSequential(IAsyncResult result)
		{
			AsyncMessageResult asyncResult = (AsyncMessageResult)result.AsyncState;
			AsyncMessageResult next = null;
			try
			{
				try
				{
					asyncResult.Complete(result);
				}
				catch(Exception exception)
				{
					asyncResult.Error(exception, result.CompletedSynchronously);
				}
				// A synchronous completion of a receive begun in BeginReadNextWork (_immediate
				// false) is left to that loop, which picks the next waiter itself; returning here
				// keeps a second receive from being started.
				if(result.CompletedSynchronously && !asyncResult._immediate)
					return;
				next = this.ScheduleNextReceive();
				if(next != null)
				{
					// Still on the thread that is inside OnBeginReceive, so the next receive is
					// moved to a pool thread, or an ExtendedThread if queuing fails.
					if(result.CompletedSynchronously)
					{
						if(!ThreadPool.QueueUserWorkItem(new WaitCallback(this.BeginReadNextWork), next))
						{
							ExtendedThread worker = new ExtendedThread(new WaitCallback(this.BeginReadNextWork));
							worker.Start(next);
						}
					}
					else
						this.BeginReadNextWork(next);
				}
			}
			catch(Exception exception)
			{
				TraceExtensions.TraceError(exception.Message);
			}
		}
		/// <summary>
		/// With no other waiter the request completes with the inner result, as in the sequential
		/// path. Otherwise the message is ended here, delivered on another thread, and the next
		/// receive begins immediately.
		/// </summary>
		void OnReceivedMessageConcurrent(IAsyncResult result)
		{
			AsyncMessageResult asyncResult = (AsyncMessageResult)result.AsyncState;
			AsyncMessageResult next = null;
			try
			{
				try
				{
					next = this.ScheduleNextReceive();
					if(next == null)
						asyncResult.Complete(result);
					else
					{
						Message msg = this.OnEndReceive(result);
						asyncResult.CompleteAsynchronously(msg);
						this.BeginReadNext(next);
					}
				}
				catch(Exception exception)
				{
					asyncResult.Error(exception, result.CompletedSynchronously);
				}
			}
			catch(Exception exception)
			{
				TraceExtensions.TraceError(exception.Message);
			}
		}
		/// <summary>
		/// If begin fails, this request gets the error and every waiter is aborted with it.
		/// </summary>
		IAsyncResult BeginReadNext(AsyncMessageResult next)
		{
			next._immediate = false;
			try
			{
				return this.OnBeginReceive(next.Timeout.TimeRemaining, this._onReceiveComplete, next);
			}
			catch(Exception t)
			{
				next.Error(t, false);
				this.Abort(t);
				return null;
			}
		}
		/// <summary>
		/// Keeps starting receives while each one completes synchronously, since the callback
		/// returned early in that case. Stops on an asynchronous completion, when no waiter
		/// remains, or when begin fails.
		/// </summary>
		void BeginReadNextWork(object state)
		{
			AsyncMessageResult next = (AsyncMessageResult)state;
			try
			{
				IAsyncResult result = null;
				while(true)
				{
					try
					{
						next._immediate = false;
						result = this.OnBeginReceive(next.Timeout.TimeRemaining, this._onReceiveComplete, next);
					}
					catch(Exception t)
					{
						next.Error(t, false);
						this.Abort(t);
						break;
					}
					if(!result.CompletedSynchronously)
						break;
					next = this.ScheduleNextReceive();
					if(next == null)
						break;
				}
			}
			catch(Exception exception)
			{
				TraceExtensions.TraceError(exception.Message);
			}
		}
		AsyncMessageResult TakeAsyncResult()
		{
			if(this._pool != null)
			{
				AsyncMessageResult asyncResult = this._pool;
				this._pool = this._pool.next;
				return asyncResult;
			}
			else
				return new AsyncMessageResult(this);
		}
		/// <summary>
		/// Called under the input queue's lock: a result completed with the first queued message, or
		/// one set up to wait for the next.
		/// </summary>
		AsyncMessageResult TakeAsyncResult(TimeSpan timeout, AsyncCallback callback, object state)
		{
			// Runs under the _inputQueue lock in BeginReceive and BeginWaitMessage, so the dequeue
			// cannot race with other callers.
			AsyncMessageResult asyncResult = this.TakeAsyncResult();
			if(this._inputQueue.Count > 0)
			{
				asyncResult.Init(this._inputQueue.Dequeue(), timeout, callback, state, true, true);
				asyncResult.Complete(true);
			}
			else
				asyncResult.Init(timeout, callback, state);
			return asyncResult;
		}
		void Return(AsyncMessageResult result)
		{
			if(result != null)
				result.next = this._pool;
		}
		/// <summary>
		/// Waiters are first completed with a null message, so their End returns null rather than
		/// throwing; Abort then errors any that were queued after the snapshot.
		/// </summary>
		public void Close(TimeSpan timeout)
		{
			AsyncMessageResult[] pending;
			lock(this._inputQueue)
			{
				pending = this._receiveWaitQueue.ToArray();
				this._receiveWaitQueue.Clear();
			}
			foreach(AsyncMessageResult r in pending)
				r.Complete((Message)null, false);
			this.Abort();
		}
		public void Abort()
		{
			Abort(new CommunicationException("Channel was aborted by local side."));
		}
		/// <summary>
		/// Fails every waiter with e so that its End rethrows it, then closes any message a waiter
		/// holds and ignores close errors.
		/// </summary>
		public void Abort(Exception e)
		{
			AsyncMessageResult[] pending;
			lock(this._inputQueue)
			{
				pending = this._receiveWaitQueue.ToArray();
			}
			foreach(AsyncMessageResult r in pending)
			{
				r.Error(e, false);
			}
			foreach(AsyncMessageResult r in pending)
			{
				if(r.Message != null)
				{
					try
					{
						r.Message.Close();
					}
					catch
					{
					}
				}
			}
			this._receiveWaitQueue.Clear();
		}
		public abstract Message OnReceive(TimeSpan timeout);
		public abstract IAsyncResult OnBeginReceive(TimeSpan timeout, AsyncCallback callback, object state);
		public abstract Message OnEndReceive(IAsyncResult result);
	}
}
