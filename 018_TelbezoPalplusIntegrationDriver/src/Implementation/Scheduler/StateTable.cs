/*
 * Keeps an ordered list of StateEntry rows, one per sample in the order given, each starting
 * NotAssigned with no job info. Updates find a row by id, and the lookups return single rows or
 * the rows before or after a given row.
 */
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
  internal class StateTable
  {
    private readonly List<StateEntry> entries = new List<StateEntry>();

    public StateTable(IEnumerable<ISample> samples)
    {
      foreach (ISample sample in samples)
        entries.Add(new StateEntry(null,SampleState.NotAssigned, sample));
    }

    public bool TryUpdate(JobInfo jobInfo, SampleState newState)
    {
      // Matches sample id against job id; only the first matching row is updated, and false means
      // no row had that id.
      StateEntry entry = entries.FirstOrDefault(e => e.Sample.SampleId == jobInfo.JobId);
      if (entry == null)
        return false;
      entry.JobInfo = jobInfo;
      entry.State = newState;
      return true;
    }

    public StateEntry FindLast(System.Predicate<StateEntry> match)
    {
      return entries.FindLast(match);
    }

    public StateEntry FindFirst(System.Predicate<StateEntry> match)
    {
      return entries.Find(match);
    }

    public IEnumerable<StateEntry> FindAfter(StateEntry stateEntry)
    {
      List<StateEntry> result = new List<StateEntry>();
      // IndexOf compares by reference here; an unknown row gives -1, so the loop starts at 0 and
      // returns every row.
      int indexStart = entries.IndexOf(stateEntry);
      for(int i = indexStart + 1; i < entries.Count; i++)
        result.Add(entries.ElementAt(i));
      return result;
    }

    public IEnumerable<StateEntry> FindBefore(StateEntry stateEntry)
    {
      List<StateEntry> result = new List<StateEntry>();
      // An unknown row gives -1 and an empty result; the given row itself is never included.
      int indexEnd = entries.IndexOf(stateEntry);
      for (int i = 0; i < indexEnd; i++)
        result.Add(entries.ElementAt(i));
      return result;
    }

    public IEnumerable<StateEntry> Entries
    {
      // Returns a new list, so callers cannot change the table's order, though the rows themselves
      // are shared.
      get { return entries.ToList(); }
    }
  }
}
