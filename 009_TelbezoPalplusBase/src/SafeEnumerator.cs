using System.Collections;
using System.Collections.Generic;
using System.Threading;
using NLog;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Holds the given lock for the life of the enumerator, so the caller must dispose it, as
    /// foreach does, or the lock stays held.
    /// </summary>
    public class SafeEnumerator<T> : IEnumerator<T>
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(SafeEnumerator<T>).FullName);
        private readonly IEnumerator<T> innerEnumerator;
        private readonly object lockObject;
        private readonly bool lockTaken;

        public SafeEnumerator(IEnumerator<T> innerEnumerator, object lockObject)
        {
            this.innerEnumerator = innerEnumerator;
            this.lockObject = lockObject;

            // Enter waits while another thread holds the lock, so enumeration never proceeds
            // unguarded; lockTaken records whether the lock was acquired.
            Monitor.Enter(lockObject, ref lockTaken);

            if (!lockTaken)
            {
                logger.Warn("No lock acquired - 'safe'-iterator is completely unsafe.");
            }
        }

        public T Current
        {
            get { return innerEnumerator.Current; }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public void Dispose()
        {
            // Exit only when the lock was taken, since Monitor.Exit throws
            // SynchronizationLockException if this thread does not own the lock.
            if (lockTaken)
            {
                Monitor.Exit(lockObject);
            }
        }

        public bool MoveNext()
        {
            return innerEnumerator.MoveNext();
        }

        public void Reset()
        {
            innerEnumerator.Reset();
        }
    }
}
