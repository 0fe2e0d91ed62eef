using System.Collections.Generic;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.SampleLibrary.ContextAnalysis
{
    /// <summary>
    /// Wraps the machine data services to cache intermediate results for better performance.
    /// This becomes necessary as many bereichsinterface calls (16ms per call) to the same information leads to drastical decrease of performance.
    /// </summary>
internal class MachineDataServiceWrapper
{
    private readonly IMachineDataService machineDataService;
    private readonly IDictionary<string, ActivityDescriptionDataWrapper> cachedActivityDescriptions = new Dictionary<string, ActivityDescriptionDataWrapper>();

    private bool allCapabilityDescriptionsRead;
    private IEnumerable<ICapabilityDescriptionData> capabilityDescriptions;
    private readonly IDictionary<string, ICapabilityDescriptionData> cachedCapabilityDescriptions = new Dictionary<string, ICapabilityDescriptionData>();

    private bool allMachineObjectDescriptionsRead;
    private IEnumerable<IMachineObjectDescriptionData> machineObjectDescriptions;
    private readonly IDictionary<string, IMachineObjectDescriptionData> cachedMachineObjectDescriptions = new Dictionary<string, IMachineObjectDescriptionData>();

    private readonly IDictionary<string, IEnumerable<IMachineObjectData>> cachedMachineObjects = new Dictionary<string, IEnumerable<IMachineObjectData>>();

    public MachineDataServiceWrapper(IMachineDataService machineDataService)
    {
        this.machineDataService = machineDataService;
    }

    /// <summary>
    /// Gets all capability descriptions available.
    /// </summary>
    /// <returns></returns>
    public IEnumerable<ICapabilityDescriptionData> GetCapabilityDescriptions()
    {
        if (this.capabilityDescriptions == null)
        {
            // The full list is read once; after that each name lookup is a dictionary hit instead
            // of a service call.
            this.capabilityDescriptions = this.machineDataService.GetCapabilityDescriptions();

            foreach (ICapabilityDescriptionData capabilityDescription in this.capabilityDescriptions)
            {
                // Add throws if two descriptions share a name.
                this.cachedCapabilityDescriptions.Add(capabilityDescription.Name, capabilityDescription);
            }

            // Name lookups are only allowed after the full list has been loaded, otherwise a miss
            // could not be told from a missing entry.
            this.allCapabilityDescriptionsRead = true;
        }

        return this.capabilityDescriptions;
    }

    /// <summary>
    /// Gets the capability description of the given capability name.
    /// </summary>
    /// <param name="capabilityName"></param>
    /// <returns></returns>
    public ICapabilityDescriptionData GetCapabilityDescription(string capabilityName)
    {
        if (!this.allCapabilityDescriptionsRead)
        {
            // Throws rather than returning null, since before loading null would wrongly claim the
            // capability does not exist.
            throw new System.InvalidOperationException("Call GetCapabilityDescriptions() first");
        }

        ICapabilityDescriptionData capabilityDescriptionData;
        if (this.cachedCapabilityDescriptions.TryGetValue(capabilityName, out capabilityDescriptionData))
        {
            return capabilityDescriptionData;
        }

        return null;
    }

    /// <summary>
    /// Obtain machine object descriptions.
    /// </summary>
    /// <returns></returns>
    public IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptions()
    {
        if (this.machineObjectDescriptions == null)
        {
            this.machineObjectDescriptions = this.machineDataService.GetMachineObjectDescriptions();

            foreach (IMachineObjectDescriptionData mod in this.machineObjectDescriptions)
            {
                this.cachedMachineObjectDescriptions.Add(mod.Name, mod);
            }

            this.allMachineObjectDescriptionsRead = true;
        }

        // Each call asks the service again even after the cache is filled; only the name lookups
        // use the cache.
        return this.machineDataService.GetMachineObjectDescriptions();
    }

    /// <summary>
    /// GetMachineObjectDescription
    /// </summary>
    /// <param name="descriptionName"></param>
    /// <returns></returns>
    public IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName)
    {
        if (!this.allMachineObjectDescriptionsRead)
        {
            throw new System.InvalidOperationException("Call GetMachineObjectDescriptions() first");
        }

        IMachineObjectDescriptionData machineObjectDescriptionData;
        if (this.cachedMachineObjectDescriptions.TryGetValue(descriptionName, out machineObjectDescriptionData))
        {
            return machineObjectDescriptionData;
        }

        return null;
    }

    /// <summary>
    /// GetMachineObjectByName
    /// </summary>
    /// <param name="machineObjectName"></param>
    /// <returns></returns>
    public IEnumerable<IMachineObjectData> GetMachineObjectByName(string machineObjectName)
    {
        IEnumerable<IMachineObjectData> machineObjectDataList;
        // Both hits and empty results are cached per name, so one name reaches the service only
        // once.
        if (this.cachedMachineObjects.TryGetValue(machineObjectName, out machineObjectDataList))
        {
            return machineObjectDataList;
        }

        IEnumerable<IMachineObjectData> machineObjectData = this.machineDataService.GetMachineObjectByName(machineObjectName);
        this.cachedMachineObjects.Add(new KeyValuePair<string, IEnumerable<IMachineObjectData>>(machineObjectName, machineObjectData));
        return machineObjectData;
    }

    /// <summary>
    /// If activity description is not available we want to work with it an any case and print "IsAvailable" warning only. Hence we always ask the database inclusive unavailable.
    /// </summary>
    /// <param name="activityName">Unique activity name to be used for tracking activity description information.</param>
    /// <returns>Activity description data.</returns>
    public IActivityDescriptionData GetActivityDescriptionInclusiveUnavailable(string activityName)
    {
        ActivityDescriptionDataWrapper wrapper;
        if (this.cachedActivityDescriptions.TryGetValue(activityName, out wrapper))
        {
            return wrapper.ActvityDescription;
        }

        // Two queries: the first fetches the description even when it is unavailable, the second
        // only tells whether it is available.
        var activityDescriptionInclusiveUnavailable = this.machineDataService.GetActivityDescription(activityName, includeUnavailable: true);
        var activityDescriptionOnlyAvailable = this.machineDataService.GetActivityDescription(activityName, includeUnavailable: false);
        // Available when the query without unavailable entries still returns a description.
        var available = activityDescriptionOnlyAvailable != null;

        ActivityDescriptionDataWrapper newWrapper = new ActivityDescriptionDataWrapper(available, activityDescriptionInclusiveUnavailable);
        this.cachedActivityDescriptions.Add(new KeyValuePair<string, ActivityDescriptionDataWrapper>(activityName, newWrapper));
        return activityDescriptionInclusiveUnavailable;
    }

    /// <summary>
    /// Gets the activity description if and only if it is available.
    /// </summary>
    /// <param name="activityName"></param>
    /// <returns>null if not available.</returns>
    public IActivityDescriptionData GetActivityDescription(string activityName)
    {
        ActivityDescriptionDataWrapper wrapper;
        if (this.cachedActivityDescriptions.TryGetValue(activityName, out wrapper))
        {
            // A cached entry marked unavailable returns null here, while the inclusive getter
            // still returns it.
            return wrapper.Available ? wrapper.ActvityDescription : null;
        }

        var activityDescription = this.machineDataService.GetActivityDescription(activityName, includeUnavailable: true);
        var available = this.machineDataService.GetActivityDescription(activityName, includeUnavailable: false) != null;
        // The entry is stored with its availability, and it stays that way in the cache
        // for later calls to both getters.
        ActivityDescriptionDataWrapper newWrapper = new ActivityDescriptionDataWrapper(available: available, activityDescription: activityDescription);
        this.cachedActivityDescriptions.Add(new KeyValuePair<string, ActivityDescriptionDataWrapper>(activityName, newWrapper));
        return available ? activityDescription : null;
    }
}

    /// <summary>
    /// Wrapper class providing availability information for activities.
    /// </summary>
internal class ActivityDescriptionDataWrapper
{
    public ActivityDescriptionDataWrapper(bool available, IActivityDescriptionData activityDescription)
    {
        this.Available = available;
        this.ActvityDescription = activityDescription;
    }

    /// <summary>
    /// Kept next to the description so a single cached entry can answer both getters.
    /// </summary>
    public bool Available { get; set; }

    public IActivityDescriptionData ActvityDescription { get; set; }
}
}
