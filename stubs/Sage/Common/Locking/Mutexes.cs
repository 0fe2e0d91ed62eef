// Stand-in for the accounting host's Sage.Common.Locking: machine-wide locks taken for the length of a using block,
// one on the company/configuration databases, one on the isolated storage the host's programs share.
using System;
using System.Threading;

namespace Sage.Common.Locking
{
    public abstract class NamedMutexLock : IDisposable
    {
        private readonly Mutex _mutex;

        protected NamedMutexLock(string name)
        {
            _mutex = new Mutex(false, name);
            try
            {
                _mutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                // The previous holder ended without releasing it: the lock is ours now.
            }
        }

        public void Dispose()
        {
            _mutex.ReleaseMutex();
            _mutex.Dispose();
        }
    }

    public sealed class DatabaseMutex : NamedMutexLock
    {
        public DatabaseMutex() : base("Sage.Common.Locking.DatabaseMutex")
        {
        }
    }

    public sealed class IsolatedStorageMutex : NamedMutexLock
    {
        public IsolatedStorageMutex() : base("Sage.Common.Locking.IsolatedStorageMutex")
        {
        }
    }
}
