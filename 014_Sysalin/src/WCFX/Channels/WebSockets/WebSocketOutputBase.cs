/*
 * Sends messages on a WebSocket so that at most one worker at a time runs OnSend for asynchronous
 * requests. BeginSend either starts a worker on the thread pool, or on a dedicated ExtendedThread
 * if queuing fails, or queues the request behind the running worker. The worker drains the queue
 * before it exits. Send runs OnSend on the caller's thread and tracks in-flight calls with a
 * counter and a reset event that Close waits on. Pooled AsyncMessageResult objects carry each
 * message context, timeout, callback and completion state; subclasses provide CreateMessageContext
 * and OnSend.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Sysalin.Utils;
using Sysalin.WebSockets;

namespace Sysalin.WCFX.Channels.WebSockets
{
	/// <summary>
	/// Sends encoded messages over WebSocket connection.
	/// </summary>
	abstract class WebSocketOutputBase<T> : MessageOutput
	{
		/// <summary>
		/// With one worker, queued asynchronous sends leave in the order BeginSend received them.
		/// </summary>
		private const int					__maxSendingThreads = 1;

		private MessageEncoder				_messageEncoder;
		private int							_maxMessageSize;
		/// <summary>
		/// Head of a singly linked free list threaded through AsyncMessageResult.next and guarded
		/// by _lock.
		/// </summary>
		private AsyncMessageResult			_pool;
		/// <summary>
		/// Counts Send calls in progress; when the count drops back to zero, _outputQueueEmpty is
		/// signalled.
		/// </summary>
		private int							_sendCount;
		private int							_sendingThreads;
		private readonly object             _lock;
		private Queue<AsyncMessageResult>   _outputQueue;
		private ManualResetEvent            _outputQueueEmpty;
		protected BufferManager				_bufferManager;

		protected abstract T CreateMessageContext(Message message);

		protected abstract void OnSend(T messageContext, TimeoutHelper timeout);

		public WebSocketOutputBase(MessageEncoder messageEncoder, BufferManager bufferManager, Int32 maxMessageSize)
		{
			_sendingThreads     = 0;
			_lock				= new Object();
            _outputQueue        = new Queue<AsyncMessageResult>();
            // The event starts signalled, so Close does not wait when no synchronous send has run.
            _outputQueueEmpty   = new ManualResetEvent(true);

			_messageEncoder = messageEncoder;
			_bufferManager  = bufferManager;
			_maxMessageSize = maxMessageSize;
		}

		protected ArraySegment<Byte> EncodeMassage(Message message)
		{
			return _messageEncoder.WriteMessage(message, _maxMessageSize, _bufferManager);
		}

		protected void EncodeMessage(Message message, System.IO.Stream stream)
		{
			_messageEncoder.WriteMessage(message, stream);
		}

		/// <summary>
		/// Pops a pooled result when one is available and otherwise allocates a new one bound to
		/// this output.
		/// </summary>
		private AsyncMessageResult TakeAsyncResult()
		{
			lock (_lock)
			{
				if (_pool == null)
				{
                    return new AsyncMessageResult(this);
				}
				else
				{
					AsyncMessageResult result = _pool;
					_pool       = _pool.next;
					return result;
				}
			}
		}

		/// <summary>
		/// Pushes the result onto the free list; a null result is ignored.
		/// </summary>
		private void Return(AsyncMessageResult result)
		{
			lock (_lock)
			{
				if (result != null)
				{
					result.next = _pool;
					_pool = result;
				}
			}
		}

		#region MessageOutput Members

		public override void Close(TimeSpan timeout)
		{
            // Waits up to the timeout for in-flight Send calls to finish, then fails whatever is
            // still queued through Abort.
            WaitHandleHelper.WaitOne(_outputQueueEmpty, timeout);
            Abort();
		}

		public override void Abort()
		{
			AsyncMessageResult[] faultedResults;

			// Pending results are copied and cleared under the lock but failed outside it, so user
			// callbacks never run while _lock is held; a request that a worker is already sending
			// is not affected.
			lock (_lock)
			{
				if (_outputQueue.Count != 0)
				{
					faultedResults  = _outputQueue.ToArray();
					_outputQueue.Clear();
				}
				else return;
			}

			foreach (AsyncMessageResult result in faultedResults)
			{
				result.Error(new CommunicationException("Channel was aborted by local side."), false);
			}
		}

		public override IAsyncResult BeginSend(Message message, TimeSpan timeout, AsyncCallback callback, Object state)
		{
			AsyncMessageResult asyncResult = TakeAsyncResult();
			// The result is initialised as not completed before it becomes visible to any worker.
			asyncResult.Init(CreateMessageContext(message), timeout, callback, state, false, false);

			lock (_lock)
			{
				// Example: the first BeginSend sees zero workers and starts one, raising the count
				// to one. A second BeginSend arriving during that send sees one worker and is
				// queued, and the same worker picks it up next.
				if (_sendingThreads >= __maxSendingThreads)
				{
					_outputQueue.Enqueue(asyncResult);
				}
				else
				{
                    // OnBeginBatch runs under the lock before the worker starts; OnEndBatch runs
                    // when that worker exits.
                    OnBeginBatch();
					_sendingThreads++;
					// QueueUserWorkItem returns false when the pool cannot take the item, so a
					// dedicated thread is started instead.
					if (!ThreadPool.QueueUserWorkItem(SendWork, asyncResult))
					{
						ExtendedThread thread = new ExtendedThread(SendWork);
						thread.Start(asyncResult);
					}
				}
			}

			return asyncResult;
		}

		private void SendWork(Object state)
		{
			AsyncMessageResult asyncResult = (AsyncMessageResult)state;

            try
            {
                do
                {
                    try
                    {
                        // A result already marked completed is skipped instead of being sent.
                        if (!asyncResult.IsCompleted)
                        {
                            OnSend(asyncResult.Message, asyncResult.Timeout);
                            asyncResult.Complete(false);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is traced and delivered to that request's result, and the loop
                        // goes on, so one failed send does not stop the queued ones.
                        System.Diagnostics.TraceExtensions.TraceError(ex.Message);
                        asyncResult.Error(ex, false);
                    }

                    lock (_lock)
                    {
                        asyncResult = null;

                        while (_outputQueue.Count > 0)
                        {
                            asyncResult = _outputQueue.Dequeue();

                            if (!asyncResult.IsCompleted)
                            {
                                break;
                            }
                            else
                            {
                                asyncResult = null;
                            }
                        }

                        // The worker count drops only when the queue is empty, under the same lock
                        // BeginSend uses. A request that BeginSend queued because a worker was
                        // running is therefore always dequeued by that worker.
                        if (asyncResult == null) _sendingThreads--;
                    }
                }
                while (asyncResult != null);
            }
		    finally
            {
                // Runs once per worker run, even if the loop throws.
                OnEndBatch(); 
            }
		}

		public override void EndSend(IAsyncResult result)
		{
			AsyncMessageResult asyncResult = (AsyncMessageResult)result;
			// Blocks until the request finishes and rethrows any error stored by the worker.
			asyncResult.End();
		}

		public override void Send(Message message, TimeSpan timeout)
		{
			Interlocked.Increment(ref _sendCount);
			// Example: two overlapping Send calls take the counter from 0 to 1 to 2. The first to
			// finish brings it to 1 and the event stays reset; the second brings it to 0 and sets
			// the event.
			_outputQueueEmpty.Reset();

            try
            {
                AsyncMessageResult asyncResult = TakeAsyncResult();
            
                asyncResult.Init(CreateMessageContext(message), timeout, null, this, false, false);
			    OnSend(asyncResult.Message, asyncResult.Timeout);

                // The result goes back to the free list only after OnSend returns normally.
                Return(asyncResult);
			}
            finally
            {
                if (Interlocked.Decrement(ref _sendCount) == 0) _outputQueueEmpty.Set();
            }
		}

		#endregion
        #region Protected Methods

        protected virtual void OnBeginBatch()
        {
        }

        protected virtual void OnEndBatch()
        {
        }

        #endregion

		protected class AsyncMessageResult : IAsyncResult
		{
			public Boolean				_synchronous;
			public AsyncMessageResult   next;

            private AsyncCallback       _callback;
            private Object              _state;
            private Boolean             _completed;
            private Boolean             _completedSynchronously;
            /// <summary>
            /// Reset to true by every Init; CompletedSynchronously is reported only while this flag
            /// is set.
            /// </summary>
            public  Boolean             _current;
            private Exception           _error;
            private T                   _message;
            private WebSocketOutputBase<T> _messageOutput;
            private TimeoutHelper       _timeoutHelper = new TimeoutHelper();
            private ManualResetEvent    _waitHandle = new ManualResetEvent(false);

            public AsyncMessageResult(WebSocketOutputBase<T> messageOutput)
            {
                _messageOutput = messageOutput;
            }

            #region Public Methods

			public void Init(T message, TimeSpan timeout, AsyncCallback callback, Object state,
							 Boolean complete, Boolean completedSynchronously)
			{
                // Every field and the wait handle are reset, so a pooled instance carries nothing
                // over from its previous use.
                _timeoutHelper.Init(timeout);
				_synchronous			= false;
                _current                = true;
                _message                = message;
                _callback               = callback;
                _state                  = state;
                _completed              = complete;
                _completedSynchronously = completedSynchronously;
                _waitHandle.Reset();
			}

			public void Init(TimeSpan timeout, AsyncCallback callback, Object state)
			{
				_synchronous			= false;
				_message                = default(T);
                _current                = true;
				_completed				= false;
				_completedSynchronously	= false;
                _timeoutHelper.Init(timeout);
                _callback               = callback;
                _state                  = state;
                _waitHandle.Reset();
			}

			public void InitSync(TimeSpan timeout)
			{
				_synchronous			= true;
				_message                = default(T);
                _current                = true;
				_completed				= false;
				_completedSynchronously	= false;
                _timeoutHelper.Init(timeout);
                _callback               = null;
                _state                  = null;
                _waitHandle.Reset();
			}

            public void Complete(Boolean synchronously)
            {
                try
                {
                    _completedSynchronously = synchronously;
                    _completed = true;
                    // A throwing callback is swallowed so the sending worker keeps running, and
                    // the wait handle is set only after the callback, so End returns once the
                    // callback has run.
                    if (_callback != null) _callback(this);
                }
                catch { }

                _waitHandle.Set();
            }

            public void Error(Exception exception, Boolean synchronously)
            {
                // The stored exception is rethrown later by End; completion and signalling follow
                // the same order as Complete.
                _error                  = exception;
                _completedSynchronously = synchronously;
                _completed              = true;
                
                if (_callback != null)
                {
                    try { _callback(this); } catch { }
                }

                _waitHandle.Set();
            }

            public void WaitForAccess()
            {
                if(!_completed) _waitHandle.WaitOne();
            }

            public void End()
            {
                if(!_completed) _waitHandle.WaitOne();

                // When an error is thrown, the reference fields are not cleared; on success they
                // are released, so the pooled object no longer holds the message or the callback.
                if (_error != null) throw _error;
                _message    = default(T);
                _callback   = null;
                _error      = null;
                _state      = null;
            }

            #endregion
            #region Properties

			public T Message
			{
				get { return _message; }
			}

			public TimeoutHelper Timeout
			{
				get { return _timeoutHelper; }
			}

            #endregion
            #region IAsyncResult Members

            public Object AsyncState
            {
                get { return _state; }
            }

            public WaitHandle AsyncWaitHandle
            {
                get { return _waitHandle; }
            }

            public Boolean CompletedSynchronously
            {
                get { return _current & _completedSynchronously; }
            }

            public Boolean IsCompleted
            {
                get { return _completed; }
            }
            #endregion
		}
	}
}
