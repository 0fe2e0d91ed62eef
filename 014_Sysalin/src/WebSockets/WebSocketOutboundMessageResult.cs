/*
 * Tracks the sending of one message or a batch as an IAsyncResult. Init, reached from either
 * constructor, sets up the batch array, total byte size, timeout and callback. Messages are taken
 * in order through NextMessage, and Complete finishes the operation only once the batch is drained
 * or an error is passed, then runs the callback and signals the wait handle. End blocks for the
 * remaining timeout and rethrows any stored error, and Reset clears the state so the instance can
 * be set up again through Init.
 */
using System;
using System.Threading;
using Sysalin.Utils;
using Sysalin.WCFX.Channels;

namespace Sysalin.WebSockets
{
    internal class WebSocketOutboundMessageResult : IAsyncResult
    {
        /// <summary>
        /// Shared by every instance given TimeSpan.MaxValue, so infinite timeouts need no
        /// allocation of their own.
        /// </summary>
        static TimeoutHelper _globalMaxTimeout = new TimeoutHelper(TimeSpan.MaxValue);

        internal TimeoutHelper _timeoutHelper;

        internal bool _isCompleted;
        private bool _completeSynchronously;
        private WebSocketOutboundMessage[] _batch;
        private int _batchIndex;
        private object _state;
        private ManualResetEvent _waitHandle;
        private AsyncCallback _callback;
        private Exception _error;
        private int _messageSize;

        /// <summary>
        /// The default message is ignored while messages is non-null; a null array falls back to a
        /// single empty message with a null Buffer and Count 0.
        /// </summary>
        public WebSocketOutboundMessageResult(WebSocketOutboundMessage[] messages, TimeSpan timeout, AsyncCallback callback, object state)
        {
            this.Init(default(WebSocketOutboundMessage), messages, timeout, callback, state);
        }

        public WebSocketOutboundMessageResult(WebSocketOutboundMessage message, TimeSpan timeout, AsyncCallback callback, object state)
        {
            this.Init(message, null, timeout, callback, state);
        }

        public void Init(WebSocketOutboundMessage message, WebSocketOutboundMessage[] messages, TimeSpan timeout, AsyncCallback callback, object state)
        {
            if (messages != null)
            {
                _messageSize = 0;
                _batch = messages;
                // Size is the sum of all Counts: messages of 10 and 5 bytes give 15.
                for (int i = 0; i < messages.Length; i++)
                {
                    _messageSize += messages[i].Count;
                }
                _batchIndex = 0;
            }
            else
            {
                // A single message is wrapped in a one-element array so both cases are drained the
                // same way through NextMessage.
                _batch = new[] { message };
                _messageSize = message.Count;
            }

            _isCompleted = false;
            _waitHandle = null;

            if (timeout == TimeSpan.MaxValue)
                _timeoutHelper = _globalMaxTimeout;
            else if (_timeoutHelper == null || _timeoutHelper == _globalMaxTimeout)
                _timeoutHelper = new TimeoutHelper(timeout);
            else
                _timeoutHelper.Init(timeout);

            _callback = callback;
            _error = null;
            _state = state;
        }

        internal void End()
        {
            // If completion lands after the check, the handle is either created already signalled
            // or is the global signalled one, so the wait returns at once.
            if (!_isCompleted)
                if (!WaitHandleHelper.WaitOne(this.AsyncWaitHandle, (int)_timeoutHelper.MillisecondsRemaining))
                    throw new TimeoutException();

            if (_error != null)
                throw _error;
        }

        public void Complete(Exception e, bool completeSynchronously)
        {
            _error = e;
            // Without an error, completion waits until every message has been taken: for a batch
            // of 3, calls after the first and second NextMessage return here and only the call
            // after the third completes; an error ends the operation at once.
            if (_error == null && _batch != null && _batchIndex < _batch.Length)
            {
                return;
            }

            _isCompleted = true;
            _completeSynchronously = completeSynchronously;

            // Even if we crash on a background thread
            //      it's not the application's problem.
            //      it's a problem with the library
            if (_callback != null)
            {
                try
                {
                    _callback(this);
                }
                catch
                {
                }
            }

            // Use global wait handle in the case of syncrounous completions in order
            // to prevent the wait handle from being allocated needlessly. All concurrent
            // accessors will receive the global manual reset event.
            SyncAsyncResult.SignalWaitHandle(ref _waitHandle);
        }

        /// <summary>
        /// _timeoutHelper is kept, so the next Init re-initialises that same helper instead of
        /// allocating one.
        /// </summary>
        public void Reset()
        {
            _messageSize = 0;
            _batch = null;
            _batchIndex = 0;
            _isCompleted = false;
            _completeSynchronously = false;
            _waitHandle = null;
            _callback = null;
            _error = null;
            _state = null;
        }

        /// <summary>
        /// Counts messages not yet taken: a batch of 3 after one NextMessage reports 2.
        /// </summary>
        public int BatchCount
        {
            get
            {
                if (_batch == null)
                    return 0;
                else
                    return _batch.Length - _batchIndex;
            }
        }

        /// <summary>
        /// Fixed at Init; it does not shrink as messages are taken.
        /// </summary>
        public int Size
        {
            get
            {
                return _messageSize;
            }
        }

        public bool HasMoreMessages
        {
            get
            {
                return _batch != null && _batchIndex < _batch.Length;
            }
        }

        public WebSocketOutboundMessage NextMessage()
        {
            // Returns the current message and then advances the index, so each message is handed
            // out once.
            if (_batch != null && _batchIndex < _batch.Length)
                return _batch[_batchIndex++];

            throw new InvalidOperationException("No more messages in the batch to be sent.");
        }

        public object AsyncState
        {
            get
            {
                return _state;
            }
        }

        public WaitHandle AsyncWaitHandle
        {
            get
            {
                if (_waitHandle != null)
                    return _waitHandle;

                // Created lazily and already signalled if completion has happened; racing callers
                // all receive the same handle.
                return SyncAsyncResult.CreateWaitHandle(ref _waitHandle, _isCompleted);
            }
        }

        public bool CompletedSynchronously
        {
            get
            {
                return _completeSynchronously;
            }
        }

        public bool IsCompleted
        {
            get
            {
                return _isCompleted;
            }
        }
    }
}
