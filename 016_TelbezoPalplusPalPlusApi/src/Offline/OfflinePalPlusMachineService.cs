/*
 * Simulates a machine without hardware by answering machine data, metadata, control, execution,
 * status and local-session calls from an in-memory OfflineDataCache. The cache is filled in one of
 * two ways: from an XML document through ReadConfiguration(IPalPlusDataProvider), whose ReadXml
 * expects the element order that WriteConfiguration's WriteXml produces, or by copying system
 * information, descriptions and objects from another IMachineDataService. Queries, tree building,
 * path lookup and object creation, update and deletion then work on that one cache, alongside the
 * shared systemInformation and SynchronizedParameterFragment fields. Activity execution is
 * simulated: BeginExecuteActivities only packs the activities into a Token, and
 * EndExecuteActivities lazily yields a result per activity with an optional delay. Client sessions
 * and activity events live in lock-guarded collections, and session changes are reported through
 * ClientStateChanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Session;
using NLog;

namespace Telbezo.Palplus.PalPlusApi.Offline
  {
  /// <summary>
  /// One instance fills every listed service role, which is why BeginActivitySession can hand
  /// itself to ActivitySession for several arguments. All state is per instance except the logger
  /// and the client id, which are static.
  /// </summary>
  internal class OfflinePalPlusMachineService : IMachineDataService, IMachineControlService, IMachineExecutionService, IMachineOfflineService, IMachineStatusService, IMachineMaintenanceService, IMachineLocalService, IService
  {
    public event EventHandler<MachineObjectEventArgs>  MachineObjectChanged;
    public event EventHandler<StatusEventArgs>        StatusMessageChanged;
    public event EventHandler<NotificationEventArgs>  NotificationReceived;
    /// <summary>
    /// When set, EndExecuteActivities sleeps for this span after building each activity's result.
    /// When null, results come back without delay and ReadBarcode gets no ReturnValue. The span is
    /// applied as whole milliseconds, so 1.5 ms becomes a 1 ms sleep.
    /// </summary>
    public TimeSpan? ActivityExecutionSimulationDelayTime { get; set; }

    /// <summary>
    /// Named after the full type name, so log configuration can target this class alone; entries
    /// here report lookups, executed activities, aborts and client sessions.
    /// </summary>
    static readonly Logger logger = LogManager.GetLogger(typeof(OfflinePalPlusMachineService).FullName);

    /// <summary>
    /// Starts as an empty SystemInformation, so GetSystemInformation has an object to return before
    /// any load; every ReadConfiguration overload replaces it before reading.
    /// </summary>
    private ISystemInformation systemInformation = new SystemInformation();
    /// <summary>
    /// The store behind the data and metadata queries: machine object, capability and activity
    /// descriptions plus the machine objects and their parent links. It is readonly, so loads empty
    /// and refill this same instance rather than replacing it.
    /// </summary>
    private readonly OfflineDataCache offlineDataCache = new OfflineDataCache();
    /// <summary>
    /// Static, so every instance reports the same ClientId; no id is issued per client.
    /// </summary>
    static readonly Guid clientId = new Guid(@"{143DF6DC-77A5-4c8f-91A3-B6B3CD510275}");

    /// <summary>
    /// A plain IAsyncResult whose properties anyone may set. BeginExecuteActivities stores the
    /// activity list in AsyncState and leaves AsyncWaitHandle null, so callers cannot block on it
    /// and must call EndExecuteActivities, which sets the completion flags once its results are
    /// fully enumerated.
    /// </summary>
    internal class Token : IAsyncResult
      {
      public object AsyncState { get; set; }

      public WaitHandle AsyncWaitHandle { get; set; }

      public bool CompletedSynchronously { get; set; }

      public bool IsCompleted { get; set; }
      }

    public OfflinePalPlusMachineService()
      {
      }

    #region defaults for IMachineObjectDataServices

    /// <summary>
    /// Every client is treated as alive; no per-client lease is kept here that could expire.
    /// </summary>
    public bool KeepAlive(Guid clientId)
      {
      return true;
      }

    /// <summary>Namespaces.IMachineService.CheckAccessLevels()</summary>
    public AccessLevels CheckAccessLevels()
      {
      // The three access level flags are combined with bitwise OR, so a check for any one of them
      // succeeds.
      return AccessLevels.OperationEngineering | AccessLevels.AdvancedEngineering | AccessLevels.UserNormal;
      }
    #endregion

    /// <summary>Namespaces.IMachineService.ClientId</summary>
    public Guid ClientId
      {
      get { return clientId; }
      }

    /// <summary>
    /// Requested from the source service when objects are copied in
    /// ReadConfiguration(IMachineDataService, ...), and stored as an integer in the
    /// ParameterFragment element of the XML file. A file without that element leaves the current
    /// value in place.
    /// </summary>
    public ParameterFragment SynchronizedParameterFragment { get; set; }

    /// <summary>Namespaces.IMachineService.SynchronizeInactiveActivities</summary>
    public bool SynchronizeInactiveActivities { get; set; }

    /// <summary>
    /// The iterator yields nothing, so callers get an empty sequence rather than null.
    /// </summary>
    public IEnumerable<InaccessibleSpaceData> GetObstacles()
      {
      yield break;
      }

    /// <summary>Namespaces.IMachineService.IsReadOnly</summary>
    public bool IsReadOnly
      {
      // Reported as true in every state of the service.
      get { return true; }
      }

    /// <summary>Namespaces.IMachineService.IsLoaded</summary>
    public bool IsLoaded
      {
      // Delegated to the cache, which every ReadConfiguration overload empties before loading.
      get { return offlineDataCache.IsLoaded; }
      }

    /// <summary>Namespaces.IMachineService.ReadConfiguration()</summary>
    /// <exception cref="PalPlusApiException">There was an error parsing the xml document.</exception>
    public void ReadConfiguration(IPalPlusDataProvider dataProvider)
      {
      // Clearing and resetting first means that a missing stream, a wrong root element or a parse
      // failure leaves no data from an earlier load behind.
      offlineDataCache.Clear();
      systemInformation = new SystemInformation();

      // A provider with nothing to read yields a null stream; the load then ends quietly with an
      // empty cache instead of throwing.
      Stream stream = dataProvider.GetStreamForReading();
      if (stream == null) return;
      // IgnoreWhitespace keeps the name checks here and in ReadXml landing on elements rather than
      // on whitespace text nodes; ConformanceLevel.Auto lets the reader accept either a full
      // document or a fragment.
      XmlReaderSettings readerSettins = new XmlReaderSettings();
      readerSettins.ConformanceLevel = ConformanceLevel.Auto;
      readerSettins.IgnoreWhitespace = true;
      XmlReader reader = XmlReader.Create(stream, readerSettins);
      try
        {
        // MoveToContent skips the XML declaration, comments and whitespace to reach the root. Any
        // root other than MachineConfiguration ends the load without an error, again with an empty
        // cache.
        reader.MoveToContent();
        if (reader.NodeType != XmlNodeType.Element || reader.Name != "MachineConfiguration")
          return;

        // The reader stands on the MachineConfiguration start tag here, which ReadXml relies on
        // when it scans forward for SystemInformation.
        ReadXml(reader);
        }
      catch (XmlException ex)
        {
        // Only XmlException is wrapped, including the one ReadXml raises when SystemInformation is
        // absent; other exceptions from the cache or the provider pass through unchanged.
        throw new PalPlusApiException("Invalid Offline Data", ex);
        }
      finally
        {
        // With the default CloseInput setting of XmlReaderSettings, closing the reader leaves the
        // provider's stream open, so the provider still owns it.
        reader.Close();
        }
      }

    /// <summary>Namespaces.IMachineService.ReadConfiguration()</summary>
    /// <exception cref="ArgumentNullException">The argument <paramref name="dataService"/> is null.</exception>
    public void ReadConfiguration(IMachineDataService dataService)
      {
      // Passing null for both selections takes the path in the full overload that copies every
      // machine object from the source.
      ReadConfiguration(dataService, null, null);
      }

    /// <summary>Namespaces.IOfflineMachineService.UpdateConfiguration()</summary>
    /// <exception cref="ArgumentNullException">The argument <paramref name="objectsToUpdate"/> is null.</exception>
    /// <exception cref="PalOperationFailedException">The object could not be updated.</exception>
    public void UpdateConfiguration(IEnumerable<IMachineObjectData> objectsToUpdate)
      {
      if (objectsToUpdate == null) throw new ArgumentNullException("objectsToUpdate");

      //Kick out all duplicates by id, so only the first update is considered
      Dictionary<Guid, IMachineObjectData> distinctUpdates = new Dictionary<Guid, IMachineObjectData>();

      try
        {
        // Deduplicates by ObjectId with the first item winning and skips nulls. Example: updates A
        // (id 1), B (id 1) and C (id 2) send only A and C to the cache. Enumeration happens inside
        // the try, so a PalException raised while the caller's sequence is produced is wrapped
        // too.
        foreach (IMachineObjectData item in objectsToUpdate)
          {
          if (item != null && !distinctUpdates.ContainsKey(item.ObjectId))
            distinctUpdates.Add(item.ObjectId, item);
          }

        // The cache receives the whole deduplicated batch in one call.
        offlineDataCache.UpdateMachineObjects(distinctUpdates.Values);
        }
      catch (PalException ex)
        {
        // A PalException from the cache is rewrapped as PalOperationFailedException with the
        // original as inner exception; other exception types pass through.
        throw new PalOperationFailedException("The objects could not be updated!", ex);
        }
      }

    /// <summary>
    /// Empties the cache only; system information and SynchronizedParameterFragment keep their
    /// values.
    /// </summary>
    public void Clear()
      {
      offlineDataCache.Clear();
      }

    /// <summary>Namespaces.IMachineDataService.ReadConfiguration()</summary>
    /// <remarks>It is possible to load only some machine object or add additional objects to the loaded data.
    /// This way it is possible to load data from one machine and add specific MachineObject or MachineObjectDescription
    /// data from another machine building a joint machine configuration.</remarks>
    /// <exception cref="ArgumentNullException">The argument <paramref name="dataService"/> is null.</exception>
    /// <exception cref="PalOperationFailedException">There was an error reading the data from the given service.</exception>
    public void ReadConfiguration(IMachineDataService dataService,
                                  IEnumerable<MachineObjectReference> distinctReferencesToLoad,
                                  IEnumerable<IMachineObjectData> distinctObjectesToInclude)
      {
      // The order matters: the cache is cleared, system information is taken from the source,
      // descriptions are loaded next, and machine objects last. If both selections are null every
      // object is copied; otherwise only the referenced objects plus the included ones end up in
      // the cache.
      if (dataService == null) throw new ArgumentNullException("dataService");

      //clear cache if a base machine is used
      Clear();
      // Reset before calling the source, so a failing GetSystemInformation leaves a fresh object
      // rather than the previous machine's information.
      systemInformation = new SystemInformation();
      try
        {
        //read informations that are always needed to build the machine offline (and can only be loaded from one System - as they are static)
        systemInformation = dataService.GetSystemInformation();

        //read machineobject Descriptions
        offlineDataCache.UpdateDescriptions(dataService.GetMachineObjectDescriptions(),
                                             dataService.GetActivityDescriptions(this.SynchronizeInactiveActivities),
                                             dataService.GetCapabilityDescriptions());
        // Null for both selections is the only case that copies the whole machine, recursively and
        // with the configured parameter fragment. Passing an empty sequence for either selection
        // takes the joined path below and can load no objects at all.
        if (distinctReferencesToLoad == null && distinctObjectesToInclude == null)
          {
          offlineDataCache.UpdateMachineObjects(dataService.GetMachineObjects(this.SynchronizedParameterFragment, true));
          }
        else
          {
          // Keyed by ObjectId, so an object reached through several references, or also passed in
          // directly, is loaded once.
          Dictionary<Guid, IMachineObjectData> joinedData = new Dictionary<Guid, IMachineObjectData>();

          //collect the objects to be loaded
          if (distinctReferencesToLoad != null)
            {
            // Distinct removes repeated references, using the reference type's own equality,
            // before any source call. Each remaining reference is expanded by the source with
            // recursion on. Example: references r1, r1 and r2 lead to two GetMachineObjects calls.
            foreach (MachineObjectReference item in distinctReferencesToLoad.Distinct())
              {
              if (item != null)
                {
                foreach (IMachineObjectData data in dataService.GetMachineObjects(item, this.SynchronizedParameterFragment, true))
                  {
                  IMachineObjectData mofound;
                  // The first object found for an id is kept; later copies reached through other
                  // references are dropped.
                  if (!joinedData.TryGetValue(data.ObjectId, out mofound)) joinedData.Add(data.ObjectId, data);
                  }
                }
              }
            }

          //add additional content that was passed to the method directly to the sum of all content to be loaded
          if (distinctObjectesToInclude != null)
            {
            foreach (IMachineObjectData item in distinctObjectesToInclude)
              {
              // Included objects only fill ids the source did not provide, so for the same id the
              // object loaded from the service wins over one passed in.
              if (item != null && !joinedData.ContainsKey(item.ObjectId))
                joinedData.Add(item.ObjectId, item);
              }
            }
          //register all objects found in the dataCache - offline machine is now complete and usable!
          offlineDataCache.UpdateMachineObjects(joinedData.Values);
          }
        }
      catch (PalException ex)
        {
        // Wraps source and cache failures; descriptions or objects stored before the failure stay
        // in the cache.
        throw new PalOperationFailedException("The data could not be loaded from the given dataService.", ex);
        }
      }

    /// <summary>Namespaces.IMachineService.WriteConfiguration()</summary>
    /// <exception cref="PalPlusApiException">There was an error writing the xml document.</exception>
    public void WriteConfiguration(IPalPlusDataProvider dataProvider)
      {
      // Unlike reading, a missing stream is an error here, because there is nothing to write to.
      Stream stream = dataProvider.GetStreamForWriting();
      if (stream == null) throw new PalOperationFailedException("The data could not be written because the data provider returned no stream.");

      XmlWriterSettings xmlWriterSetting = new XmlWriterSettings();
      xmlWriterSetting.ConformanceLevel = ConformanceLevel.Auto;
      // Indentation makes the saved file readable by hand.
      xmlWriterSetting.Indent = true;
      XmlWriter xmlWriter = XmlWriter.Create(stream, xmlWriterSetting);

      try
        {
        // WriteXml writes the whole document and closes the writer itself.
        WriteXml(xmlWriter);
        }
      catch (XmlException ex)
        {
        throw new PalPlusApiException("Error while writing Offline Data", ex);
        }
      finally
        {
        // The provider's stream is closed here even after a failure, so each save needs a fresh
        // stream from GetStreamForWriting.
        xmlWriter.Flush();
        stream.Close();
        xmlWriter.Close();
        }
      }

    /// <summary>Namespaces.IMachineService.GetSystemInformation()</summary>
    public ISystemInformation GetSystemInformation()
      {
      // Returns the live instance: a fresh one before any load, otherwise the one read from XML or
      // taken from the source service.
      return this.systemInformation;
      }

    /// <summary>Namespaces.Offline.IMachineOfflineService.HasMachineObject()</summary>
    /// <exception cref="PalResourceNotAvailableException">The specified machine object does not exist.</exception>
    /// <exception cref="PalInvalidResourceException">The MachineObject path is invalid.</exception>
    /// <exception cref="ArgumentNullException">The specified reference isn't valid.</exception>
    public bool HasMachineObject(MachineObjectReference reference)
      {
      // Goes through GetMachineObjects with no parameters and recursion on. For an object
      // reference this yields the single cached object, which may be missing, hence the null
      // filter. For a description or capability reference the result is true when any cached
      // object matches.
      return (this.GetMachineObjects(reference, ParameterFragment.None, true).Any(o => o != null));
      }

    /// <summary>Namespaces.IMachineDataService.GetMachineObjectByName()</summary>
    public IEnumerable<IMachineObjectData> GetMachineObjectByName(string name)
      {
      // Name matching is left to the cache and may return several objects with the same name.
      return offlineDataCache.GetMachineObjectByName(name);
      }

    /// <summary>Namespaces.IMachineDataService.GetMachineObjectByName()</summary>
    /// <exception cref="PalResourceNotAvailableException">The requested machine object was not found!</exception>
    /// <exception cref="PalAmbiguousResourceException">The requested machine object is ambigous!</exception>
    /// <exception cref="PalOperationFailedException">Error getting the reference object!</exception>
    /// <exception cref="ArgumentNullException">The specified reference is null.</exception>
    public IEnumerable<IMachineObjectData> GetMachineObjectByName(IEnumerable<string> pathNames)
      {
      // Resolves a path from the top down. The first name must match exactly one object in the
      // whole cache, and every later name is looked up among the current object's child references
      // by ObjectName. Only the last step may match several children, and then the first match is
      // taken. Example: for Rack, Tray, Vial1, two children named Tray throw
      // PalAmbiguousResourceException, but two named Vial1 return the first.
      if (pathNames == null) throw new ArgumentNullException("pathNames");

      string[] pathNamesArray = pathNames.ToArray();
      // An empty path has nothing to resolve and gives an empty sequence rather than an error.
      if (pathNamesArray.Length == 0)
        return new MachineObjectData[] { };

      List<IMachineObjectData> result = new List<IMachineObjectData>();

      try
        {
        IEnumerable<IMachineObjectData> candidates = GetMachineObjectByName(pathNamesArray[0]);

        // The root name must be unique across the cache: no match throws not-available and several
        // matches throw ambiguous. Both exceptions pass through the catch blocks below unchanged.
        if (candidates.Count() == 0)
          throw new PalResourceNotAvailableException(pathNamesArray[0]);

        if (candidates.Count() > 1)
          throw new PalAmbiguousResourceException(pathNamesArray[0]);

        // get the root element (unique)
        IMachineObjectData parentElement = candidates.ElementAt(0);

        // runs through the device tree from top down
        Func<IMachineObjectData, string, IEnumerable<MachineObjectReference>> getChildWithName = (parent, objectName) =>
          parent.Children.Where(child => child.ObjectName == objectName);

        // Index 0 is already resolved as the root, so the walk starts at the second name.
        int index = 1;
        IEnumerable<IMachineObjectData> lastMatch = new IMachineObjectData[] { parentElement };

        // The loop ends when every name has been consumed; a missing child throws rather than
        // leaving parentElement null.
        while (parentElement != null && index < pathNamesArray.Length)
          {
          // The post-increment leaves index one past the name just used. That is why the error
          // uses index - 1, and why index equal to the path length marks the last step.
          IEnumerable<MachineObjectReference> matches = getChildWithName(parentElement, pathNamesArray[index++]);

          // no object for reference exists
          int matchesCount = matches.Count();

          if (matchesCount == 0)
            throw new PalResourceNotAvailableException(pathNamesArray[index - 1]);
          else if (matchesCount > 1 && index != pathNamesArray.Length)
            throw new PalAmbiguousResourceException("One or more path elements match more than one object.");

          // A child reference is turned into its cached object; a reference the cache cannot
          // resolve ends the lookup with not-available, naming that child.
          parentElement = this.offlineDataCache.GetMachineObjectByReference(matches.FirstOrDefault());
          if (parentElement == null)
            throw new PalResourceNotAvailableException(matches.FirstOrDefault().ObjectName);

          // Kept as a one-element array so the copy into the result below is the same for the
          // root-only path and the walked path.
          lastMatch = new IMachineObjectData[] { parentElement };
          }

        // The result holds exactly one object: the root for a one-name path, otherwise the object
        // reached by the last name.
        if (lastMatch != null)
          foreach (IMachineObjectData item in lastMatch)
            result.Add(item);
        }
      catch (PalAmbiguousResourceException) { throw; }
      catch (PalResourceNotAvailableException) { throw; }
      catch (PalException ex)
        {
        // Other PalExceptions become PalOperationFailedException carrying only the message; the
        // original is not attached as inner exception.
        throw new PalOperationFailedException(ex.Message);
        }

      return result;
      }

    /// <summary>Namespaces.IMachineDataService.GetMachineObjectPath()</summary>
    /// <exception cref="PalResourceNotAvailableException">The MachineObject was not found.</exception>
    public IEnumerable<string> GetMachineObjectPath(MachineObjectReference reference)
      {
      // Climbs from the object to the root through the cache's parent links, collecting Name at
      // each step, then reverses the list. Example: a Vial under Tray under Rack collects Vial,
      // Tray, Rack and returns Rack, Tray, Vial.
      IMachineObjectData machineObject = this.offlineDataCache.GetMachineObjectByReference(reference);
      if (machineObject != null)
        {
        List<string> names = new List<string>();
        while (machineObject != null)
          {
          names.Add(machineObject.Name);
          machineObject = this.offlineDataCache.GetParentFromMachineObject(machineObject);
          }
        // Copies the collected names back to front so the root comes first.
        string[] result = new string[names.Count];

        // correct the order of the path entries.
        for (int i = 0; i < names.Count; i++)
          result[i] = names[names.Count - i - 1];

        return result;
        }
      else
        throw new PalResourceNotAvailableException("The requested MachineObject was not found.");
      }

    /// <summary>Namespaces.IMachineDataService.GetMachineObject()</summary>
    /// <exception cref="PalAmbiguousResourceException">The specified reference isn't a reference to a single object.</exception>
    /// <exception cref="ArgumentNullException">The specified reference is null.</exception>
    public IMachineObjectData GetMachineObject(MachineObjectReference objectReference, ParameterFragment parameterFragment, bool hasDynamicDescription)
      {
      // Description and capability references can stand for many objects and are refused. The
      // fragment and dynamic-description flags are not passed on: the result is the cache's object
      // for the id, or whatever the cache gives for an unknown id.
      if (objectReference == null) throw new ArgumentNullException("objectReference");
      if (objectReference.IsDescriptionReference || objectReference.IsCapabilityReference)
        throw new PalAmbiguousResourceException("Specified MachineObjectReference does not reference a single MachineObject");

      return offlineDataCache.GetMachineObject(objectReference.ObjectId);
      }

    /// <summary>Namespaces.IMachineDataService.GetMachineObject()</summary>
    /// <exception cref="PalAmbiguousResourceException">The specified reference isn't a reference to a single object.</exception>
    /// <exception cref="ArgumentNullException">The specified reference is null.</exception>
    public IMachineObjectData GetMachineObject(MachineObjectReference objectReference, ParameterFragment parameterFragment)
      {
      // Same checks and lookup as the overload above; the requested fragment is not passed to the
      // cache.
      if (objectReference == null) throw new ArgumentNullException("objectReference");
      if (objectReference.IsDescriptionReference || objectReference.IsCapabilityReference)
        throw new PalAmbiguousResourceException("Specified MachineObjectReference does not reference a single MachineObject");

      return offlineDataCache.GetMachineObject(objectReference.ObjectId);
      }

    /// <summary>Namespaces.IMachineDataService.GetMachineObject()</summary>
    public IMachineObjectData GetMachineObject(MachineObjectReference objectReference)
      {
      // Asks for the complete fragment, which the lookup does not pass on.
      return GetMachineObject(objectReference, ParameterFragment.Complete);
      }

    /// <summary>Namespaces.IMachineDataService.SaveMachineObject()</summary>
    /// <exception cref="PalResourceNotAvailableException">An existing machine object must be specified.</exception>
    /// <exception cref="ArgumentNullException">The specified updateObject is null.</exception>
    public void SaveMachineObject(IMachineObjectData updateObject)
      {
      // Copies each parameter of the update onto the cached object by name, so parameters absent
      // from the update keep their values. The update must name an existing object. A PalException
      // from SetValue is wrapped, and values set before the failing one stay applied.
      if (updateObject == null) throw new ArgumentNullException("updateObject");

      IMachineObjectData machineObject = this.offlineDataCache.GetMachineObject(updateObject.ObjectId);
      if (machineObject == null)
        throw new PalResourceNotAvailableException("The specified object does not exist or was deleted.");

      try
        {
        foreach (IParameter p in updateObject.Parameters)
          machineObject.SetValue(p.Name, p.Value);
        }
      catch (PalException ex)
        {
        throw new PalOperationFailedException("Error while updating the object", ex);
        }
      }

    public void PersistMachineConfiguration()
      {
      
      }

    /// <summary>Namespaces.IMachineDataService.CreateMachineObject()</summary>
    /// <exception cref="PalInvalidResourceException">The new machine object must be created with an "unique" MachineObjectReference object.</exception>
    /// <exception cref="PalResourceNotAvailableException">The type of the MachineObject does not exist.</exception>
    /// <exception cref="PalOperationFailedException">The MachineObject aready exists!</exception>
    /// <exception cref="ArgumentNullException">The specified machineObject is null.</exception>
    public IMachineObjectData CreateMachineObject(MachineObjectReference machineObject)
      {
      if (machineObject == null) throw new ArgumentNullException("machineObject");

      // Creates the object without a parent reference for the cache.
      return CreateMachineObject(machineObject, null);
      }

    /// <summary>Namespaces.IMachineDataService.CreateMachineObject()</summary>
    public IMachineObjectData CreateMachineObject(MachineObjectReference newMachineObject, MachineObjectReference machineObjectParent)
      {
      // Requires a unique reference whose ObjectId is not yet cached. The description named by the
      // reference builds the new object through CreateUpdateObject, the cache registers it under
      // the given parent, and that same object is returned to the caller.
      if (newMachineObject == null) throw new ArgumentNullException("newMachineObject");
      if (!newMachineObject.IsUniqueReference)
        throw new PalInvalidResourceException("The specified MachineObjectReference object need to have a unique ID for the object to be created.");

      if (offlineDataCache.GetMachineObject(newMachineObject.ObjectId) == null)
        {
        IMachineObjectDescriptionData desc = this.offlineDataCache.GetMachineObjectDescription(newMachineObject.DescriptionName);
        if (desc == null)
          throw new PalResourceNotAvailableException("The type of the MachineObject does not exist.");

        IMachineObjectData newObject = desc.CreateUpdateObject(newMachineObject);
        this.offlineDataCache.CreateMachineObject(newObject, machineObjectParent);

        return newObject;
        }
      else
        throw new PalOperationFailedException("The MachineObject to be created already exists.");
      }

    public IMachineObjectData CopyMachineObject(MachineObjectReference machineObjectSource, MachineObjectReference machineObjectTarget)
      {
      // The source must be a cached MachineObjectData; an object of another IMachineObjectData
      // type is reported as missing, like an absent one. The copy gets the source's description
      // and Parameters, the target's name, no children, and a new random id when the target's
      // ObjectId is Guid.Empty. It is registered with no parent.
      MachineObjectData machineObject = offlineDataCache.GetMachineObject(machineObjectSource.ObjectId) as MachineObjectData;
      if (machineObject == null)
        throw new PalResourceNotAvailableException("The specified source object does not exist.");

      IMachineObjectData newObject = new MachineObjectData(machineObject.MachineObjectDescription,
                                                           machineObjectTarget.ObjectId != Guid.Empty ? machineObjectTarget.ObjectId : Guid.NewGuid(),
                                                           machineObjectTarget.ObjectName,
                                                           machineObject.Parameters,
                                                           new MachineObjectReference[] { });

      this.offlineDataCache.CreateMachineObject(newObject, null);

      return newObject;
      }

    #region Temporary

    /// <summary>
    /// Only builds a reference for a new vial; nothing is added to the cache. The name joins the
    /// target's ObjectName and the index, and a new GUID follows the fragment mark. Example: target
    /// Tray1 and index 3 give the name Vial_Tray1_3 with a fresh GUID fragment.
    /// </summary>
    public MachineObjectReference CreateVial(MachineObjectReference target, int index, UInt32 sampleScopeId)
      {
      // Only the scope id handed out by CreateActivitySession is accepted.
      if (sampleScopeId != 777)
        throw new NotSupportedException();

      StringBuilder referenceConstructionHelper = new StringBuilder();
      referenceConstructionHelper.Append("pal://localhost/machineObject/type/VialDescription?name=");
      referenceConstructionHelper.AppendFormat("Vial_{0}_{1}", target.ObjectName, index);
      referenceConstructionHelper.Append("#");
      referenceConstructionHelper.Append(Guid.NewGuid());

      // The built string is parsed as a URI and turned into a reference by FromAddress.
      return MachineObjectReference.FromAddress(new Uri(referenceConstructionHelper.ToString()));
      }

    #endregion

    /// <summary>Namespaces.IMachineDataService.DeleteMachineObject()</summary>
    /// <exception cref="PalInvalidResourceException">The reference doesn't point to a machine object.</exception>
    /// <exception cref="PalResourceNotAvailableException">The specified machine object does not exist.</exception>
    /// <exception cref="ArgumentNullException">The specified reference is null.</exception>
    public void DeleteMachineObject(MachineObjectReference reference)
      {
      // Only a unique reference to an existing cached object can be deleted, so deleting the same
      // id a second time fails with not-available.
      if (reference == null) throw new ArgumentNullException("reference");
      if (!reference.IsUniqueReference)
        throw new PalInvalidResourceException("Reference does not point to a MachineObject.");

      IMachineObjectData machineObject = this.offlineDataCache.GetMachineObject(reference.ObjectId);
      if (machineObject == null)
        throw new PalResourceNotAvailableException("The specified MachineObject does not exist or was already deleted.");

      this.offlineDataCache.DeleteMachineObject(machineObject);
      }

    /// <summary>Namespaces.IMachineService.GetMachineObjectTrees()</summary>
    public IEnumerable<ITree<MachineObjectReference>> GetMachineObjectTrees()
      {
      // Builds one tree per object returned without parameters and without recursion, and expands
      // each object's children recursively through CreateMachineObjectTree. The foreach casts each
      // object to MachineObjectData, so any other implementation in the cache throws
      // InvalidCastException.
      List<ITree<MachineObjectReference>> trees = new List<ITree<MachineObjectReference>>();
      foreach (MachineObjectData data in GetMachineObjects(ParameterFragment.None, false))
        {
        MachineObjectTree tree = new MachineObjectTree(data.GetReference());
        foreach (MachineObjectReference child in data.Children)
          tree.AddChild(CreateMachineObjectTree(child));

        trees.Add(tree);
        }
      return trees;
      }

    /// <summary>Namespaces.IMachineService.GetMachineObjectTree()</summary>
    public ITree<MachineObjectReference> GetMachineObjectTree(MachineObjectReference reference)
      {
      // Climbs from the requested object to its topmost ancestor and builds the tree from there,
      // so the result is the whole tree that contains the object, not the subtree below it.
      IMachineObjectData root = GetMachineObject(reference);
      while (true)
        {
        IMachineObjectData parent = this.offlineDataCache.GetParentFromMachineObject(root);
        if (parent == null)
          break;
        else root = parent;
        }

      MachineObjectTree tree = new MachineObjectTree(root.GetReference());

      foreach (MachineObjectReference child in root.Children)
        tree.AddChild(CreateMachineObjectTree(child));

      return tree;
      }

    /// <summary>Creates a MachineObjectTree node with the correct reference and Childs.</summary>
    /// <param name="machineObjectReference">The MachineObjectReference object to create.</param>
    private MachineObjectTree CreateMachineObjectTree(MachineObjectReference machineObjectReference)
      {
      // Each child reference becomes a node even when the cache has no object for it; such a node
      // has no children.
      MachineObjectTree tree = new MachineObjectTree(machineObjectReference);

      IMachineObjectData child = this.offlineDataCache.GetMachineObject(machineObjectReference.ObjectId);
      if (child != null)
        foreach (MachineObjectReference subChild in child.Children)
          tree.AddChild(CreateMachineObjectTree(subChild));

      return tree;
      }

    /// <summary>Namespaces.IMachineService.GetMachineObjects()</summary>
    public IEnumerable<IMachineObjectData> GetMachineObjects()
      {
      // Objects come with parameters and without recursion, the same as
      // GetMachineObjects(ParameterFragment.Complete).
      return this.offlineDataCache.GetMachineObjects(true, false);
      }

    /// <summary>Namespaces.IMachineService.GetMachineObjects()</summary>
    public IEnumerable<IMachineObjectData> GetMachineObjects(ParameterFragment parameterFragment)
      {
      return GetMachineObjects(parameterFragment, false);
      }

    /// <summary>Namespaces.IMachineService.GetMachineObjects()</summary>
    public IEnumerable<IMachineObjectData> GetMachineObjects(ParameterFragment parameterFragment, bool recurse)
      {
      // The cache only tells apart calls with and without parameters, so every fragment other than
      // None is treated as complete.
      return this.offlineDataCache.GetMachineObjects(parameterFragment != ParameterFragment.None, recurse);
      }

    /// <summary>Namespaces.IMachineService.GetMachineObjects()</summary>
    public IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference descriptionReference, ParameterFragment parameterFragment)
      {
      return GetMachineObjects(descriptionReference, parameterFragment, false);
      }

    /// <summary>Namespaces.IMachineService.GetMachineObjects()</summary>
    /// <exception cref="ArgumentNullException">The parameter <paramref name="descriptionReference"/> is null.</exception>
    public IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference descriptionReference, ParameterFragment parameterFragment, bool recurse)
      {
      // This is an iterator, so the null check and every lookup run on the first MoveNext, not
      // when the method is called.
      if(descriptionReference == null) throw new ArgumentNullException("descriptionReference");
      // A reference to one object yields just that object, which may be null for an unknown id;
      // the fragment and recursion flags play no part then.
      if (!descriptionReference.IsDescriptionReference)
        yield return this.GetMachineObject(descriptionReference);
      else
        {
        foreach (MachineObjectData machineObject in this.offlineDataCache.GetMachineObjects(parameterFragment != ParameterFragment.None, recurse))
          {
          // An object matches when its description name equals the reference's DescriptionName or
          // its description has the reference's CapabilityName. The foreach casts every cached
          // object to MachineObjectData.
          if (machineObject.MachineObjectDescription.Name.Equals(descriptionReference.DescriptionName) || 
              machineObject.MachineObjectDescription.HasCapability(descriptionReference.CapabilityName))
            {
            if (parameterFragment == ParameterFragment.None)
              {
              // Without a fragment, each match comes back as a new MachineObjectData with no
              // parameters but with its children and its Head and Robot teach points.
              yield return new MachineObjectData(machineObject.MachineObjectDescription, machineObject.ObjectId, machineObject.Name, new IParameter[0],
                                                  machineObject.Children, 
                                                  machineObject.GetTeachPoints(RobotResources.Head),
                                                  machineObject.GetTeachPoints(RobotResources.Robot));
              }
            else
              yield return machineObject;
            }
          }
        }
      }

    /// <summary>Namespaces.IMachineService.GetMachineObjects()</summary>
    public IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference descriptionReference)
      {
      // Asks for the complete fragment, so matches are returned as the cached objects themselves.
      return this.GetMachineObjects(descriptionReference, ParameterFragment.Complete);
      }

    /// <summary>Namespaces.IMachineMetadataService.GetMachineObjectDescriptions()</summary>
    public IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptions()
      {
      return this.offlineDataCache.GetMachineObjectDescriptions();
      }

    /// <summary>Namespaces.IMachineMetadataService.GetMachineObjectDescriptionsByCapability()</summary>
    /// <exception cref="ArgumentNullException">The parameter <paramref name="capability"/> is null.</exception>
    public IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptionsByCapability(string capability)
      {
      // The null check waits for the first MoveNext because this is an iterator. Each cached
      // description is kept when HasCapability accepts the name.
      if (capability == null) throw new ArgumentNullException("capability");
      foreach (IMachineObjectDescriptionData descriptionData in this.offlineDataCache.GetMachineObjectDescriptions())
        {
        if (descriptionData.HasCapability(capability))
          yield return descriptionData;
        }
      }

    /// <summary>Namespaces.IMachineMetadataService.GetSupportedMachineObjectChildren()</summary>
    public IEnumerable<IMachineObjectDescriptionData> GetSupportedMachineObjectChildren(MachineObjectReference reference)
      {
      // Not an iterator, so a null reference throws at call time; any other reference gets an
      // empty array.
      if (reference == null) throw new ArgumentNullException("reference");
      return new IMachineObjectDescriptionData[] { };
      }

    /// <summary>Namespaces.IMachineMetadataService.GetMachineObjectDescription()</summary>
    /// <exception cref="ArgumentException">The parameter <paramref name="descriptionName"/> is an empty string.</exception>
    public IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName)
      {
      // Null and empty names both raise ArgumentException, not ArgumentNullException.
      if (String.IsNullOrEmpty(descriptionName))
        throw new ArgumentException("invalid className specified");

      return this.offlineDataCache.GetMachineObjectDescription(descriptionName);
      }

    /// <summary>Namespaces.IMachineMetadataService.GetCapabilityDescriptions()</summary>
    public IEnumerable<ICapabilityDescriptionData> GetCapabilityDescriptions()
      {
      return this.offlineDataCache.GetCapabilityDescriptions();
      }

    /// <summary>Namespaces.IMachineMetadataService.GetCapabilityDescription()</summary>
    public ICapabilityDescriptionData GetCapabilityDescription(string capabilityName)
      {
      // No argument check: null or unknown names are left to the cache.
      return offlineDataCache.GetCapabilityDescription(capabilityName);
      }

    /// <summary>Namespaces.IMachineMetadataService.GetActivityDescriptions()</summary>
    public IEnumerable<IActivityDescriptionData> GetActivityDescriptions()
      {
      return GetActivityDescriptions(false);
      }

    /// <summary>Namespaces.IMachineMetadataService.GetActivityDescriptions()</summary>
    public IEnumerable<IActivityDescriptionData> GetActivityDescriptions(Boolean includeUnavailable)
      {
      // includeUnavailable is not used. The answer is every activity description in the cache;
      // after a copy from another service these are the ones fetched with
      // SynchronizeInactiveActivities.
      return this.offlineDataCache.GetActivityDescriptions();
      }

    /// <summary>Namespaces.IMachineMetadataService.GetActivityDescription()</summary>
    public IActivityDescriptionData GetActivityDescription(String activityName)
      {
      return GetActivityDescription(activityName, false);
      }

    /// <summary>Namespaces.IMachineMetadataService.GetActivityDescription()</summary>
    /// <exception cref="ArgumentException">The parameter <paramref name="activityName"/> is an empty string.</exception>
    public IActivityDescriptionData GetActivityDescription(String activityName, Boolean includeUnavailable)
      {
      // Null and empty names raise ArgumentException; includeUnavailable is not used.
      if (String.IsNullOrEmpty(activityName))
        throw new ArgumentException("invalid ActivityName specified");

      return this.offlineDataCache.GetActivityDescription(activityName);
      }

    /// <summary>Namespaces.IMachineMetadataService.CheckActivityAvailability()</summary>
    public bool CheckActivityAvailability(String activityName)
      {
      // Available means present in the cache; unlike GetActivityDescription, the name is not
      // checked first.
      return this.offlineDataCache.GetActivityDescription(activityName) != null;
      }

    /// <summary>Namespaces.IMachineMetadataService.GetUtilityActivities()</summary>
    public IEnumerable<IActivityDescriptionData> GetUtilityActivities(MachineObjectReference machineObjectReference)
      {
      // Finds utility activities, meaning those whose name ends in Utility and that have a
      // machineObject parameter, whose allowed values fit the given reference. For a capability
      // reference, a value fits when it is a capability the given one implements or a description
      // that has the given capability. For a description reference, it fits when it is a
      // capability that description has or the same description name. Any other reference yields
      // nothing, and as an iterator all checks run on enumeration.
      if (machineObjectReference == null) throw new ArgumentNullException("machineObjectReference");
      if (machineObjectReference.IsCapabilityReference)
        {
        ICapabilityDescriptionData capability = offlineDataCache.GetCapabilityDescription(machineObjectReference.CapabilityName);

        foreach (IActivityDescriptionData activity in GetActivityDescriptions())
          {
          if (activity.ActivityName.EndsWith("Utility") && activity.HasParameter("machineObject"))
            {
            foreach (object o in activity.GetParameterDescription("machineObject").EnumValues.EnumValues)
              {
              // Allowed values are cast directly, so a value of another type throws
              // InvalidCastException during enumeration.
              MachineObjectReference reference = (MachineObjectReference)o;
              if (reference == null)
                continue;

              // The continue after a capability match stops the same value from also being tested
              // as a description reference.
              if (reference.IsCapabilityReference && capability.Implements(reference.CapabilityName))
                {
                yield return activity;
                continue;
                }

              // Descriptions the cache does not know are skipped rather than raising an error.
              if (!reference.IsDescriptionReference)
                continue;

              IMachineObjectDescriptionData description = this.offlineDataCache.GetMachineObjectDescription(reference.DescriptionName);
              if (description == null || !description.HasCapability(capability.Name))
                continue;

              yield return activity;
              }
            }
          }
        }
      else if (machineObjectReference.IsDescriptionReference)
        {
        IMachineObjectDescriptionData utilityDescription = this.offlineDataCache.GetMachineObjectDescription(machineObjectReference.DescriptionName);

        foreach (IActivityDescriptionData activity in this.offlineDataCache.GetActivityDescriptions())
          {
          if (activity.ActivityName.EndsWith("Utility") && activity.HasParameter("machineObject"))
            {
            foreach (object o in activity.GetParameterDescription("machineObject").EnumValues.EnumValues)
              {
              MachineObjectReference reference = (MachineObjectReference)o;
              if (reference == null)
                continue;

              // A capability value fits when the given description lists that capability.
              if (reference.IsCapabilityReference && utilityDescription.HasCapability(reference.CapabilityName))
                {
                yield return activity;
                continue;
                }

              // String == is an ordinal, case-sensitive comparison, so description names must
              // match exactly.
              if (reference.IsDescriptionReference && (utilityDescription.Name == reference.DescriptionName))
                {
                yield return activity;
                }
              }
            }
          }
        }
      }

    /// <summary>Namespaces.IMachineService.GetMatchingObjects()</summary>
    /// <exception cref="PalResourceNotAvailableException">The resource was not found.</exception>
    /// <exception cref="PalOperationFailedException">There was an error parsing the reference.</exception>
    /// <exception cref="ArgumentNullException">The parameter <paramref name="parameter"/> is null.</exception>
    public IEnumerable<MachineObjectReference> GetMatchingObjects(MachineObjectReference objectReference, ParameterDescription<MachineObjectReference> parameter)
      {
      // Collects references to cached objects that satisfy the parameter's allowed values. An
      // optional owner must exist and is skipped as a candidate. For each other object, the
      // allowed values are tried in order and the first one that fits ends the search for that
      // object. A plain object reference adds the object it names, whatever the current candidate
      // is; a capability reference adds the candidate when its description lists the capability; a
      // description reference adds it when the names match.
      if (parameter == null) throw new ArgumentNullException("parameter");

      try
        {
        List<MachineObjectReference> result = new List<MachineObjectReference>();

        // Stays null when no owner is given, so the identity check below then excludes nothing.
        IMachineObjectData owner = null;
        if(objectReference != null)
          {
          owner = this.offlineDataCache.GetMachineObject(objectReference.ObjectId);
          if (owner == null)
            {
            logger.Trace("GetMatchingObjects MachineObject not found. id:{0} ref:{1}", objectReference.ObjectId, objectReference);
            // This not-found is caught below and replaced by a generic not-found; the detail
            // survives only in the trace log.
            throw new PalResourceNotAvailableException("MachineObject not found. ref:" + objectReference);
            }
          }

        // Null candidates, such as an unknown object id in an option, are dropped silently while
        // still counting as a found option.
        Action<IMachineObjectData> AddCandidate = delegate(IMachineObjectData candidate)
        {
          if (candidate != null)
            result.Add(candidate.GetReference());
        };

        // Objects are taken without parameters and recursively, so nested objects are candidates
        // too.
        IEnumerable<IMachineObjectData> machineObjects = this.offlineDataCache.GetMachineObjects(false, true);

        foreach (IMachineObjectData machineObject in machineObjects)
          {
          // The owner is excluded by reference identity with the instance fetched above, not by
          // id.
          if (machineObject == null || Object.ReferenceEquals(machineObject, owner))
            continue;

          // The foreach casts each allowed value to MachineObjectReference. A value of another
          // type throws InvalidCastException, which is not a PalException and is not wrapped.
          foreach (MachineObjectReference possibility in parameter.EnumValues.EnumValues)
            {
            bool foundOption = false;

            if(possibility != null)
              {
              MachineObjectReference currentOption = possibility;
              if (!currentOption.IsDescriptionReference)
                {
                AddCandidate(this.offlineDataCache.GetMachineObject(currentOption.ObjectId));
                foundOption = true;
                }
              else if (currentOption.IsCapabilityReference)
                {
                // The capability must be listed by name on the candidate's description;
                // string.Equals compares ordinally and case-sensitively.
                if (machineObject.MachineObjectDescription.Capabilities.Any(delegate(string c)
                    {
                    return (currentOption.CapabilityName.Equals(c));
                    }))
                  {
                  AddCandidate(machineObject);
                  foundOption = true;
                  }
                }
              else if(currentOption.IsDescriptionReference)
                {
                if (machineObject.MachineObjectDescription.Name == currentOption.DescriptionName)
                  {
                  AddCandidate(machineObject);
                  foundOption = true;
                  }
                }

              // Stopping at the first fitting option keeps one candidate from being added several
              // times through different options.
              if (foundOption)
                break;
              }
            }
          }
        return result;
        }
      catch (PalResourceNotAvailableException ex)
        {
        // Both catch blocks log the details at trace level, then throw a new exception with a
        // generic message and no inner exception.
        logger.Trace("GetMatchingObjects {0}", ex.Message);
        logger.TraceException("GetMatchingObjects", ex);
        throw new PalResourceNotAvailableException("Resource not found.");
        }
      catch (PalException ex)
        {
        logger.Trace("GetMatchingObjects {0}", ex.Message);
        logger.TraceException("GetMatchingObjects", ex);
        throw new PalOperationFailedException("Internal error while getting MachineObject reference objects.");
        }
      }

    /// <summary>
    /// Yields the reference of each cached description whose reference has the same DescriptionName
    /// as the option. The foreach casts to MachineObjectDescriptionData, and because this is an
    /// iterator the null check runs on first enumeration.
    /// </summary>
    public IEnumerable<MachineObjectReference> GetMachineObjectsReferences(MachineObjectReference option)
      {
      if (option == null) throw new ArgumentNullException("option");
      foreach (MachineObjectDescriptionData description in offlineDataCache.GetMachineObjectDescriptions())
        if (option.DescriptionName.Equals(description.GetReference().DescriptionName))
          yield return description.GetReference();
      }

    /// <summary>
    /// Picks a name in three steps and trims it: the ObjectName resource text for the description
    /// name, then the description's display name, then the raw description name. Example: with no
    /// resource text and no cached description, the description name " Vial " yields "Vial". A null
    /// or empty description name that reaches the second step raises ArgumentException from
    /// GetMachineObjectDescription.
    /// </summary>
    public string GenerateObjectName(MachineObjectReference descriptionReference)
      {
      //try the resource mechanism...
      string name = ModelTranslations.ResolveText(CoreMachineObjectResources.ResourceManager, descriptionReference.DescriptionName, null, "ObjectName");
      if (string.IsNullOrEmpty(name))
        {
        IMachineObjectDescriptionData machineObjectDescriptionData = GetMachineObjectDescription(descriptionReference.DescriptionName);
        if (machineObjectDescriptionData != null)
          {
          name = machineObjectDescriptionData.GetDisplayName();
          }
        else
          {
          name = descriptionReference.DescriptionName;
          }
        }

      return name.Trim();
      }

    /// <summary>Namespaces.IMachineMaintenanceService.ExecutePlausibilityChecks()</summary>
    public void ExecutePlausibilityChecks()
      {
      }

    #region interface IMachineExecutionInternalService

    /// <summary>
    /// The arguments are ignored and the same scope id is handed out every time, so all sessions
    /// share one scope and one event list. It is the only id that CloseActivitySession, CreateVial
    /// and BeginExecuteActivities accept.
    /// </summary>
    public UInt32 CreateActivitySession(Guid clientId, string sessionName)
      {
      return 777;
      }
    
    public void CloseActivitySession(uint scopeId)
      {
      // Closing clears every recorded activity event, because all sessions share the one list; any
      // other id throws NotSupportedException.
      if (scopeId != 777)
        throw new NotSupportedException();
      lock (activityEvents)
        activityEvents.Clear();
      }

    /// <summary>The activity events emitted in the session scope until it closes.</summary>
    private readonly List<ActivityEventData> activityEvents = new List<ActivityEventData>();

    /// <summary>
    /// The scope id is not checked; events from any scope go into the shared list under its lock.
    /// </summary>
    public void EmitActivityEvent(uint scopeId, ActivityEventData activityEvent)
      {
      lock (activityEvents)
        activityEvents.Add(activityEvent);
      }
    
    public IEnumerable<ActivityEventData> GetActivityEvents(uint scopeId)
      {
      // Returns a snapshot array made under the lock, so callers can enumerate it while other
      // threads keep adding events.
      lock (activityEvents)
        return activityEvents.ToArray();
      }
    
    #endregion
    #region IMachineStatusService
    /// <summary>
    /// Returns -1 for every subscription and records nothing; RemoveDataLoggingSubscription
    /// likewise ignores its id.
    /// </summary>
    public int AddDataLoggingSubscription(Guid client, StatusSubscriptionData subscription)
      {
      return -1;
      }

    /// <summary>
    /// No status endpoints are offered, whatever the subscription.
    /// </summary>
    public IEnumerable<Uri> GetSupportedStatusEndpoints(StatusSubscriptionData subscription)
      {
      return new Uri[] { };
      }

    /// <summary>
    /// Raises NotificationReceived synchronously on the caller's thread; with no subscribers the
    /// notification is dropped.
    /// </summary>
    public void Notify(Notification notificationEvent)
      {
      if (NotificationReceived != null)
        NotificationReceived(this, new NotificationEventArgs(notificationEvent));
      }

    public void RemoveDataLoggingSubscription(int subscriptionId)
      {
      }

    /// <summary>
    /// The session id is ignored; each status message goes synchronously to the
    /// StatusMessageChanged subscribers.
    /// </summary>
    public void EmitStatusMessage(uint activitySessionId, StatusMessage statusMessage)
      {
      if (StatusMessageChanged != null)
        StatusMessageChanged(this, new StatusEventArgs(statusMessage));
      }

    #endregion
    #region IMachineControlService

    public event EventHandler<StateDescriptionEventArgs> OperationModeChanged;
    public event EventHandler SystemAlarmsChanged;

    /// <summary>
    /// Returns an empty list; no alarm state is kept here.
    /// </summary>
    public IEnumerable<ISystemMessage> GetSystemMessages()
      {
      return new ISystemMessage[] { };
      }

    public void ResolveAlarm(ISystemMessage message, MessageAction alarmAction)
      {
      throw new NotSupportedException();
      }

    /// <summary>
    /// Locking, unlocking and lock checks succeed for any client and resource; no lock state is
    /// kept.
    /// </summary>
    public bool LockResource(Guid clientId, RobotResources resource)
      {
      return true;
      }
    
    public bool UnlockResource(Guid clientId, RobotResources resource)
      {
      return true;
      }

    public bool CanLockResource(Guid clientId, RobotResources resources)
      {
      return true;
      }

    public StateDescription GetStateDescription()
      {
      throw new NotSupportedException();
      }

    public void EnterOperationSetupMode(Guid clientId)
      {
      throw new NotImplementedException();
      }

    /// <summary>
    /// Accepted without effect; nothing here tracks the operation mode.
    /// </summary>
    public void EnterActivityExecutionMode(Guid clientId)
      {
      }

    public void EnterBackupRestoreMode(Guid clientId)
      {
      throw new NotImplementedException();
      }

    public void SetExclusiveAccess(Guid clientId)
      {
      throw new NotImplementedException();
      }

    public void SetSharedAccess(Guid clientId)
      {
      throw new NotImplementedException();
      }

    public void DisableTeaching(Guid clientId, MachineObjectReference reference)
      {
      throw new NotImplementedException();
      }

    public void EnableTeaching(Guid clientId, TeachingMode mode, MachineObjectReference reference)
      {
      throw new NotImplementedException();
      }

    public void EndCreateUserBackup(IAsyncResult asyncResult)
      {
      throw new NotSupportedException();
      }

    public void MoveToPosition(Guid clientId, MachineObjectReference reference, RobotAxis robotAxis, RobotPart robotPart, Quantity position, bool waitForTermination)
      {
      throw new NotImplementedException();
      }

    public void MoveToPositionSynchronized(Guid clientId, MachineObjectReference reference, RobotAxis firstAxis, RobotAxis secondAxis, RobotPart robotPart, Quantity position)
      {
      throw new NotImplementedException();
      }

    public void MoveToolToPosition(Guid clientId, MachineObjectReference reference, Vector position)
      {
      throw new NotImplementedException();
      }

    public void MoveHeadToPosition(Guid clientId, MachineObjectReference reference, Vector position)
      {
      throw new NotImplementedException();
      }

    public void EndMoveMachineObject(IAsyncResult asyncResult)
      {
      throw new NotSupportedException();
      }

    /// <summary>
    /// The arguments are checked before the NotSupportedException, so a null or description
    /// reference reports the argument error first, as in the tool and head position queries below.
    /// </summary>
    public Quantity GetPosition(MachineObjectReference reference, RobotAxis robotAxis, RobotPart robotPart)
      {
      if (reference == null) throw new ArgumentNullException("reference");
      if (reference.IsDescriptionReference) throw new ArgumentException("specified reference is not a reference to a MachineObject but to a MachineObjectDescription");

      throw new NotSupportedException();
      }

    public Vector GetToolPosition(MachineObjectReference reference)
      {
      if (reference == null) throw new ArgumentNullException("reference");
      if (reference.IsDescriptionReference) throw new ArgumentException("specified reference is not a reference to a MachineObject but to a MachineObjectDescription");

      throw new NotSupportedException();
      }

    public Vector GetHeadPosition(MachineObjectReference reference)
      {
      if (reference == null) throw new ArgumentNullException("reference");
      if (reference.IsDescriptionReference) throw new ArgumentException("specified reference is not a reference to a MachineObject but to a MachineObjectDescription");

      throw new NotSupportedException();
      }

    public void PauseActivityExecution(Guid clientId)
      {
      throw new NotImplementedException();
      }

    public void ResumeActivityExecution(Guid clientId)
      {
      throw new NotImplementedException();
      }

    /// <summary>
    /// Aborting only logs; simulated activities run inside EndExecuteActivities and are not
    /// interrupted.
    /// </summary>
    public void AbortActivity(Guid clientId)
      {
      logger.Info("AbortActivity CliedId={0}", clientId);
      }

    /// <summary>
    /// Logged only, like AbortActivity; no session state changes.
    /// </summary>
    public void AbortActivitySession(Guid clientId, uint sessionId)
      {
      logger.Info("AbortActivitySession CliedId={0} sessionId={1}", clientId, sessionId);
      }

    public IActivitySession BeginActivitySession(Guid clientId, RobotResources resource, string scopeName)
      {
      // The session gets this service for three of its collaborators, so its calls come back to
      // the methods here.
      return new ActivitySession(this, this, this, clientId, resource, scopeName);
      }

    public void ExecuteActivity(Guid clientId, IActivityData activityData)
      {
      throw new NotImplementedException();
      }

    public IEnumerable<IActivityData> GetRunningActivities(RobotResources resource)
      {
      // Nothing runs in the background, so an empty list is returned for any resource.
      return new IActivityData[] { };
      }

    /// <summary>Namespaces.IMachineExecutionService.BeginExecuteActivities()</summary>
    public IAsyncResult BeginExecuteActivities(Guid clientId, RobotResources resource, IEnumerable<IActivityData> activities, UInt32 sampleScopeId, AsyncCallback callback)
      {
      // Only the shared scope id is accepted. Nothing executes yet: the activities are stored in
      // the returned Token's AsyncState, and the callback is neither stored nor invoked, so
      // completion is seen only through EndExecuteActivities.
      if (sampleScopeId != 777)
        throw new NotImplementedException();

      return new Token()
      {
        AsyncState = activities,
        CompletedSynchronously = false,
        IsCompleted = false,
      };
      }

    /// <summary>Namespaces.IMachineExecutionService.EndExecuteActivities()</summary>
    /// <exception cref="ArgumentNullException">The parameter <paramref name="result"/> is null.</exception>
    public IEnumerable<IActivityResultData> EndExecuteActivities(IAsyncResult result, bool throwOnError)
      {
      // This is an iterator, so the null check, the simulated execution and its delays all happen
      // while the caller enumerates, one activity per MoveNext. Each result is built from the
      // activity's description with null as its second argument, and only ReadBarcode sets a
      // value; throwOnError is not used.
      if (result == null) throw new ArgumentNullException("result");
      // AsyncState must hold the activity sequence stored by BeginExecuteActivities; anything else
      // fails the cast.
      IEnumerable<IActivityData> activities = (IEnumerable<IActivityData>)result.AsyncState;

      // Activities are simulated in the caller's order, one result each.
      foreach (IActivityData a in activities )
        {
        logger.Debug("Executing: {0}", a);
        ActivityResultData resultData = new ActivityResultData(a.ActivityDescription, null);

        // Without a delay the switch is skipped entirely, so ReadBarcode results then carry no
        // ReturnValue.
        if(ActivityExecutionSimulationDelayTime.HasValue)
          {
            switch (a.ActivityName)
              {
              // Every branch sleeps the same span; the named cases behave like the default one,
              // and only ReadBarcode adds a value.
              case "Reset":
              case "ResetAfterSample":
              case "TransportVialHome":
              case "HomeAxisUtility":
              case "MoveToHomeUtility":
              case "MoveToEjectPositionUtility":
                Thread.Sleep((int) ActivityExecutionSimulationDelayTime.Value.TotalMilliseconds);
                break;
              case "ReadBarcode":
                // The generated barcode is LAB, an underscore and the current millisecond (0 to
                // 999) padded to five digits, so 42 ms gives LAB_00042.
                resultData.SetValue("ReturnValue", string.Format("{0}_{1:00000}", "LAB", DateTime.Now.Millisecond));
                Thread.Sleep((int) ActivityExecutionSimulationDelayTime.Value.TotalMilliseconds);
                break;
              default:
                Thread.Sleep((int) ActivityExecutionSimulationDelayTime.Value.TotalMilliseconds);
                break;
              }
          }
        yield return resultData;
        }

        // Reached only when the caller enumerates every result; stopping early leaves the Token
        // marked incomplete. A result object that is not a Token fails this cast.
        Token t = (Token)result;
        t.CompletedSynchronously = true;
        t.IsCompleted = true;
      }

    /// <summary>
    /// Writes the root element, then SystemInformation through its IXmlSerializable, then the
    /// ParameterFragment as an integer, then the cache's own XML, all in one shared namespace.
    /// ReadXml expects this same order, and the writer is closed here when done.
    /// </summary>
    void WriteXml(XmlWriter writer)
      {
      writer.WriteStartDocument();
      writer.WriteStartElement("MachineConfiguration", "http://telbezo.ch/pal3/api/v1/");

        writer.WriteStartElement("SystemInformation", "http://telbezo.ch/pal3/api/v1/");
        ((IXmlSerializable)this.systemInformation).WriteXml(writer);
        writer.WriteEndElement();

        //write meta data loaded for this process - events will be written persistently via the other service!
        writer.WriteStartElement("ParameterFragment", "http://telbezo.ch/pal3/api/v1/");
        // The enum is stored as its integer value, which ReadXml casts back.
        writer.WriteValue((int)this.SynchronizedParameterFragment);
        writer.WriteEndElement();
     

        ((IXmlSerializable)this.offlineDataCache).WriteXml(writer);

      writer.WriteEndElement();
      writer.WriteEndDocument();
      writer.Close();
      }

    /// <summary>
    /// Resets system information first, skips forward to SystemInformation and lets it read itself,
    /// reads an optional ParameterFragment, and hands the rest of the reader to the cache.
    /// </summary>
    void ReadXml(XmlReader reader)
      {
      this.systemInformation = SystemInformation.Undefined;

      // Skips the document's wrapper nodes up to the SystemInformation element. The reader must
      // already be past the MachineConfiguration start tag or on it; a document without
      // SystemInformation is rejected as invalid when the reader reaches its end.
      while (reader.NodeType != XmlNodeType.Element || reader.Name != "SystemInformation")
        if (!reader.Read())
          throw new XmlException("SystemInformation element not found.");

      ((IXmlSerializable)this.systemInformation).ReadXml(reader);

      // ParameterFragment is optional. When it is absent the current SynchronizedParameterFragment
      // is kept, because ReadConfiguration does not reset it. Example: the content 3 becomes
      // (ParameterFragment)3.
      if (reader.NodeType == XmlNodeType.Element && reader.Name == "ParameterFragment")
        {
        reader.Read();                 //move content of Parameter Fragment
        this.SynchronizedParameterFragment = (ParameterFragment)reader.ReadContentAsInt();
        reader.Read();                 //move back to Parameter Fragment
        }

      ((IXmlSerializable)offlineDataCache).ReadXml(reader);
      }
    #endregion
    #region interace IMachineMaintenanceService

    /// <summary>Namespaces.IMachineMaintenanceService.ResetMachineObjectParameters()</summary>
    public void ResetMachineObjectParameters(MachineObjectReference machineObjectReference)
      {
      throw new NotImplementedException("this method is not implemented yet.");
      }

    /// <summary>Namespaces.IMachineMaintenanceService.ResetMachineObjectParameters()</summary>
    public void ResetMachineObjectParameters(MachineObjectReference machineObjectReference, IEnumerable<IParameterDescription> parameters)
      {
      throw new NotImplementedException("this method is not implemented yet.");
      }

    /// <summary>Namespaces.IMachineMaintenanceService.ImportTemplates()</summary>
    public IEnumerable<IMachineObjectData> ImportTemplates(string pathToTemplateDirectory)
      {
      throw new NotImplementedException("this method is not implemented yet.");
      }

    /// <summary>Namespaces.IMachineMaintenanceService.RegisterTemplates()</summary>
    public void RegisterTemplates(List<MachineObjectReference> machineObjects)
      {
      throw new NotImplementedException();
      }

    /// <summary>Namespaces.IMachineMaintenanceService.ExportTemplates()</summary>
    public void ExportTemplates(List<MachineObjectReference> machineObjects)
      {
      throw new NotImplementedException();
      }

    /// <summary>Namespaces.IMachineMaintenanceService.ImportDeviceConfig()</summary>
    public void ImportDeviceConfig(List<MachineObjectReference> machineObjects)
      {
      throw new NotImplementedException();
      }

    /// <summary>Namespaces.IMachineMaintenanceService.ExportDeviceConfig()</summary>
    public void ExportDeviceConfig(List<MachineObjectReference> machineObjects)
      {
      throw new NotImplementedException();
      }

    /// <summary>Namespaces.IMachineMaintenanceService.PersistDeviceConfig()</summary>
    public void PersistDeviceConfig(List<MachineObjectReference> machineObjects)
      {
      throw new NotImplementedException();
      }

    /// <summary>Namespaces.IMachineMaintenanceService.GetActivityDataVersion()</summary>
    public Version GetActivityDataVersion()
      {
      // Both data versions are reported as 0.0.0 by this service.
      return new Version(0, 0, 0);
      }

    /// <summary>Namespaces.IMachineMaintenanceService.GetMachineObjectDataVersion()</summary>
    public Version GetMachineObjectDataVersion()
      {
      return new Version(0, 0, 0);
      }

    public void SetSignal(MachineObjectReference inputSignal, bool signalOn)
      {
      // do nothing
      }

    public void EnableCollisionAvoidance()
      {
      //do nothing
      }

    public void DisableCollisionAvoidance()
      {
      //do nothing
      }

    /// <summary>Namespaces.IMachineMaintenanceService.EnableToolEepromAccess()</summary>
    public void EnableToolEepromAccess(MachineObjectReference robotArm)
      {
      throw new NotImplementedException("do not use with the offline service");
      }

    /// <summary>Namespaces.IMachineMaintenanceService.DisableToolEepromAccess()</summary>
    public void DisableToolEepromAccess(MachineObjectReference robotArm)
      {
      throw new NotImplementedException("do not use with the offline service");
      }

    public bool IsTerminalOperation
      {
      get { throw new NotImplementedException(); }
      set { throw new NotImplementedException();}
      }

    public void Teach(RobotResources robotResource, MachineObjectReference machineObjectReference, IEnumerable<Vector> teachPoints)
      {
      throw new NotImplementedException();
      }

    public void ResetTeachPoints()
      {
      throw new NotImplementedException();
      }

    public void ResetTeachingAndCalibration(string robotArmModuleIdentification)
      {
      throw new NotImplementedException();
      }

    public void SetStackDrawerMagnetPlateLocation(MachineObjectReference stackDrawer, StackDrawerMagnetPlateLocation location)
      {
      throw new NotImplementedException();
      }

    public bool IsToolEepromAccessEnabled(MachineObjectReference robotArm)
      {
      throw new NotImplementedException();
      }

    public void ResetConfiguration(string configuration)
      {
      throw new NotImplementedException();
      }

    public IEnumerable<string> GetConfigurations()
      {
      throw new NotImplementedException();
      }

    public void EmitSystemMessage(ISystemMessage systemMessage)
      {
      throw new NotImplementedException();
      }

    public IEnumerable<PalBusDeviceData> GetPalBusDevices()
      {
      throw new NotImplementedException();
      }

    #region ComponentBindingService

    /// <summary>
    /// Yields nothing, so no composite is ever reported as incomplete.
    /// </summary>
    public IEnumerable<MachineObjectReference> GetIncompleteComposites()
      {
      yield break;
      }

    public IEnumerable<string> GetIncompleteDeviceFunctions(MachineObjectReference composite)
      {
      throw new NotImplementedException();
      }

    public IEnumerable<MachineObjectReference> GetCandidatesForDeviceFunction(MachineObjectReference composite, string deviceFunction)
      {
      throw new NotImplementedException();
      }

    public void AddToComposite(MachineObjectReference compositeMachineObject, MachineObjectReference child)
      {
      throw new NotImplementedException();
      }

    public void RemoveFromComposite(MachineObjectReference child)
      {
      throw new NotImplementedException();
      }

    #endregion

    public void PurgeMachineObject(MachineObjectReference oldMachineObject)
      {
      throw new NotImplementedException();
      }

    #region IMachineReconfigurationService

    /// <summary>
    /// Yields nothing, so no device is reported as missing.
    /// </summary>
    public IEnumerable<MachineObjectReference> GetMissingDevices()
      {
      yield break;
      }

    public IEnumerable<MachineObjectReference> GetCandidatesForMissingDevice(MachineObjectReference missingDevice)
      {
      throw new NotImplementedException();
      }

    public void ReplaceMissingDevice(MachineObjectReference oldMachineObject, MachineObjectReference newMachineObject)
      {
      throw new NotImplementedException();
      }

    public void ChangeRobotType(MachineObjectReference oldRobotArm)
      {
      throw new NotImplementedException();
      }

    #endregion
    #region Backup- and SystemService

    public void CreateDiagnosticsBackup(Guid clientId)
      {
      throw new NotImplementedException();
      }

    public void CreateUserBackup(Guid clientId, string comment)
      {
      throw new NotImplementedException();
      }

    public IEnumerable<BackupArchiveData> GetBackupArchives()
      {
      throw new NotImplementedException();
      }

    public void RestoreBackup(Guid clientId, BackupArchiveData backup)
      {
      throw new NotImplementedException();
      }

    public void CopyBackup(Guid clientId, BackupArchiveData backup)
      {
      throw new NotImplementedException();
      }

    public int GetNumberOfChunksForBackup(Guid clientId, BackupArchiveData backup)
      {
      throw new NotImplementedException();
      }

    public byte[] GetBackup(Guid clientId, BackupArchiveData backup, int requestedChunk)
      {
      throw new NotImplementedException();
      }

    /// <summary>
    /// Reads the host's local clock on each call.
    /// </summary>
    public DateTime GetDateTime()
      {
      return DateTime.Now;
      }

    public void SetDateTime(DateTime newDateTime)
      {
      throw new NotImplementedException();
      }

    public IEnumerable<string[]> GetSupportedTimeZones()
      {
      throw new NotImplementedException();
      }

    public IEnumerable<string> GetSupportedCultures()
      {
      throw new NotImplementedException();
      }

    public IEnumerable<string> GetSupportedUICultures()
      {
      throw new NotImplementedException();
      }

    /// <summary>
    /// Returns null, so callers need to handle a missing settings object.
    /// </summary>
    public SystemSettings GetSystemSettings()
      {
      return null;
      }

    public void SetSystemSettings(SystemSettings settings)
      {
      throw new NotImplementedException();
      }

    public void RestartSystem(Guid clientId)
      {
      throw new NotImplementedException();
      }

    public void ShutdownSystem(Guid clientId)
      {
      throw new NotImplementedException();
      }

    public bool GetStorageDeviceState()
      {
      throw new NotImplementedException();
      }

    #endregion
    #region IMachineLocalService

    /// <summary>The clients with an open session on the simulated machine, by id.</summary>
    private readonly Dictionary<Guid, OfflineClient> clientSessions = new Dictionary<Guid, OfflineClient>();

    /// <summary>
    /// Raised after a session opens or closes, outside the sessions lock, with the affected client
    /// and its new state.
    /// </summary>
    public event EventHandler<ClientSessionEventArgs> ClientStateChanged;

    public void AbortActivities()
      {
      logger.Info("AbortActivities");
      }

    /// <summary>
    /// A second open with the same id replaces the earlier client object without a close event. The
    /// description is only logged, and the event is raised after the lock is released.
    /// </summary>
    public void OpenClientSession(Guid clientId, ClientLocation clientLocation, string role, string description)
      {
      var client = new OfflineClient(clientId, clientLocation, role);
      lock (clientSessions)
        clientSessions[clientId] = client;
      logger.Info("Client {0} ({1}, {2}) opened a session.", clientId, role, description);
      OnClientStateChanged(client, ClientSessionState.Connected);
      }

    /// <summary>
    /// Every client and role may open a session; no limit is checked.
    /// </summary>
    public bool CanOpenClientSession(Guid clientId, string role)
      {
      return true;
      }

    public bool CanOpenClientSession(Guid clientId, string role, out string information)
      {
      // Same answer as the two-argument check, with an empty information text.
      information = string.Empty;
      return true;
      }

    /// <summary>
    /// Closing an unknown id returns without raising an event. A known client is removed under the
    /// lock, and the event is raised after the lock is released.
    /// </summary>
    public void CloseClientSession(Guid clientId)
      {
      OfflineClient client;
      lock (clientSessions)
        {
        if (!clientSessions.TryGetValue(clientId, out client))
          return;
        clientSessions.Remove(clientId);
        }
      OnClientStateChanged(client, ClientSessionState.CloseSession);
      }

    /// <summary>
    /// Logs only; nothing is initialized.
    /// </summary>
    public void InitializeRobot()
      {
      logger.Info("InitializeRobot");
      }

    /// <summary>The simulated machine holds no keys, so it can decrypt nothing.</summary>
    public byte[] DecryptData(EncryptedData encryptedData)
      {
      throw new NotSupportedException("The simulated machine cannot decrypt data.");
      }

    private void OnClientStateChanged(IClient client, ClientSessionState state)
      {
      // Copying the delegate to a local means a concurrent unsubscribe between the null check and
      // the call cannot cause a NullReferenceException.
      var handler = ClientStateChanged;
      if (handler != null)
        handler(this, new ClientSessionEventArgs(client, state));
      }

    /// <summary>A client session on the simulated machine and the resources it registered.</summary>
    private class OfflineClient : IClient
      {
      /// <summary>
      /// Guarded by its own lock; Register allows duplicates, and Unregister removes one occurrence
      /// at a time.
      /// </summary>
      private readonly List<object> resources = new List<object>();

      public OfflineClient(Guid clientId, ClientLocation location, string role)
        {
        ClientId = clientId;
        Location = location;
        Role = role;
        }

      public Guid ClientId { get; private set; }

      public ClientLocation Location { get; private set; }

      public string Role { get; private set; }

      public void Register(object value)
        {
        lock (resources)
          resources.Add(value);
        }

      public void Unregister(object value)
        {
        lock (resources)
          resources.Remove(value);
        }

      public IEnumerable<object> Resources
        {
        // Returns a snapshot array taken under the lock, so enumerating it does not race with
        // Register or Unregister.
        get { lock (resources) return resources.ToArray(); }
        }
      }

    #endregion



      }
    #endregion IMachineMaintenanceService
  }
