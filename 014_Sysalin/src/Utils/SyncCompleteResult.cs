using System;
using System.Threading;

namespace Sysalin.Utils
{
    /// <summary>
    /// An IAsyncResult for an operation that is already complete when Begin returns. Context carries
    /// what End needs (the stream of an upgrade, for example).
    /// </summary>
    internal class SyncCompleteResult : IAsyncResult
    {
        ManualResetEvent _waitHandle;

        public SyncCompleteResult()
            : this(null, true)
        {
        }

        public SyncCompleteResult(object state, bool completedSynchronously)
        {
            AsyncState = state;
            CompletedSynchronously = completedSynchronously;
        }

        public object Context { get; set; }

        /// <summary>
        /// Reuses the result for a new call that completed at once, and runs its callback.
        /// </summary>
        public void Complete(AsyncCallback callback, object state)
        {
            AsyncState = state;
            if (callback != null) callback(this);
        }

        public object AsyncState { get; private set; }

        public bool CompletedSynchronously { get; private set; }

        public bool IsCompleted
        {
            get { return true; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get
            {
                if (_waitHandle == null) _waitHandle = new ManualResetEvent(true);
                return _waitHandle;
            }
        }
    }
}
