using System;
using System.Threading;

namespace Sysalin.Utils
{
    /// <summary>
    /// An asynchronous operation that runs OnWork on a thread-pool thread once Start is called; a
    /// failure of OnWork is kept and rethrown by End, which waits at most the timeout given to Init.
    /// </summary>
    internal abstract class ThreadPoolAsyncResultBase : SyncAsyncResult
    {
        static readonly WaitCallback __work = new WaitCallback(Work);

        protected abstract void OnWork();

        public void Start()
        {
            _waitHandle = new ManualResetEvent(false);
            if (!ThreadPool.QueueUserWorkItem(__work, this))
            {
                ExtendedThread thread = new ExtendedThread(__work);
                thread.Start(this);
            }
        }

        static void Work(object state)
        {
            ThreadPoolAsyncResultBase result = (ThreadPoolAsyncResultBase)state;
            try
            {
                result.OnWork();
            }
            catch (Exception e)
            {
                result.OnFault(e);
            }
            result.OnCompleted();
        }

        /// <summary>
        /// Runs when OnWork has finished (or failed); completes the result.
        /// </summary>
        protected virtual void OnCompleted()
        {
            OnCompleted(false);
        }
    }
}
