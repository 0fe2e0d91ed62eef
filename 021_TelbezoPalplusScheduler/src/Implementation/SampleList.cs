/*
 * Keeps samples grouped by client ID, with each client's samples in arrival order, and serves the
 * clients round-robin. New clients are put at the front of cdsOrder. After a sample is removed,
 * its client moves to the back if it still has samples and is dropped if it has none. When two or
 * more clients have queued samples, only a head sample that reports it is triggered is handed out.
 * The class does no locking itself; LocalSampleList serializes access.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
  internal class SampleList
  {
    /// <summary>
    /// The first element of each list is that client's next sample.
    /// </summary>
    private readonly IDictionary<string, IList<ISample>> samples = new Dictionary<string, IList<ISample>>();
    /// <summary>
    /// Client IDs in visiting order; Add and RemoveSample keep it in step with the dictionary keys.
    /// </summary>
    private readonly IList<string> cdsOrder = new List<string>();

    public void Add(ISample sampleToAdd)
    {
      // The preconditions are written out: Contract.Requires<T> throws unless the contracts rewriter ran.
      if (sampleToAdd == null) throw new ArgumentNullException("sampleToAdd");

      if (String.IsNullOrEmpty(sampleToAdd.Context.ClientId))
        throw new InvalidOperationException("Cannot add samples without CDS ClientID");

      if (!samples.ContainsKey(sampleToAdd.Context.ClientId)) {
        samples.Add(sampleToAdd.Context.ClientId, new List<ISample>());
        // A newly seen client is visited first.
        cdsOrder.Insert(0, sampleToAdd.Context.ClientId);
      }
      IList<ISample> sampleList;
      samples.TryGetValue(sampleToAdd.Context.ClientId, out sampleList);
      sampleList.Add(sampleToAdd);
    }

    public ISample PeekNextTriggeredSample()
    {
      IList<ISample> notStartedSamples = new List<ISample>();

      // Example: with order [B, A], B's head not triggered and A's head triggered, clone mode is
      // on and A's head is returned.
      foreach (var clientId in cdsOrder) {
        IList<ISample> sampleList;
        if (samples.TryGetValue(clientId, out sampleList) && sampleList.Count > 0) {
          var nextSample = sampleList.ElementAt(0);

          // ok, if we have no clone mode then we don't have to check the trigger signals anyway
          if (!IsInCloneMode() || nextSample.IsTriggered()) {
            return nextSample;
          }
          // Untriggered heads in AbortRequest are collected and removed after the loop, because
          // RemoveSample changes cdsOrder while it is being enumerated.
          if (nextSample.State == SampleState.AbortRequest) {
            notStartedSamples.Add(nextSample);
          }
        }
      }
      foreach (var sample in notStartedSamples) {
        RemoveSample(sample);
      }
      return null;
    }

    public int CountAll()
    {
      // Lists emptied by the stop methods keep their key and count as zero.
      int totalCount = samples.Sum(sampleList => sampleList.Value.Count);

      return totalCount;
    }

    public int CountOfSpecificCds(string clientId)
    {
      if (string.IsNullOrEmpty(clientId)) throw new ArgumentNullException("clientId");

      IList<ISample> sampleList;

      bool foundSampleList = samples.TryGetValue(clientId, out sampleList);

      if (!foundSampleList)
        return 0;

      return sampleList.Count;
    }

    public bool ContainsSample(string clientId, string sampleId)
    {
      if (string.IsNullOrEmpty(clientId)) throw new ArgumentNullException("clientId");
      if (string.IsNullOrEmpty(sampleId)) throw new ArgumentNullException("sampleId");

      IList<ISample> sampleList;

      if (!samples.TryGetValue(clientId, out sampleList))
        return false;

      var foundSample = sampleList.FirstOrDefault(s => s.SampleId == sampleId);
      return (foundSample != null);
    }

    public void RemoveSample(ISample sampleToRemove)
    {
      if (sampleToRemove == null) throw new ArgumentNullException("sampleToRemove");

      IList<ISample> sampleList;
      // Looks up by AssignedClientId, while Add files samples by Context.ClientId. If the two
      // differ, the sample is not found and nothing happens.
      bool foundList = samples.TryGetValue(sampleToRemove.AssignedClientId, out sampleList);

      if (!foundList)
        return;
      sampleList.Remove(sampleToRemove);

      // Example: order [A, B]; removing one of A's three samples gives [B, A]; removing A's last
      // sample gives [B].
      if (sampleList.Count == 0) {
        samples.Remove(sampleToRemove.AssignedClientId);
        cdsOrder.Remove(sampleToRemove.AssignedClientId);
      }
      else {
        cdsOrder.Remove(sampleToRemove.AssignedClientId);
        cdsOrder.Add(sampleToRemove.AssignedClientId);
      }
    }

    public void StopSpecificSamples(string clientId)
    {
      if (string.IsNullOrEmpty(clientId)) throw new ArgumentNullException("clientId");

      IList<ISample> sampleList;

      if (!samples.TryGetValue(clientId, out sampleList))
        return;

      // Every sample of the client is marked Deleted and then removed and disposed. The client key
      // stays in the dictionary with an empty list.
      foreach (var sample in sampleList) {
        sample.State = SampleState.Deleted;
      }
      RemoveDeletedSamplesFromList(sampleList);
    }

    public void StopSamplesByRole(string roleName)
    {
      if (string.IsNullOrEmpty(roleName)) throw new ArgumentNullException("roleName");

      foreach (var sampleList in samples) {
        var cdsSamples = sampleList.Value;
        foreach (var sample in cdsSamples) {
          if (sample.Context.ClientRoleName == roleName)
            sample.Status.Abort();
        }
        RemoveDeletedSamplesFromList(cdsSamples);
      }
    }

    private static void RemoveDeletedSamplesFromList(IList<ISample> sampleList)
    {
      // Iterating backwards keeps removals from shifting indices that are not yet visited.
      for (int i = sampleList.Count() - 1; i >= 0; i--) {
        var sample = sampleList.ElementAt(i);
        if (sample == null)
          throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "error in iteration loop: sample {0} is null", i));
        if (sample.State == SampleState.Deleted) {
          sampleList.Remove(sample);

          // Disposed only after it is out of the list.
          sample.Dispose();
        }
      }
    }

    public void StopAllSamples()
    {
      foreach (var sampleList in samples) {
        // StopSpecificSamples empties lists but removes no dictionary keys, so enumerating the
        // dictionary here stays valid.
        StopSpecificSamples(sampleList.Key);
      }
    }

    public bool IsInCloneMode()
    {
      // Clone mode needs at least two clients with non-empty lists. Example: A with 2 samples and
      // B with 0 gives false.
      if (samples.Keys.Count <= 1)
        return false;

      return samples.Count(sampleLists => sampleLists.Value.Count > 0) > 1;
    }

    public IEnumerable<ISample> GetAll(string clientId)
    {
      IList<ISample> sampleList;
      samples.TryGetValue(clientId, out sampleList);
      if (sampleList == null) {
        // An unknown client gets a new empty list.
        sampleList = new List<ISample>();
      }
      return sampleList;
    }

    public IEnumerable<ISample> GetAll()
    {
      var all = new List<ISample>();

      // Combines lists in dictionary enumeration order, not cdsOrder, into a new list.
      var clientIds = samples.Values.ToList();
      foreach (var clientSamples in clientIds) {
        all.AddRange(clientSamples);
      }
      return all;
    }
  }
}
