using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// A FIFO queue of samples; most changes hold a single lock.
    /// </summary>
    internal class SampleListQueue
    {
        private readonly Queue<ISample> sampleListQueue = new Queue<ISample>();
        /// <summary>
        /// This lock is static, so all instances share it and block one another.
        /// </summary>
        private static readonly object syncObject = new object();

        public SampleListQueue()
        {
        }

        public SampleListQueue(IEnumerable<ISample> samples)
        {
            AddSamples(samples);
        }

        public void AddSample(ISample sample)
        {
            lock (syncObject)
            {
                sampleListQueue.Enqueue(sample);   
            }
        }

        public void AddSamples(IEnumerable<ISample> samples)
        {
            foreach (ISample sample in samples)
            {
                AddSample(sample);
            }
        }

        public IEnumerable<ISample> GetAll()
        {
            IEnumerable<ISample> result;
            lock (syncObject)
            {
                // Hands back a copy rather than the live queue, so enumerating it outside
                // the lock is safe; ToArray gives a snapshot.
                result = sampleListQueue.ToArray();    
            }

            return result;
        }

        public ISample GetNextSample()
        {
            // The count is read before the lock and checked again inside it, so two callers that
            // both see one sample left cannot dequeue from an empty queue.
            if (sampleListQueue.Count == 0) return null;

            ISample result;

            lock (syncObject)
            {
                result = sampleListQueue.Count > 0 ? sampleListQueue.Dequeue() : null;
            }
           
            return result;
        }

        public void Clear()
        {
            lock (syncObject)
            {
                sampleListQueue.Clear();    
            }
        }

        public int Count
        {
            get
            {
                return sampleListQueue.Count;
            }
        }

        public bool Exists(Predicate<ISample> match)
        {
            bool result;
            lock (syncObject)
            {
                // A null sample in the queue can never match, because FirstOrDefault's null result
                // means "not found".
                result = sampleListQueue.FirstOrDefault(selected => match(selected)) != null;
            }

            return result;
        }

        public ISample[] ToArray()
        {
            ISample[] result;
            lock (syncObject)
            {
                result = sampleListQueue.ToArray();
                
            }
            return result;
        }
    }

    
}
