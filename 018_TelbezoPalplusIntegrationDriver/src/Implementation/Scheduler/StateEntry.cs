/*
 * One sequence row pairing a sample with its job info and state, where every assignment of State,
 * including in the constructor, stamps TimeStamp with the local clock.
 */
using System;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
  internal class StateEntry
  {
    private SampleState state;

    public StateEntry(JobInfo jobInfo, SampleState newState, ISample sample)
    {
      JobInfo = jobInfo;
      State = newState;
      Sample = sample;
    }

    public JobInfo JobInfo { get; set; }

    public SampleState State
    {
      get { return state; }
      set
      {
        state = value;
        TimeStamp = DateTime.Now;
      }
    }

    public ISample Sample { get; private set; }
    /// <summary>
    /// Set once a StateChanged notice has gone out for this row, so it is not reported again.
    /// </summary>
    public bool Notified { get; set; }
    public DateTime TimeStamp { get; private set; }
  }
}
