using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using Sysalin.Utils;
using System.ServiceModel;
using System.Threading;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Asynchronous message output pipe that dispatches messages among all connections from the remote site
    /// </summary>
    internal abstract class MessageOutputBase<T> : MessageOutput
    {
        /// <summary>
        /// Asynchronous message result
        /// </summary>
        protected class AsyncMessageResult : IAsyncResult
        {
            #region Fields

            /// <summary>
            /// Manual reset, so every thread blocked in WaitForAccess or End is released and the
            /// handle stays signaled until the next Init.
            /// </summary>
            ManualResetEvent _waitHandle = new ManualResetEvent(false);
            TimeoutHelper _timeoutHelper = new TimeoutHelper();

            public bool _synchronous;

            /// <summary>
            /// Link for the singly linked free list of pooled results.
            /// </summary>
            public AsyncMessageResult next;

            AsyncCallback _callback;
            object _state;
            bool _completed;
            bool _completedSynchronously;
            /// <summary>
            /// Set by every Init. Cleared only when ProceedNextSend starts a queued send, so a send
            /// that waited in the queue does not report CompletedSynchronously.
            /// </summary>
            public bool _current;
            Exception _error;

            T _message;

            MessageOutputBase<T> _messageOutput;

            #endregion
            #region Construction

            /// <summary>
            /// Default constructor
            /// </summary>
            /// <param name="messageTransfer">Message transfer through which the message is transferred</param>
            public AsyncMessageResult(MessageOutputBase<T> messageTransfer)
            {
                _messageOutput = messageTransfer;
            }

            #endregion
            #region Implementation 

            #region Properties

            /// <summary>
            /// Message to transfer asynchronously
            /// </summary>
            public T Message
            {
                get
                {
                    return _message;
                }
            }

            /// <summary>
            /// Timeout
            /// </summary>
            public TimeoutHelper Timeout
            {
                get
                {
                    return _timeoutHelper;
                }
            }

            /// <summary>
            /// Async result state
            /// </summary>
            public object AsyncState
            {
                get
                {
                    return _state;
                }
            }

            /// <summary>
            /// Async event
            /// </summary>
            public WaitHandle AsyncWaitHandle
            {
                get
                {
                    return _waitHandle;
                }
            }

            /// <summary>
            /// Completed synchronously - only while the result is still the current one
            /// </summary>
            public bool CompletedSynchronously
            {
                get
                {
                    // For example, a queued send whose transport finished inline still reports
                    // false, because the caller's BeginSend had already returned.
                    return _current & _completedSynchronously;
                }
            }

            /// <summary>
            /// Returns true if item send operation is completed for this result
            /// </summary>
            public bool IsCompleted
            {
                get
                {
                    return _completed;
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Initialize
            /// </summary>
            /// <param name="message">Message for the operation</param>
            /// <param name="timeout">Operation timeout</param>
            /// <param name="callback">Callback</param>
            /// <param name="state">Calback state</param>
            /// <param name="complete">Operation completed</param>
            /// <param name="completedSynchronously">Operation completed synchronously</param>
            public void Init(T message, TimeSpan timeout, AsyncCallback callback, object state, bool complete,
                        bool completedSynchronously)
            {
                _timeoutHelper.Init(timeout);

                _synchronous = false;
                _current = true;
                _message = message;
                _callback = callback;
                _state = state;
                _completed = complete;
                _completedSynchronously = completedSynchronously;

                _waitHandle.Reset();
            }

            /// <summary>
            /// Initialize instance
            /// </summary>
            /// <param name="timeout">Operation timeout</param>
            /// <param name="callback">Result callback</param>
            /// <param name="state">Result state</param>
            public void Init(TimeSpan timeout, AsyncCallback callback, object state)
            {
                _synchronous = false;
                _message = default(T);
                _current = true;
                _completed = false;
                _completedSynchronously = false;

                _timeoutHelper.Init(timeout);
                _callback = callback;
                _state = state;

                _waitHandle.Reset();
            }

            /// <summary>
            /// Initialize the instance for the synchronous send
            /// </summary>
            /// <param name="timeout">Send operation timeout</param>
            public void InitSync(TimeSpan timeout)
            {
                _synchronous = true;
                _message = default(T);
                _current = true;
                _completed = false;
                _completedSynchronously = false;

                _timeoutHelper.Init(timeout);
                _callback = null;
                _state = null;

                _waitHandle.Reset();
            }

            /// <summary>
            /// Complete with successful result
            /// </summary>
            /// <param name="synchronously">completed synchronously</param>
            public void Complete(bool synchronously)
            {
                _completedSynchronously = synchronously;

                _completed = true;

                // if we have callback - call it
                if (_callback != null)
                {
                    try
                    {
                        // Callback exceptions are swallowed so the wait handle below is still set
                        // and waiters are not left blocked.
                        _callback(this);
                    }
                    catch
                    {
 
                    }
                }

                _waitHandle.Set();
            }

            /// <summary>
            /// Complete with error
            /// </summary>
            /// <param name="exception">Exception that occured when completing operation</param>
            /// <param name="synchronously">Operation was completed synchronously</param>
            public void Error(Exception exception, bool synchronously)
            {
                _error = exception;
                _completedSynchronously = synchronously;

                _completed = true;

                // if we have callback - call it
                if (_callback != null)
                {
                    try
                    {
                        // Same as Complete: a throwing callback must not prevent the handle from
                        // being set.
                        _callback(this);
                    }
                    catch
                    {
                    }
                }

                _waitHandle.Set();
            }

            /// <summary>
            /// Wait until the operation gets access
            /// </summary>
            public void WaitForAccess()
            {
                // Returns at once if the result was already completed. Otherwise it blocks until
                // ProceedNextSend hands this synchronous send its turn or Abort fails it.
                if (!_completed)
                    _waitHandle.WaitOne();
            }

            /// <summary>
            /// End the operation 
            /// </summary>
            public void End()
            {
                // Blocks until completion, then rethrows any stored error. The fields are cleared
                // only when there was no error.
                if (!_completed)
                    _waitHandle.WaitOne();

                if (_error != null)
                    throw _error;

                _message = default(T);
                _callback = null;
                _error = null;
                _state = null;
            }

            #endregion

            #endregion
        }

        #region Declarations

        /// <summary>
        /// The lock on this queue also guards _currentSend and _pool. At most one send is in
        /// progress (_currentSend); the rest wait here in FIFO order.
        /// </summary>
        Queue<AsyncMessageResult> _outputQueue = new Queue<AsyncMessageResult>();

        AsyncMessageResult _currentSend = null;

        /// <summary>
        /// Signaled while nothing is queued or in flight. Close waits on it before aborting.
        /// </summary>
        AutoResetEvent _outputQueueEmpty = new AutoResetEvent(true);

        AsyncMessageResult _pool;

        AsyncCallback _onSendComplete;

        #endregion
        #region Construction

        /// <summary>
        /// Default constructor
        /// </summary>
        public MessageOutputBase()
        {
            _onSendComplete = OnSentMessage;

            // Prefills 16 results. When the pool is empty, TakeAsyncResult creates new ones on
            // demand.
            for (int i = 0; i < 16; i++)
            {
                AsyncMessageResult b = new AsyncMessageResult(this);
                b.next = _pool;
                _pool = b;
            }
        }

        #endregion
        #region Protected methods

        /// <summary>
        /// Create async message for the specified message / envelope
        /// </summary>
        protected abstract T CreateAsyncMessage(Message message);

        /// <summary>
        /// Rise to begin send message.
        /// </summary>
        /// <param name="message">Message to be sent</param>
        /// <param name="timeout">Operation timeout</param>
        /// <param name="callback">Callback to be used when the operation completes</param>
        /// <param name="state">State for the callback</param>
        /// <returns></returns>
        protected abstract IAsyncResult OnBeginSend(T message, TimeoutHelper timeout, AsyncCallback callback, Object state);

        /// <summary>
        /// Rise to end the Begin/End asynchronous send operation.
        /// </summary>
        /// <param name="result">Result returned from BeginSend</param>
        protected abstract void OnEndSend(IAsyncResult result);

        /// <summary>
        /// Rise to send the message synchronously
        /// </summary>
        /// <param name="message">Message to be send</param>
        /// <param name="timeout">Operation timeout</param>
        protected abstract void OnSend(T message, TimeoutHelper timeout);

        #endregion
        #region Implementation

        #region Methods

        /// <summary>
        /// Begin send the message
        /// </summary>
        /// <param name="message">Message to be sent</param>
        /// <param name="timeout">Operation timeout</param>
        /// <param name="callback">Callback to be called when the operation completes</param>
        /// <param name="state">State for the callback</param>
        /// <returns>Asynchronous result</returns>
        public override IAsyncResult BeginSend(Message message, TimeSpan timeout, AsyncCallback callback, object state)
        {
            AsyncMessageResult result;
            // The message is created outside the lock so that work does not hold up other senders.
            T _asyncMessage = CreateAsyncMessage(message);

            lock (_outputQueue)
            {
                // first take result from the pool
                result = TakeAsyncResult();
                result.Init(_asyncMessage, timeout, callback, state, false, false);

                // With no send in progress, this result becomes current and is started outside the
                // lock. Otherwise it stays queued until ProceedNextSend starts it.
                if (_currentSend == null)
                {
                    _currentSend = result;
                    _outputQueueEmpty.Reset();
                }
                else
                {
                    _outputQueue.Enqueue(result);
                    return result;
                }
            }

            // The result travels as the async state so OnSentMessage can recover it and move the
            // queue on.
            try
            {
                OnBeginSend(_asyncMessage, new TimeoutHelper(timeout), _onSendComplete, result);
            }
            catch
            {
                ProceedNextSend(GetNextSend());
                throw;
            }

            return result;
        }

        /// <summary>
        /// End begin send call
        /// </summary>
        public override void EndSend(System.IAsyncResult result)
        {
            AsyncMessageResult asyncResult = (AsyncMessageResult)result;
            asyncResult.End();
        }

        /// <summary>
        /// Send the message synchronously
        /// </summary>
        /// <param name="message">Message to be sent</param>
        /// <param name="timeout">Send timeout</param>
        public override void Send(Message message, TimeSpan timeout)
        {
            AsyncMessageResult result = null;
            T _asyncMessage = CreateAsyncMessage(message);

            lock (_outputQueue)
            {
                result = TakeAsyncResult();

                // With nothing in flight, the caller sends immediately. Otherwise InitSync marks
                // the result synchronous, so ProceedNextSend only wakes it instead of beginning a
                // send for it.
                if (_currentSend == null)
                {
                    result.InitSync(timeout);
                    _currentSend = result;
                    _outputQueueEmpty.Reset();
                }
                else
                {
                    result.InitSync(timeout);
                    _outputQueue.Enqueue(result);
                }
            }

            if (result == _currentSend)
            {
                SendSynchronously(_asyncMessage, result.Timeout);

                lock (_outputQueue)
                {
                    Return(_currentSend);
                }
            }
            else
            {
                // Blocks until the previous send hands over; the actual send then runs on this
                // caller's thread.
                result.WaitForAccess();
                // Rethrows the error if the result was failed instead of being handed its turn.
                result.End();
                SendSynchronously(_asyncMessage, result.Timeout);

                lock (_outputQueue)
                {
                    Return(result);
                }
            }
        }

        void SendSynchronously(T message, TimeoutHelper timeout)
        {
            try
            {
                OnSend(message, timeout);
            }
            finally
            {
                // Hands the pipe to the next queued item once this send returns or fails.
                ProceedNextSend(GetNextSend());
            }
        }

        /// <summary>
        /// Message transfer has been completed - check rest of messages.
        /// </summary>
        /// <param name="result">Completed transfer result</param>
        void OnSentMessage(IAsyncResult result)
        {
            // This is the AsyncMessageResult passed as state when the send was begun.
            AsyncMessageResult completedResult = (AsyncMessageResult)result.AsyncState;
            bool synchronously = result.CompletedSynchronously;
            AsyncMessageResult continueResult = null;
            bool failed = false;

            try
            {
                OnEndSend(result);
            }
            catch (Exception exception)
            {
                completedResult.Error(exception, synchronously);
                failed = true;
            }

            // The next send is taken from the queue before this result's callback runs.
            continueResult = GetNextSend();
            if (!failed)
                completedResult.Complete(synchronously);

            ProceedNextSend(continueResult);
        }

        /// <summary>
        /// Get next item to send
        /// </summary>
        /// <returns>Null - no items to send, otherwise next item to send</returns>
        AsyncMessageResult GetNextSend()
        {
            AsyncMessageResult result = null;

            lock (_outputQueue)
            {
                if (_outputQueue.Count != 0)
                {
                    // Skips entries that are already completed, such as ones failed by Abort.
                    do
                    {
                        result = _outputQueue.Dequeue();
                    }
                    while (result.IsCompleted && _outputQueue.Count > 0);

                    if (!result.IsCompleted)
                    {
                        _currentSend = result;
                        // A pending item becomes current, so Close has to keep waiting.
                        _outputQueueEmpty.Reset();
                    }
                    else
                    {
                        result = null;
                        _currentSend = null;
                    }
                }
                else
                    _currentSend = null;
            }

            return result;
        }

        /// <summary>
        /// Proceed with next possible send operation
        /// </summary>
        /// <param name="next">Next send operation or null if there's no next send</param>
        void ProceedNextSend(AsyncMessageResult next)
        {
            if (next != null)
            {
                if (!next._synchronous)
                {
                    try
                    {
                        next._current = false;
                        // GetNextSend has already made next the current send, so _currentSend is
                        // the same object here.
                        OnBeginSend(_currentSend.Message, _currentSend.Timeout, _onSendComplete, _currentSend);
                    }
                    catch (Exception exception)
                    {
                        next.Error(exception, false);
                        ProceedNextSend(GetNextSend());
                    }
                }
                else
                {
                    // For a synchronous waiter this only releases WaitForAccess; the caller then
                    // performs the send itself.
                    next.Complete(true);
                }
            }
            else
                _outputQueueEmpty.Set();
        }

        #region Results

        /// <summary>
        /// Callers must hold the _outputQueue lock, because the pool is not otherwise synchronized.
        /// </summary>
        AsyncMessageResult TakeAsyncResult()
        {
            if (_pool != null)
            {
                AsyncMessageResult ret = _pool;
                _pool = _pool.next;
                return ret;
            }
            else
                return new AsyncMessageResult(this);
        }

        void Return(AsyncMessageResult result)
        {
            if (result != null)
                result.next = _pool;
        }

        #endregion

        #endregion

        #endregion

        public override void Close(TimeSpan timeout)
        {
            // Waits at most the timeout for the queue to drain, then fails whatever is still
            // queued.
            WaitHandleHelper.WaitOne(_outputQueueEmpty, timeout);
            Abort();
        }

        public override void Abort()
        {
            // Each still-queued result is failed so its waiters wake and End throws a
            // CommunicationException.
            AsyncMessageResult[] pending;
            lock (_outputQueue)
            {
                pending = _outputQueue.ToArray();
            }

            foreach (AsyncMessageResult result in pending)
                result.Error(new CommunicationException("Channel was aborted by local side."), false);
        }
    }
}
