using System.Collections.Generic;

namespace Sysalin.Utils
{
    /// <summary>
    /// A thread-safe pool of reusable instances. TakeFromInstance returns false when the pool is
    /// empty (the caller creates a new instance); ReturnToInstance keeps at most MaxCount instances.
    /// </summary>
    internal class SynchronizedObjectPool<T> where T : class
    {
        readonly Stack<T> _items = new Stack<T>();

        public SynchronizedObjectPool()
        {
            MaxCount = 64;
        }

        public int MaxCount { get; set; }

        public bool TakeFromInstance(out T item)
        {
            lock (_items)
            {
                if (_items.Count > 0)
                {
                    item = _items.Pop();
                    return true;
                }
            }
            item = null;
            return false;
        }

        public void ReturnToInstance(T item)
        {
            if (item == null) return;
            lock (_items)
            {
                if (_items.Count < MaxCount) _items.Push(item);
            }
        }
    }
}
