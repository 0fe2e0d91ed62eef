/*
 * Wraps a SampleList behind a lock on this instance and adds the running-sample slot, the
 * empty-to-non-empty notification and trigger polling. AddSample stores a sample and raises
 * SampleListNoMoreEmpty only when the list was empty. GetNextSample takes the next triggered
 * sample, records it as running and removes it from the list. If samples remain but none is
 * triggered, a 400 ms timer starts, emits a waiting status message and re-raises the event once a
 * triggered sample appears. The next successful take stops the timer.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Threading;

namespace Telbezo.Palplus.Scheduler.Implementation
{
  internal delegate void SampleListNoMoreEmptyEventHandler();

  internal class LocalSampleList : ISampleQueue
  {
    public event SampleListNoMoreEmptyEventHandler SampleListNoMoreEmpty;

    /// <summary>
    /// Every read and write of this list goes through lock(this).
    /// </summary>
    private readonly SampleList sampleList = new SampleList();
    /// <summary>
    /// Single slot, so RunningSampleCount is only ever 0 or 1.
    /// </summary>
    private ISample runningSample = null;
    private readonly Timer triggerPoller;
    private readonly StatusMessenger statusMessenger;

    public LocalSampleList(IMachineStatusService statusService)
    {
      if (statusService == null)
        throw new ArgumentNullException("statusService");

      // Due time and period are both Infinite, so the poller is created stopped;
      // GetNextTriggeredSample starts and stops it.
      triggerPoller = new Timer(this.OnTriggerPolling, null, Timeout.Infinite, Timeout.Infinite);
      statusMessenger = new StatusMessenger(statusService);
    }

    public void AddSample(ISample sampleToAdd)
    {
      if (sampleToAdd == null)
        throw new ArgumentNullException("sampleToAdd");

      bool isFirstSample;

      lock (this) {
        // Count takes the same monitor again; this is allowed because .NET monitors are reentrant
        // on the owning thread.
        isFirstSample = Count == 0;
        sampleList.Add(sampleToAdd);
      }

      // Raised after the lock is released, and only on the 0 to 1 transition; later additions
      // raise nothing.
      if (isFirstSample && SampleListNoMoreEmpty != null)
          SampleListNoMoreEmpty();
    }

    public ISample GetNextSample()
    {
      lock (this) {

        if (Count == 0)
          return null;

        return GetNextTriggeredSample();
      }
    }

    private ISample GetNextTriggeredSample()
    {
      lock (this) {

        ISample nextTriggeredSample = sampleList.PeekNextTriggeredSample();

        if (nextTriggeredSample != null) {
          // A triggered sample was found, so polling is no longer needed.
          triggerPoller.Change(-1, -1);

          // The sample is recorded as running before removal; removal also moves its client to the
          // back of the visiting order if it still has samples.
          AddRunnningSample(nextTriggeredSample);
          sampleList.RemoveSample(nextTriggeredSample);
        }

        // Count is read after the peek because the peek can drop samples in AbortRequest, which
        // may empty the list.
        if (nextTriggeredSample == null && Count > 0) {
          triggerPoller.Change(400, 400);
          var message = new StatusMessage(MessagesKeys.CloneMode_WaitForReadySignal, "CloneMode: Waiting for any CS to become ready");
          statusMessenger.EmitStatusMessage(message);
        }

        return nextTriggeredSample;
      }
    }

    /// <summary>
    /// Runs on a timer thread every 400 ms while waiting. It raises the event under the lock but
    /// does not stop itself; the timer stops only when GetNextTriggeredSample finds a sample.
    /// </summary>
    private void OnTriggerPolling(object state)
    {
      lock (this) {

        var triggeredSampleWaiting = sampleList.PeekNextTriggeredSample();
        if (triggeredSampleWaiting != null) 
          if (this.SampleListNoMoreEmpty != null)
            this.SampleListNoMoreEmpty();

      }
    }

    public bool HasSpaceForOneSample()
    {
      lock (this) {
        // The cap does not apply on Windows CE. With Count at 1000 this still returns true, so at
        // most 1001 samples are admitted.
        if (!AppEnvironment.IsWindowsCE && Count > 1000) {
          return false;
        }
        return true;
      }
    }

    public int SampleListCount(string clientId)
    {
      lock (this)
        return sampleList.CountOfSpecificCds(clientId);
    }

    public int Count
    {
      get
      {
        lock (this)
          return sampleList.CountAll();
      }
    }

    /// <summary>
    /// Rejects null or empty here, because StopSamples treats a null or empty client ID as meaning
    /// all clients.
    /// </summary>
    public void StopSpecificSamples(string clientId)
    {
      if (String.IsNullOrEmpty(clientId))
        throw new ArgumentException("is null or empty", "clientId");

      StopSamples(clientId);
    }

    public void StopSamplesByRole(string roleName)
    {
      if (String.IsNullOrEmpty(roleName))
        throw new ArgumentException("is null or empty", "roleName");

      lock (this) {
        // Samples are aborted by role, and only those whose State becomes Deleted are taken out of
        // the list.
        sampleList.StopSamplesByRole(roleName);
      }
    }

    public void StopAllSamples()
    {
      StopSamples(null);
    }

    private void StopSamples(string clientId)
    {
      lock (this) {
        if (String.IsNullOrEmpty(clientId)) {
          sampleList.StopAllSamples();
          return;
        }
        sampleList.StopSpecificSamples(clientId);
      }
    }

    /// <summary>
    /// Overwrites any previous running sample without taking the lock.
    /// </summary>
    public void AddRunnningSample(ISample newRunningSample)
    {
      if (newRunningSample == null)
        throw new ArgumentNullException("newRunningSample");

      runningSample = newRunningSample;
    }

    public void RemoveRunningSample()
    {
      runningSample = null;
    }

    public int RunningSampleCount
    {
      get
      {
        return runningSample == null ? 0 : 1;
      }
    }

    public ISample RunningSample
    {
      get
      {
        return runningSample;
      }
    }

    public bool IsSampleUnique(ISample sampleToCheck, string clientId)
    {
      if (sampleToCheck == null)
        throw new ArgumentNullException("sampleToCheck");

      if (String.IsNullOrEmpty(clientId))
        throw new ArgumentException("is null or empty", "clientId");

      lock (this) {
        // A sample is a duplicate if the same SampleId is queued for the client or is the running
        // sample assigned to that client.
        if (sampleList.ContainsSample(clientId, sampleToCheck.SampleId))
          return false;

        ISample currentRunningSample = runningSample;
        if ((currentRunningSample != null) &&
            (currentRunningSample.AssignedClientId == clientId) &&
            (currentRunningSample.SampleId == sampleToCheck.SampleId))
          return false;
      }

      return true;
    }

    public IEnumerable<ISample> GetAll(string clientId)
    {
      lock (this) {
        if (String.IsNullOrEmpty(clientId)) {
          // For a known client, the stored per-client list itself is returned, not a copy.
          return GetAll();
        }
        return sampleList.GetAll(clientId);
      }
    }

    public IEnumerable<ISample> GetAll()
    {
      lock (this) {
        return sampleList.GetAll();
      }
    }

    public bool IsSampleUnique(ISample sample)
    {
      // The client ID comes from the sample's own Context.ClientId.
      return IsSampleUnique(sample, sample.Context.ClientId);
    }

    public void Enqueue(ISample sample)
    {
      AddSample(sample);
    }
  }
}
