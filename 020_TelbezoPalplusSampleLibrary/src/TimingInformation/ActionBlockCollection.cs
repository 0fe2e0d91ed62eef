using System;
using System.Collections.Generic;
using System.Collections;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// Non readonly collection to store and access <see cref="ActionBlock"/>s in a thread safe manner.
    /// </summary>
    public class ActionBlockCollection : IEnumerable<ActionBlock>
    {
        /// <summary>
        /// The lock object is static, so every collection instance shares one lock and operations
        /// on different collections block each other.
        /// </summary>
        private static readonly object SyncObject = new object();

        private readonly List<ActionBlock> scheduledActionBlocks = new List<ActionBlock>();

        /// <summary>
        /// Adds the specified action block.
        /// </summary>
        /// <param name="actionBlock">The action block.</param>
        public void Add(ActionBlock actionBlock)
        {
            lock (SyncObject)
            {
                scheduledActionBlocks.Add(actionBlock);
            }
        }

        /// <summary>
        /// Adds the specified samples.
        /// </summary>
        /// <param name="samples">The samples.</param>
        public void AddRange(IEnumerable<ActionBlock> samples)
        {
            // Each block is added under its own lock, so other threads can interleave their
            // changes between items; the range is not added atomically.
            foreach(ActionBlock act in samples)
            {
                Add(act);
            }
        }

        /// <summary>
        /// Removes the specified action block.
        /// </summary>
        /// <param name="actionBlock">The action block.</param>
        /// <returns></returns>
        public bool Remove(ActionBlock actionBlock)
        {
            bool result;
            lock (SyncObject)
            {
                result = scheduledActionBlocks.Remove(actionBlock);
            }
            return result;
        }

        /// <summary>
        /// Removes all.
        /// </summary>
        /// <param name="match">The match.</param>
        public void RemoveAll(Predicate<ActionBlock> match)
        {
            lock (SyncObject)
            {
                // Running the predicate under the shared lock means a slow or blocking predicate
                // holds up every collection.
                scheduledActionBlocks.RemoveAll(match);
            }
        }

        /// <summary>
        /// Finds all.
        /// </summary>
        /// <param name="match">The match.</param>
        /// <returns></returns>
        public IEnumerable<ActionBlock> FindAll(Predicate<ActionBlock> match)
        {
            IEnumerable<ActionBlock> result;
            lock (SyncObject)
            {
                // FindAll returns a new list, so the result does not change when the collection
                // changes afterwards.
                result = scheduledActionBlocks.FindAll(match);
            }
            return result;
        }

        /// <summary>
        /// Finds the before.
        /// 
        /// Searches backwards for the last action block matching the predicate before the given end index.
        /// </summary>
        /// <param name="endIndex">The end index.</param>
        /// <param name="match">The match.</param>
        /// <returns></returns>
        public ActionBlock FindBefore(int endIndex, Predicate<ActionBlock> match)
        {
            // The search starts one before endIndex, so the block at endIndex itself is never
            // considered.
            int finalIndex = endIndex - 1;
            // The count is read outside the lock, so the range checks can see a different size
            // than the search below.
            if(finalIndex > scheduledActionBlocks.Count)
            {
                return null;
            }

            if(finalIndex < 0)
            {
                return null;
            }

            // As the count for FindLastIndex, endIndex items ending at finalIndex cover positions
            // 0 through finalIndex; e.g. endIndex 3 searches indexes 2, 1 and 0.
            int searchIndex = endIndex;
            ActionBlock result;
            lock (SyncObject)
            {
                int index = scheduledActionBlocks.FindLastIndex(finalIndex, searchIndex, match);
                if(index == -1)
                {
                    return null;
                }

                result = scheduledActionBlocks[index];
            }
            return result;
        }

        /// <summary>
        /// Finds the after.
        /// </summary>
        /// <param name="startIndex">The start index.</param>
        /// <param name="match">The match.</param>
        /// <returns></returns>
        public ActionBlock FindAfter(int startIndex, Predicate<ActionBlock> match)
        {
            // startIndex equal to Count is allowed and finds nothing, since FindIndex accepts that
            // value.
            if(startIndex > scheduledActionBlocks.Count)
            {
                return null;
            }

            if(startIndex < 0)
            {
                return null;
            }

            ActionBlock result;
            lock (SyncObject)
            {
                int index = scheduledActionBlocks.FindIndex(startIndex, match);
                if(index == -1)
                {
                    return null;
                }

                result = scheduledActionBlocks[index];
            }
            return result;
        }

        /// <summary>
        /// Finds the index.
        /// </summary>
        /// <param name="startIndex">The start index.</param>
        /// <param name="match">The match.</param>
        /// <returns></returns>
        public int FindIndex(int startIndex, Predicate<ActionBlock> match)
        {
            int result;
            lock (SyncObject)
            {
                // Unlike FindAfter, an out-of-range startIndex is not checked here and FindIndex
                // throws ArgumentOutOfRangeException.
                result = scheduledActionBlocks.FindIndex(startIndex, match);
            }
            return result;
        }


        /// <summary>
        /// Sorts the specified comparison.
        /// </summary>
        /// <param name="comparison">The comparison.</param>
        public void Sort(Comparison<ActionBlock> comparison)
        {
            lock (SyncObject)
            {
                scheduledActionBlocks.Sort(comparison);
            }
        }


        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            lock (SyncObject)
            {
                scheduledActionBlocks.Clear();
            }
        }

        /// <summary>
        /// Indexes the of.
        /// </summary>
        /// <param name="actionBlock">The action block.</param>
        /// <returns></returns>
        public int IndexOf(ActionBlock actionBlock)
        {
            int result;
            lock (SyncObject)
            {
                result = scheduledActionBlocks.IndexOf(actionBlock);
            }
            return result;
        }

        /// <summary>
        /// Gets the <see cref="ActionBlock"/> at the specified index.
        /// </summary>
        /// <value></value>
        public ActionBlock this[int index]
        {
            get
            {
                lock (SyncObject)
                {
                    // Reading out of range returns null rather than throwing, unlike the setter.
                    if(index < 0 || index >= scheduledActionBlocks.Count)
                    {
                        return null;
                    }

                    return scheduledActionBlocks[index];
                }
            }
            set
            {
                lock (SyncObject)
                {
                    // These indexer checks and the assignment run under the lock.
                    if(index < 0 || index >= scheduledActionBlocks.Count)
                    {
                        throw new IndexOutOfRangeException();
                    }

                    scheduledActionBlocks[index] = value;
                }
            }
        }

        /// <summary>
        /// Gets the number of submitted action blocks.
        /// </summary>
        public int Count
        {
            get { return scheduledActionBlocks.Count; }
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<ActionBlock> GetEnumerator()
        {
            // The list enumerator is returned without the lock, so changing the collection while
            // enumerating throws InvalidOperationException.
            return scheduledActionBlocks.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
