/*
 * Holds a thread-safe first-in, first-out list of batches that consumers can take from, optionally
 * waiting for one. Enqueue appends under a shared lock and signals an auto-reset event.
 * WaitAndDequeue first takes the head if there is one, and only otherwise waits on that event for
 * the timeout and tries once more. TryDequeue is the zero-wait form, and Dequeue throws when
 * nothing is taken. The remaining members read the list or insert into it under the same lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal class BatchQueue : ISampleSequence
    {
        private readonly List<Batch> batchList = new List<Batch>();
        private readonly AutoResetEvent itemsAvailable = new AutoResetEvent(false);
        /// <summary>
        /// Static, so every BatchQueue instance locks on the same object.
        /// </summary>
        private static readonly object internalQueue = new object();

        public void Enqueue(Batch item)
        {
            lock (internalQueue)
            {
                batchList.Add(item);
                itemsAvailable.Set();
            }
        }

        public Batch Dequeue()
        {
            Batch item;
            if (!TryDequeue(out item))
            {
                throw new InvalidOperationException("Queue is empty");
            }
            return item;
        }

        public bool TryDequeue(out Batch item)
        {
            return WaitAndDequeue(0, out item);
        }

        public bool WaitAndDequeue(int timeout, out Batch item)
        {
            // With a timeout of 0, WaitOne only tests the event. If the event was set but another
            // consumer took the item first, the second attempt finds the list empty and returns
            // false.
            return GetNextBatchItem(out item) || (itemsAvailable.WaitOne(timeout, false) && GetNextBatchItem(out item));
        }

        private Batch DequeueBatch()
        {
            lock (internalQueue)
            {
                var probeItem = batchList.ElementAt(0);
                batchList.RemoveAt(0);
                return probeItem;
            }
        }

        private bool GetNextBatchItem(out Batch item)
        {
            item = null;
            lock (internalQueue)
            {
                lock (itemsAvailable)
                {
                    if (batchList.Count > 0)
                    {
                        // The signal is cleared even when more items remain, but those items are
                        // not stranded, because the next dequeue checks the list before it waits.
                        itemsAvailable.Reset();
                        item = DequeueBatch();
                        return true;
                    }
                }
            }
            return false;
        }

        public void Insert(int index, Batch item)
        {
            lock (internalQueue)
            {
                batchList.Insert(index, item);
            }
        }

        public int Count
        {
            get
            {
                int count;
                lock (internalQueue)
                {
                    count = batchList.Count;
                }
                return count;
            }
        }

        public bool Any(Func<Batch, bool> predicate)
        {
            bool any;
            lock (internalQueue)
            {
                any = batchList.Any(predicate); 
            }
            return any;
        }
        
        /// <summary>
        /// The monitor is reentrant, so the inner Any can take the same lock again.
        /// </summary>
        public bool Any(Func<ISample, bool> match)
        {
            lock (internalQueue)
            {
                return Any(batch => batch.Samples.Any(match)); 
            }
        }

        public IEnumerable<Batch> FindAll(Predicate<Batch> match)
        {
            IEnumerable<Batch> list;
            lock (internalQueue)
            {
                // FindAll builds a new list, so callers see a snapshot that later queue changes do
                // not affect.
                list = batchList.FindAll(match);
            }
            return list;
        }

        /// <summary>
        /// Copies the list under the lock, so a concurrent Enqueue or dequeue cannot
        /// interfere with the copy.
        /// </summary>
        public IEnumerable<Batch> GetElements()
        {
            lock (internalQueue)
            {
                return batchList.ToArray();
            }
        }
    }
}
