using System.Collections.Generic;
using System.Threading;

namespace Sysalin.Utils
{
    /// <summary>
    /// A lock that lets its waiters in the order they came (first in, first out). It is not bound to
    /// a thread: Exit may run on another thread than Enter.
    /// </summary>
    internal sealed class WaitQueue
    {
        readonly Queue<ManualResetEvent> _waiters = new Queue<ManualResetEvent>();
        bool _taken;

        /// <summary>
        /// Returns false when the lock was not had within the timeout (Timeout.Infinite waits for
        /// ever).
        /// </summary>
        public bool Enter(int millisecondsTimeout)
        {
            ManualResetEvent wait;
            lock (_waiters)
            {
                if (!_taken)
                {
                    _taken = true;
                    return true;
                }
                wait = new ManualResetEvent(false);
                _waiters.Enqueue(wait);
            }

            if (wait.WaitOne(millisecondsTimeout, false)) return true;

            lock (_waiters)
            {
                // Handed over while the wait timed out: the lock is ours after all.
                if (wait.WaitOne(0, false)) return true;
                Queue<ManualResetEvent> rest = new Queue<ManualResetEvent>();
                foreach (ManualResetEvent e in _waiters)
                    if (e != wait) rest.Enqueue(e);
                _waiters.Clear();
                foreach (ManualResetEvent e in rest) _waiters.Enqueue(e);
            }
            return false;
        }

        public void Exit()
        {
            lock (_waiters)
            {
                if (_waiters.Count > 0) _waiters.Dequeue().Set();
                else _taken = false;
            }
        }
    }
}
