/*
 * Turns per-sample state changes into sequence-level notices. Each call to OnSampleStateChanged
 * records the new state in a StateTable and then re-examines the whole table. The checks run in a
 * fixed priority: unreported errors first, then aborts, then full termination. The first check
 * that applies marks the chosen row's JobInfo and raises StateChanged. A row's Notified flag keeps
 * the same row from being reported twice, so repeated calls with no new rows raise nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
  internal class SequenceStateObserver
  {
    private readonly StateTable stateTable;
    private static readonly Logger logger = LogManager.GetLogger(typeof(SequenceStateObserver).FullName);

    public event EventHandler<SequenceStateEventArgs> StateChanged;

    public SequenceStateObserver(IEnumerable<ISample> samples)
    {
      stateTable = new StateTable(samples);
    }

    public void OnSampleStateChanged(JobInfo jobInfo, SampleState newState)
    {
      // An unknown job id is only traced; the table is still re-checked, so a pending termination
      // can still be reported.
      if (!stateTable.TryUpdate(jobInfo, newState)) logger.Trace(string.Format("No state entry found for JobInfo.{0}", jobInfo.JobId));

      CheckStates();
    }

    public IEnumerable<ISample> Samples
    {
      get { return stateTable.Entries.Select(entry => entry.Sample).ToList(); }
    }

    public bool Terminated { get; set; }

    private void CheckStates()
    {
      //check for error:
      StateEntry errorEntry = stateTable.FindFirst(entry => entry.State.IsErrorState() && !entry.Notified);
      // An error row is reported only if it aborts the sequence or counts as a skip; otherwise the
      // checks fall through to aborted and final rows.
      if (errorEntry != null)
      {
        if (IsSequenceAborted(errorEntry))
        {
          OnSequenceAborted(errorEntry);
          return;
        }
        else if (IsSampleSkipped(errorEntry))
        {
          // The skip notice also carries whether every row has now reached a final state.
          errorEntry.JobInfo.SequenceTerminated = IsSequenceTerminated();
          OnSampleSkipped(errorEntry, errorEntry.JobInfo.SequenceTerminated);
          return;
        }
      }      

      //check aborted
      StateEntry abortedEntry = stateTable.FindFirst(entry => entry.State.IsAbortedState() && !entry.Notified);
      if (abortedEntry != null)
      {
        if (IsSequenceAborted(abortedEntry))
        {
          OnSequenceAborted(abortedEntry);
          return;
        }
      }

      //check terminated:
      StateEntry lastFinalStateEntry = stateTable.FindLast(entry => entry.State.IsFinalState() && !entry.Notified);
      // The last unreported final row carries the notice, and only once every row in the table is
      // final.
      if (lastFinalStateEntry != null && IsSequenceTerminated())
      {
        OnSequenceTerminated(lastFinalStateEntry);
        return;
      }
    }

    private bool IsSampleSkipped(StateEntry errorState)
    {
      List<StateEntry> entriesAfter = stateTable.FindAfter(errorState).ToList();
      // An error on the last row counts as a skip here, though IsSequenceAborted is checked first
      // and wins when all earlier rows are final.
      if (!entriesAfter.Any()) return true;

      // Otherwise a later row must have become running, done, error or refused after the error was
      // stamped; for example, [A error at t1, B running at t2 > t1] gives a skip, while B still
      // NotAssigned does not.
      if (entriesAfter.Any(entry => ( entry.State.IsRunningState() || entry.State.IsDoneState() || entry.State.IsErrorState() || entry.State.IsRefusedState() ) && entry.TimeStamp.CompareTo(errorState.TimeStamp) > 0))
        return true;
      return false;
    }

    private bool IsSequenceAborted(StateEntry errorState)
    {
      List<StateEntry> entriesAfter = stateTable.FindAfter(errorState).ToList();
      // All is true on an empty list, so an error on the last row with only final rows before it
      // counts as an abort.
      bool allEntriesAfterAreAbortedOrDeleted = entriesAfter.All(entry => entry.State.IsAbortedState() || entry.State.IsDeletedState());

      List<StateEntry> entriesBefore = stateTable.FindBefore(errorState).ToList();
      // Example: [A final, B error, C aborted] is an abort; [A running, B error, C aborted] is
      // not, because A is not final.
      bool allEntriesBeforeAreFinalStates = entriesBefore.All(entry => entry.State.IsFinalState());
      if(allEntriesBeforeAreFinalStates)
        return allEntriesAfterAreAbortedOrDeleted;
      return false;
    }

    private bool IsSequenceTerminated()
    {
      return stateTable.Entries.All(entry=>entry.State.IsFinalState());
    }

    private void OnSampleSkipped(StateEntry stateEntry, bool sequenceTerminated)
    {
      stateEntry.JobInfo.SkippedSample = true;
      // A skip is never flagged as an abort, even when the sequence has terminated.
      stateEntry.JobInfo.SequenceAborted = false;
      if (!stateEntry.Notified)
      {
        NotifyStateChanged(stateEntry.JobInfo, sequenceTerminated);
        stateEntry.Notified = true;
      }
    }

    private void OnSequenceAborted(StateEntry stateEntry)
    {
      stateEntry.JobInfo.SkippedSample = true;
      stateEntry.JobInfo.SequenceAborted = true;
      // An abort always reports the sequence as terminated as well as skipped.
      stateEntry.JobInfo.SequenceTerminated = true;
      if (!stateEntry.Notified)
      {
        NotifyStateChanged(stateEntry.JobInfo, true);
        stateEntry.Notified = true;
      }
    }

    private void OnSequenceTerminated(StateEntry stateEntry)
    {
      stateEntry.JobInfo.SequenceTerminated = true;
      if (!stateEntry.Notified)
      {
        NotifyStateChanged(stateEntry.JobInfo, true);
        stateEntry.Notified = true;
      }
    }

    private void NotifyStateChanged(JobInfo jobInfo, bool sequenceTerminated)
    {
      // With no subscribers the notice is dropped, yet the caller still marks the row Notified.
      if (StateChanged != null)
        StateChanged(this, new SequenceStateEventArgs(jobInfo, sequenceTerminated));
    }
  }
}
