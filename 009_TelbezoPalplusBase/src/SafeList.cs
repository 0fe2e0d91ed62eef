/*
 * Wraps a List<T> so each member runs while holding a lock. GetEnumerator hands out SafeEnumerator
 * instances that hold the same lock from creation until disposal, so a foreach blocks other
 * threads for its whole duration. ForEach and Exists walk the items under a single acquisition of
 * the lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Synchronized, thread-safe list implementation. Locks to synchronize
    /// every access.
    /// </summary>
    public class SafeList<T> : IList<T>, IDisposable
    {
        /// <summary>
        /// Static, so every SafeList with the same T shares this one lock, and an operation on one
        /// such list blocks operations on all the others.
        /// </summary>
        private static readonly object lockObject = new object();
        private readonly List<T> innerList;
        private bool isDisposed;

        public SafeList()
        {
            innerList = new List<T>();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empties the wrapped list once; a second call returns at the isDisposed check. Other
        /// members do not consult isDisposed.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (isDisposed) return;
            if (disposing && innerList != null)
            {
                innerList.Clear();
            }
            isDisposed = true;
        }

        public int Count
        {
            get
            {
                lock (lockObject)
                {
                    return innerList.Count;
                }
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public T this[int index]
        {
            get
            {
                lock (lockObject)
                {
                    // An index outside 0..Count-1 throws ArgumentOutOfRangeException from the
                    // inner list; the lock is still released, since lock exits in a finally.
                    return innerList[index];
                }
            }
            set
            {
                lock (lockObject)
                {
                    innerList[index] = value;
                }
            }
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            // The lock is taken here, when the enumerator is created, not on the first MoveNext.
            // It is held until the enumerator is disposed, which foreach does on exit.
            return new SafeEnumerator<T>(innerList.GetEnumerator(), lockObject);
        }

        public void Add(T item)
        {
            lock (lockObject)
            {
                innerList.Add(item);
            }
        }

        public void Clear()
        {
            lock (lockObject)
            {
                innerList.Clear();
            }
        }

        public bool Contains(T item)
        {
            lock (lockObject)
            {
                return innerList.Contains(item);
            }
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            lock (lockObject)
            {
                innerList.CopyTo(array, arrayIndex);
            }
        }

        public bool Remove(T item)
        {
            lock (lockObject)
            {
                return innerList.Remove(item);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return new SafeEnumerator<T>(innerList.GetEnumerator(), lockObject);
        }

        public int IndexOf(T item)
        {
            lock (lockObject)
            {
                return innerList.IndexOf(item);
            }
        }

        public void Insert(int index, T item)
        {
            lock (lockObject)
            {
                innerList.Insert(index, item);
            }
        }

        public void RemoveAt(int index)
        {
            lock (lockObject)
            {
                innerList.RemoveAt(index);
            }
        }

        public void ForEach(Action<T> action)
        {
            lock (lockObject)
            {
                // Runs action with the lock held. Monitor is reentrant, so action may call this
                // list's members on the same thread, but adding or removing items makes the inner
                // enumerator throw InvalidOperationException.
                foreach (var item in innerList)
                {
                    action(item);
                }
            }
        }

        public bool Exists(Predicate<T> match)
        {
            lock (lockObject)
            {
                foreach (var item in innerList)
                {
                    if (match(item))
                    {
                        // Returning here leaves the lock block and so releases the lock; an empty
                        // list yields false.
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
