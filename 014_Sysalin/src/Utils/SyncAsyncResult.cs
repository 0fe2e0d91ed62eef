using System;
using System.Threading;

namespace Sysalin.Utils
{
    /// <summary>
    /// Reusable IAsyncResult: Init readies it, OnFault records an error and OnCompleted signals.
    /// End waits if needed, then rethrows any recorded error.
    /// </summary>
    internal class SyncAsyncResult : IAsyncResult
    {
        /// <summary>
        /// Created already signalled and shared by every result that completes before anyone asks
        /// for a wait handle, so such results allocate no event of their own.
        /// </summary>
        internal static readonly ManualResetEvent __globalCompleteWaitHandle = new ManualResetEvent(true);

        protected ManualResetEvent _waitHandle;
        protected AsyncCallback _callback;
        protected Object _state;
        protected bool _isCompleted;
        protected bool _isCompletedSynchronously;

        private Exception _error;
        protected TimeoutHelper _timeoutHelper;

        public SyncAsyncResult()
        {
            _timeoutHelper = new TimeoutHelper();
            _waitHandle = null;
        }
               
        public void Init(AsyncCallback callback, Object state, int timeout)
        {
            _isCompletedSynchronously = false;
            _isCompleted = false;
            _timeoutHelper.Init(timeout);
            _callback = callback;
            _state = state;
            _waitHandle = null;
            _error = null;
        }

        public virtual void End()
        {
            if (!_isCompleted)
            {
                // Only waits while not completed. A wait that runs past the remaining timeout is
                // recorded as a TimeoutException and thrown below.
                if (!AsyncWaitHandle.WaitOne((int)(_timeoutHelper.MillisecondsRemaining), false))
                {
                    _error = new TimeoutException();
                }
            }

            if (_error != null)
                throw _error;
        }

        /// <summary>
        /// Only records the error. OnCompleted must still be called to run the callback and release
        /// waiters.
        /// </summary>
        public void OnFault(Exception e)
        {
            _error = e;
        }

        public void OnCompleted(bool synchronously)
        {
            _isCompletedSynchronously = synchronously;
            _isCompleted = true;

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
            SignalWaitHandle(ref _waitHandle);
        }

        /// <summary>
        /// Sets the wait handle a waiter already took; without one, the global completed handle
        /// takes its place, so a handle created at the same time is never left unset.
        /// </summary>
        internal static void SignalWaitHandle(ref ManualResetEvent waitHandle)
        {
            ManualResetEvent existing = Interlocked.CompareExchange(ref waitHandle, __globalCompleteWaitHandle, null);
            if (existing != null)
                existing.Set();
        }

        /// <summary>
        /// Creates the wait handle once, in the signalled state if completion already happened;
        /// when another thread stored one first, that one is kept and handed out.
        /// </summary>
        internal static ManualResetEvent CreateWaitHandle(ref ManualResetEvent waitHandle, bool isCompleted)
        {
            ManualResetEvent handle = new ManualResetEvent(isCompleted);
            ManualResetEvent existing = Interlocked.CompareExchange(ref waitHandle, handle, null);
            if (existing != null)
            {
                handle.Close();
                return existing;
            }
            return handle;
        }

        public Object AsyncState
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

                // Created lazily, in the signalled state if completion already happened, so late
                // callers never block.
                return CreateWaitHandle(ref _waitHandle, _isCompleted);
            }
        }

        public bool CompletedSynchronously
        {
            get
            {
                return _isCompletedSynchronously;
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
