using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.DtoImplementation;

namespace Telbezo.Palplus.Scheduler.Execution
{
  /// <summary> Implementation of a sample list. Provides operations to manage the list of batches including event indication 
  /// with each change of the content.
  /// </summary>
  internal class BatchList : ICollectionChanged, ISampleSequence, IEnumerable<Batch>
  {
    #region private members
    /// <summary>
    /// Static, so every BatchList instance shares this one lock; operations on separate lists
    /// serialize against each other.
    /// </summary>
    private static readonly object syncObject = new object();
    #endregion

    #region public members

    /// <summary> List of batches. </summary>
    private readonly List<Batch> batchList = new List<Batch>();

    #region events
    /// <summary> The <see cref="CollectionChangedEventHandler"/>. </summary>
    public event CollectionChangedEventHandler CollectionChanged;
    #endregion
    #endregion

    #region public methods

    /// <summary> Adds an item to the <see cref="T:System.Collections.Generic.List`1"/> at the end. </summary>
    /// <param name="item">The object to be added to the end of the <see cref="T:System.Collections.Generic.List`1"/>.
    /// The value can be null for reference types.</param>
    /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only. </exception>
    public void Add(Batch item)
    {
      // Listeners are notified after the lock is released, so a handler may call back into this
      // list without blocking; it may therefore already see later changes.
      lock (syncObject)
      {
        batchList.Add(item);
      }

      // notify event.
      NotifyBatchListChanged(CollectionChangedAction.Add);
    }

    /// <summary> Removes the first occurrence of a specific object from the <see cref="T:System.Collections.Generic.ICollection`1"/>. </summary>
    /// <param name="item">The object to remove from the <see cref="T:System.Collections.Generic.ICollection`1"/>.
    /// </param>
    /// <returns> true if <paramref name="item"/> was successfully removed from the 
    /// <see cref="T:System.Collections.Generic.ICollection`1"/>;
    /// otherwise, false. This method also returns false if <paramref name="item"/>
    /// is not found in the original <see cref="T:System.Collections.Generic.ICollection`1"/>. </returns>
    /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.</exception>/>
    public bool Remove(Batch item)
    {
      bool result;

      lock (syncObject)
      {
        result = batchList.Remove(item);
      }

      // A missing item gives false and no event.
      if (result)
      {
        // notify event.
        NotifyBatchListChanged(CollectionChangedAction.Remove);
      }

      return result;
    }

    /// <summary>Removes all items from the <see cref="T:System.Collections.Generic.List`1"/>.</summary>
    /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only. </exception>
    public void Clear()
    {
      bool changed;

      lock (syncObject)
      {
        var count = batchList.Count;
        batchList.Clear();
        // Clear notifies only when something was removed; clearing an empty list stays silent.
        changed = count != batchList.Count;
      }

      if (changed)
      {
        // notify event.
        NotifyBatchListChanged(CollectionChangedAction.Clear);
      }
    }

    /// <summary>
    /// Gets the next batch in the queue.
    /// </summary>
    /// <returns></returns>
    public Batch GetNext()
    {
      Batch job;

      // lock!
      lock (syncObject)
      {
        // Returns null on an empty queue rather than throwing, so callers must check the result.
        if (batchList.Count == 0)
        {
          // empty queue -> no job.
          return null;
        }

        // get next job in queue.
        job = batchList.ElementAt(0);
        // Batches are compared by equality here; if an earlier item equals the head, that one is
        // removed instead. No change event is raised for taking a batch.
        batchList.Remove(job);
      }

      return job;
    }

    /// <summary>Inserts an item to the <see cref="T:System.Collections.Generic.List`1"/> at the specified index.</summary>
    /// <param name="index">The zero-based index at which <paramref name="item"/> should be inserted.</param>
    /// <param name="item">The object to insert. The value can be null for reference types.</param>
    /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="index"/> is less than 0.-or-<paramref name="index"/> is greater than <see cref="P:System.Collections.Generic.List`1.Count"/>.</exception>
    public void Insert(int index, Batch item)
    {
      lock (syncObject)
      {
        // Index must be 0 through Count; Count appends at the end. Out of range throws before any
        // notification.
        batchList.Insert(index, item);
      }
      // notify event.
      NotifyBatchListChanged(CollectionChangedAction.Add);
    }

    /// <summary> Gets the number of elements contained in the <see cref="T:System.Collections.Generic.List`1"/>.
    /// </summary>
    /// <returns>The number of elements contained in the <see cref="T:System.Collections.Generic.List`1"/>.</returns>
    public int Count
    {
      get
      {
        int count;

        lock (syncObject)
        {
          count = batchList.Count;
        }

        return count;
      }
    }

    /// <summary> Determines whether the <see cref="T:System.Collections.Generic.List`1"/>  contains elements 
    /// that match the conditions defined by the specified predicate. </summary>
    /// <param name="predicate">The <see cref="Predicate{T}"/> delegate that defines the conditions of the elements
    /// to search for.</param>
    /// <returns>True if <see cref="T:System.Collections.Generic.List`1"/> at least contains one element that matches 
    /// the conditions defined by the specified predicate;</returns>
    public bool Any(Func<Batch, bool> predicate)
    {
      bool result;

      lock (syncObject)
      {
        result = batchList.Any(predicate);
      }

      return result;
    }

    /// <summary> Determines whether the <see cref="T:System.Collections.Generic.List`1"/>  contains elements 
    /// that match the conditions defined by the specified predicate. </summary>
    /// <param name="match">The <see cref="Predicate{T}"/> delegate for the <see cref="ISample"/> elements</param>
    /// <returns>True if <see cref="T:System.Collections.Generic.List`1"/> at least contains one element that matches 
    /// the conditions defined by the specified predicate;</returns>
    public bool Any(Func<ISample, bool> match)
    {
      lock (syncObject)
      {
        // Reentering the same monitor is allowed, so the nested Any(Func<Batch, bool>) taking the
        // lock again does not deadlock.
        return Any(batch => batch.Samples.Any(match));
      }
    }

    /// <summary>Retrieves all the elements that match the conditions defined by the specified predicate.
    /// </summary>
    /// <returns>A <see cref="T:System.Collections.Generic.List`1"/> containing all the elements that match the 
    /// conditions defined by the specified predicate, if found; otherwise, an empty <see cref="T:System.Collections.Generic.List`1"/>.
    /// </returns>
    /// <param name="match">The <see cref="T:System.Predicate`1"/> delegate that defines the conditions of the elements 
    /// to search for.</param>
    public IEnumerable<Batch> FindAll(Predicate<Batch> match)
    {
      IEnumerable<Batch> result;

      // lock for read access
      lock (syncObject)
      {
        // FindAll copies the matches into a new list, so callers can iterate the result without
        // holding the lock.
        result = batchList.FindAll(match);
      }

      return result;
    }

    /// <summary>Removes the all the elements that match the conditions defined by the specified predicate.
    /// </summary>
    /// <returns>The number of elements removed from the <see cref="T:System.Collections.Generic.List`1"/> .</returns>
    /// <param name="match">The <see cref="T:System.Predicate`1"/> delegate that defines the conditions of the elements 
    /// to search for.</param>
    public int RemoveAll(Predicate<Batch> match)
    {
      int result;

      // lock for write access
      lock (syncObject)
      {
        // Unlike Remove and Clear, this raises no CollectionChanged event, even when batches were
        // removed.
        result = batchList.RemoveAll(match);
      }

      return result;
    }
    #endregion public methods

    #region interface IEnumerable

    /// <summary>Returns an enumerator that iterates through the <see cref="T:System.Collections.Generic.List`1"/>.
    /// </summary>
    /// <returns>A <see cref="T:System.Collections.Generic.List`1.Enumerator"/> for the <see cref="T:System.Collections.Generic.List`1"/>.</returns>
    public IEnumerator<Batch> GetEnumerator()
    {
      IEnumerator<Batch> result;

      lock (syncObject)
      {
        // A copy of the list is taken under the lock; iterating afterwards reads that copy, so
        // later changes to the list do not affect it.
        result = new List<Batch>(batchList).GetEnumerator();
      }

      return result;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
    #endregion interface IEnumerable

    #region private methods
    /// <summary>Notifies the batchListEvent.</summary>
    /// <param name="action"><see cref="CollectionChangedAction"/></param>
    private void NotifyBatchListChanged(CollectionChangedAction action)
    {
      // Copying the delegate first keeps a listener that unsubscribes on another thread from
      // leaving a null handler between the check and the call.
      var eventHandler = CollectionChanged;

      if (eventHandler != null)
      {
        eventHandler(this, new CollectionChangedEventArgs(action));
      }
    }
    #endregion private methods
  }
}
