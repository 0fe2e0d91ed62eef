/*
 * Builds driver Module objects from the machine objects that a machine data service returns, and
 * caches them by object id so that each object maps to one reused instance. ToModule is the
 * central path: on a cache miss it creates a stub module class found by name via reflection, or a
 * plain Module, wires it to the driver, the definitions and this manager, caches it, and then
 * copies identity fields and parameters from the machine object. The query and child methods
 * stream machine objects lazily through ToModule and can drop objects that have no client
 * definition. The Load methods prefill the cache for tools, temperature-controlled objects, heads
 * and park stations, and the tool dictionary they fill also feeds parameter building for tools.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation {
  using System;
  using System.Diagnostics;
  using System.Globalization;
  using System.Reflection;
  using System.Collections.Generic;
  using System.Linq;
  using Telbezo.Palplus.PalPlusApi;
  using Telbezo.Palplus.PalPlusApi.Remote;
  using Telbezo.Palplus.Base.ParameterFramework;
  using Telbezo.Palplus.Base;
  using Telbezo.Palplus.PalPlusObjects.Spezialized;
  using Telbezo.Palplus.PalPlusObjects;
  using Telbezo.Palplus.PalPlusObjects.MachineObjects;
  using Exceptions;
  using Objects;
  using Telbezo.Palplus.Base.Mathematics;

  /// <summary>
  /// Auf Grundlage einer DefinitionsManger-Instanz wird das Module-DataObject anhand der Definitionen konstruiert.
  /// </summary>
  internal class ModuleDataManager : ServiceBase, IDisposable {
    #region Instance Fields

    private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Keyed by machine object id and shared by every load and query method, so ToModule returns
    /// the same instance for an id until Dispose clears the dictionary.
    /// </summary>
    private readonly Dictionary<Guid, Module> moduleCache = new Dictionary<Guid, Module>();
    private readonly IMachineDataService machineDataService;
    /// <summary>
    /// Read whenever a machine object has the ITray capability, both for the module description and
    /// for the tray parameters; Dispose sets it to null.
    /// </summary>
    private TrayConfiguration trayConfiguration;

    /// <summary>
    /// Set by LoadHeads to the first child module of a tool-control object, and reset to null by
    /// UpdateMountedTool when a tool is unmounted.
    /// </summary>
    internal IModule LeftHeadTool;
    internal IModule RightHeadTool;
    /// <summary>
    /// When true, ToModule creates typed stub instances, and QueryModulesInternal&lt;T&gt; refuses
    /// to run unless it is true; the constructor always overwrites the initializer.
    /// </summary>
    protected readonly bool useModuleStubs = true;
    /// <summary>
    /// Tool machine objects with parameters and ambient values, keyed by object id; LoadAllTools
    /// fills it, and tool parameter building refreshes it and falls back to it when a fresh fetch
    /// returns null.
    /// </summary>
    private readonly Dictionary<Guid, IMachineObjectData> tools = new Dictionary<Guid, IMachineObjectData>();
    /// <summary>
    /// Maps each park station name to its slot modules; LoadParkStations rebuilds it, so a second
    /// station with the same name replaces the first one's list.
    /// </summary>
    internal readonly Dictionary<string, List<IModule>> ParkStations = new Dictionary<string, List<IModule>>();

    #endregion
    #region Constructors

    /// <summary>
    /// Only definitionsManager is checked for null; the other arguments are stored as given, and a
    /// null machineDataService is reported only by the generic query.
    /// </summary>
    internal ModuleDataManager(PalPlusDriver driver, 
                               DefinitionsManager definitionsManager, 
                               IMachineRemoteService machineRemoteService,
                               IMachineDataService machineDataService, 
                               TrayConfiguration trayConfiguration, 
                               bool useModuleStubs) : base(driver, machineRemoteService) {
      if (definitionsManager == null) {
        throw new ArgumentNullException("definitionsManager");
      }
      this.machineDataService = machineDataService;
      this.useModuleStubs = useModuleStubs;
      this.trayConfiguration = trayConfiguration;
      this.DefinitionsManager = definitionsManager;
    }

    #endregion

    #region Computed Properties

    internal DefinitionsManager DefinitionsManager { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Empties the module, tool and park station caches and drops the tray configuration;
    /// LeftHeadTool and RightHeadTool are left untouched.
    /// </summary>
    public void Dispose() {
      moduleCache.Clear();
      tools.Clear();
      trayConfiguration = null;
      ParkStations.Clear();
    }

    /// <summary>
    /// Rebuilds the tool dictionary from every ITool object, and requests ambient values as well as
    /// the object list.
    /// </summary>
    internal void LoadAllTools() {
      var sw = new Stopwatch();
      sw.Start();
      tools.Clear();
      foreach (var machineObject in machineDataService.GetMachineObjects(MachineObjectReference.FromCapability("ITool"), ParameterFragment.ObjectList | ParameterFragment.AmbientValues, true)) {
        // Dictionary.Add throws ArgumentException if the service returns the same ObjectId twice
        // in one call.
        tools.Add(machineObject.ObjectId, machineObject);
        // ToModule already caches a new module itself; on a cache hit it returns the existing
        // instance, so this assignment writes that same instance back.
        moduleCache[machineObject.ObjectId] = ToModule(machineObject, true, ModuleFilter.None);
      }
      // ElapsedMilliseconds divided by 1000.0 logs seconds; for example, 1250 ms logs 1.25.
      logger.Debug("Loaded All Tools in {0} s", sw.ElapsedMilliseconds / 1000.0);
    }

    /// <summary>
    /// Caches modules for every ITemperatureControl object, using the object list only. It also
    /// clears the tools dictionary, which only LoadAllTools and tool parameter building refill.
    /// </summary>
    internal void LoadAllTemperatureControledModules() {
      var sw = new Stopwatch();
      sw.Start();
      tools.Clear();
      foreach (var machineObject in machineDataService.GetMachineObjects(MachineObjectReference.FromCapability("ITemperatureControl"), ParameterFragment.ObjectList, true)) {
        moduleCache[machineObject.ObjectId] = ToModule(machineObject, true, ModuleFilter.None);
      }
      logger.Debug("Loaded All TemperatureControl in {0} s", sw.ElapsedMilliseconds / 1000.0);
    }

    /// <summary>
    /// Returns whether the mounted state changed, judged only by LeftHeadTool. Mounting with no
    /// known head tool reloads the module, reloads the heads and returns true; mounting with a head
    /// tool already known returns false without a reload. Unmounting clears LeftHeadTool if it was
    /// set and returns true, otherwise false.
    /// </summary>
    internal bool UpdateMountedTool(Module module, bool toolMounted) {
      if (toolMounted) {
        if (LeftHeadTool == null) {
          RefreshModule(module);
          LoadHeads();
          return true;
        } else {
          return false;
        }
      } else {
        if (LeftHeadTool == null) {
          return false;
        } else {
          this.LeftHeadTool = null;
          return true;
        }
      }
    }

    /// <summary>
    /// The order matters: tools are loaded first so that LoadParkStations can resolve each slot's
    /// Tool parameter through GetCachedModule, which yields null for a tool that is not yet cached.
    /// </summary>
    internal void UpdateParkSlot(Module module) {
      LoadAllTools();
      RefreshModule(module);
      LoadParkStations();
    }

    /// <summary>
    /// With several tool-control objects, LeftHeadTool ends up taken from the last one; with none,
    /// LeftHeadTool keeps its previous value.
    /// </summary>
    internal void LoadHeads() {
      var sw = new Stopwatch();
      sw.Start();

      foreach (var machineObject in machineDataService.GetMachineObjects(MachineObjectReference.FromDescription(ToolControl.TypeName), ParameterFragment.ObjectList | ParameterFragment.AmbientValues, true)) {
        moduleCache[machineObject.ObjectId] = ToModule(machineObject, true, ModuleFilter.None);
        var toolObjectReference = machineObject.Children.FirstOrDefault();
        if (toolObjectReference != null) {
          // The child is resolved through the query path, so it comes from or goes into the module
          // cache.
          this.LeftHeadTool = QueryModulesInternal(toolObjectReference, true, ModuleFilter.None).FirstOrDefault();
        } else {
          this.LeftHeadTool = null;
        }
      }

      logger.Debug("Loaded Heads in {0} s", sw.ElapsedMilliseconds / 1000.0);
    }

    /// <summary>
    /// For each park station, all IParkSlot objects are fetched again and only the station's own
    /// children are kept, so S stations cost S+1 service calls.
    /// </summary>
    internal void LoadParkStations() {
      var sw = new Stopwatch();
      sw.Start();
      ParkStations.Clear();
      foreach (var stationMachineObject in machineDataService.GetMachineObjects(MachineObjectReference.FromCapability("IParkStation"), ParameterFragment.ObjectList | ParameterFragment.AmbientValues, true)) {
        var slotModules = new List<IModule>();
        ParkStations[stationMachineObject.Name] = slotModules;
        moduleCache[stationMachineObject.ObjectId] = ToModule(stationMachineObject, true, ModuleFilter.None);
        foreach (var parkSlot in machineDataService.GetMachineObjects(MachineObjectReference.FromCapability("IParkSlot"), ParameterFragment.ObjectList | ParameterFragment.AmbientValues, true)) {
          if (stationMachineObject.Children.Where(f => f.ObjectId == parkSlot.ObjectId).FirstOrDefault() != null) {
            var slotModule = ToModule(parkSlot, true, ModuleFilter.None);
            slotModules.Add(slotModule);
            // Each slot module is tagged with the name of its owning station for later lookup.
            slotModule["ParkStationName"] = stationMachineObject.Name;
            //Make instant reference update
            var toolObjectReference = parkSlot.Children.FirstOrDefault();
            if (toolObjectReference != null) {
              slotModule["Tool"] = GetCachedModule(toolObjectReference.ObjectId);
            } else {
              // A slot without a child loses its Tool parameter, so a stale tool from an earlier
              // load does not remain.
              slotModule.Parameters.RemoveParameter("Tool");
            }
            moduleCache[parkSlot.ObjectId] = slotModule;
          }
        }
      }
      logger.Debug("Loaded ParkStations in {0} s", sw.ElapsedMilliseconds / 1000.0);
    }

    /// <summary>
    /// Calls ToModule and discards the results; it runs only to fill the module cache. Containers
    /// and slots are cached without parameters, while tray and vial types are cached with them.
    /// </summary>
    internal void UpdateTrayConfigurationCache() {
      //Trays
      foreach (var container in trayConfiguration.TraySystem.Containers) {
        ToModule(container.ContainerObject, false, ModuleFilter.None);
        foreach (var slot in container.Slots) {
          ToModule(slot.SlotObject, false, ModuleFilter.None);
          if (slot.TrayTypeObject != null) {
            ToModule(slot.TrayTypeObject, true, ModuleFilter.None);
          }
          if (slot.VialTypeObject != null) {
            ToModule(slot.VialTypeObject, true, ModuleFilter.None);
          }
        }
      }
      //ParkSlots
      var parkStation = machineDataService.GetMachineObjectDescription(ParkSlot.TypeName);
      if (parkStation != null) {
        var parkStationReference = parkStation.GetReference();
        // ToList forces the lazy, yield-based query to run; without it, no module would be created
        // or cached.
        QueryModulesInternal(parkStationReference, true, ModuleFilter.None).ToList();
      }

      var toolControl = machineDataService.GetMachineObjectDescription(ToolControl.TypeName);
      if (toolControl != null) {
        var toolControlReference = toolControl.GetReference();
        QueryModulesInternal(toolControlReference, true, ModuleFilter.None).ToList();
      }
    }

    /// <summary>
    /// Returns null for an id that is not in the cache, instead of throwing.
    /// </summary>
    internal Module GetCachedModule(Guid key) {
      Module result = null;
      moduleCache.TryGetValue(key, out result);
      return result;
    }

    /// <summary>
    /// With the Client filter, an object without a client definition returns null before the cache
    /// is touched, so this call never caches a filtered object. Callers such as the query methods
    /// skip those nulls.
    /// </summary>
    internal Module ToModule(IMachineObjectData machineObject, bool machineObjectHasParameterLoaded, ModuleFilter applyClientFilter) {
      if (machineObject == null) {
        throw new ArgumentNullException("machineObject");
      }
      DriverModuleDefinition definition;
      if (applyClientFilter == ModuleFilter.Client) {
        definition = DefinitionsManager.Modules.GetClientDefinition(machineObject.DescriptionName);
        if (definition == null) {
          logger.Trace("Filtered out {0} [{1}] obj={2}", machineObject.Name, machineObject.MachineObjectDescription.Visibility, machineObject);
          return null; //Filtered out;
        }
      }
      Module module = null;
      // The lock keeps the cache check and the insert together, so concurrent callers cannot
      // create two modules for one id.
      lock (this) {
        if (!moduleCache.TryGetValue(machineObject.ObjectId, out module)) {
          if (!useModuleStubs) {
            module = new Module();
          } else {
            Direct.DirectModule obj = null;
            // The stub type is found by the class name that DefinitionsManager derives from the
            // machine object.
            string moduleClassName = Implementation.DefinitionsManager.ToModuleClassName(machineObject, true);
            Type moduleclass = Objects.TypeHelper.GetType(moduleClassName);
            if (moduleclass != null) {
              // Uses the parameterless constructor, public or not; the cast throws
              // InvalidCastException if the found type is not a DirectModule.
              obj = (Direct.DirectModule)Activator.CreateInstance(moduleclass,
                 BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                 null,
                 null,
                 CultureInfo.InvariantCulture);
            } else {
              logger.Error("Module [{0}] cannot be materialized, cannot find stub of type in its Assemblies", moduleClassName);
              // A missing stub type is logged and replaced by a plain DirectModule, so creation
              // still succeeds.
              obj = new Direct.DirectModule();
            }
            module = obj;
          }

          //Create Module
          module.Driver = Driver;
          module.DefinitionsManager = DefinitionsManager;
          module.ModuleManager = this;
          module.DataObject = machineObject;
          // The module is cached before its data is applied.
          moduleCache[machineObject.ObjectId] = module;
          this.ApplyMachineDataToModule(module, machineObject, machineObjectHasParameterLoaded);
        } else {
          // On a cache hit, the passed machine object replaces the cached data only when it
          // carries parameters and a refresh is needed; otherwise the cached module is returned
          // unchanged.
          if (machineObjectHasParameterLoaded) {
            //Refresh Parameters
            bool needRefresh = true;
            Direct.DirectModule directModule = module as Direct.DirectModule;
            if (directModule != null) {
              // A DirectModule is refreshed only while its parameters are not yet loaded; any
              // other Module is refreshed on every parameterised hit.
              needRefresh = !directModule.AreParametersLoaded;
            }
            if (needRefresh) {
              this.ApplyMachineDataToModule(module, machineObject, true);
            }
          }
        }
      }
      //Success
      return module;
    }

    /// <summary>
    /// Lazy iterator: no service call is made until it is enumerated. A null reference queries all
    /// machine objects. Prefetch both requests the ObjectList fragment and tells ToModule that
    /// parameters are loaded.
    /// </summary>
    internal IEnumerable<IModule> QueryModulesInternal(MachineObjectReference reference, bool prefetchModuleParameters, ModuleFilter applyClientFilter) {
      if (reference != null) {
        foreach (var machineObject in machineDataService.GetMachineObjects(reference, prefetchModuleParameters ? ParameterFragment.ObjectList : ParameterFragment.None, true)) {
          var module = ToModule(machineObject, prefetchModuleParameters, applyClientFilter);
          if (module != null) {
            yield return module;
          }
        }
      } else {
        foreach (var machineObject in machineDataService.GetMachineObjects(prefetchModuleParameters ? ParameterFragment.ObjectList : ParameterFragment.None, true)) {
          var module = ToModule(machineObject, prefetchModuleParameters, applyClientFilter);
          if (module != null) {
            yield return module;
          }
        }
      }
    }

    /// <summary>
    /// Because it is an iterator, its argument checks and exceptions surface only when enumeration
    /// starts, not at the call.
    /// </summary>
    internal IEnumerable<T> QueryModulesInternal<T>(bool prefetchParameters, ModuleFilter applyClientFilter) where T : IModule {
      if (machineDataService == null) {
        throw new ArgumentNullException("machineDataService");
      }

      if (!useModuleStubs) {
        throw new InvalidOperationException("Cannot run generic function when usingStubsModules is disabled!");
      }

      // Only the first DriverModelObjectAttribute on T, or inherited by T, is used.
      var attribtues = typeof(T).GetCustomAttributes(typeof(DriverModelObjectAttribute), true);
      if (attribtues.Length > 0) {
        var attribute = attribtues[0] as DriverModelObjectAttribute;
        var description = machineDataService.GetMachineObjectDescription(attribute.Name);
        // The attribute name is used as a description name when the service knows it, and
        // otherwise as a capability name.
        var reference = description != null ? description.GetReference() : MachineObjectReference.FromCapability(attribute.Name);
        foreach (var module in QueryModulesInternal(reference, prefetchParameters, applyClientFilter)) {
          // A returned module that is not a T throws InvalidCastException here.
          yield return (T)module;
        }
      } else {
        throw ServiceBase.RaiseOperationFailed(String.Concat("Unsupported Module type [", typeof(T).Name, "] specified."), null);
      }
    }

    /// <summary>
    /// Casting to Module throws InvalidCastException for other IModule types. Children are taken
    /// from the module's cached DataObject, so changes on the machine show only after a reload.
    /// </summary>
    internal IEnumerable<IModuleReference> GetChildReferencesInternal(IModule module, ModuleFilter applyClientFilter, Predicate<IModuleReference> predicateFilter) {
      Module moduleInstance = (Module)module;
      foreach (var machineChildReference in moduleInstance.DataObject.Children) {
        if (applyClientFilter == ModuleFilter.Client) {
          DriverModuleDefinition definition = DefinitionsManager.Modules.GetClientDefinition(machineChildReference.DescriptionName);
          if (definition == null) {
            logger.Trace("Filtered out Rference {0} of {1}", machineChildReference.ObjectName, module.Name);
            continue; //Filtered out;
          }
        }
        var childRef = new Driver.Direct.ModuleReference(machineChildReference);
        // A null predicate accepts every reference that passed the client filter.
        if (predicateFilter == null || predicateFilter(childRef)) {
          yield return childRef;
        }
      }
    }

    internal IEnumerable<IModule> GetChildModulesInternal(IModule module, bool prefetchChildernParameter, ModuleFilter applyClientFilter, Predicate<IModuleReference> predicateFilter) {
      Module moduleInstance = (Module)module;
      foreach (Driver.Direct.ModuleReference childRef in GetChildReferencesInternal(module, applyClientFilter, predicateFilter)) {
        // Each child is fetched from the service one at a time and then runs through ToModule,
        // which applies the client filter again.
        var childmodule = ToModule(machineDataService.GetMachineObject(childRef.ReferenceObject, prefetchChildernParameter ? ParameterFragment.ObjectList : ParameterFragment.None), prefetchChildernParameter, applyClientFilter);
        if (childmodule != null) {
          yield return childmodule;
        }
      }
    }

    /// <summary>
    /// Always rebuilds parameters from freshly fetched data, regardless of AreParametersLoaded. The
    /// cache entry keeps pointing to the same instance, so holders see the update.
    /// </summary>
    internal void ReloadModule(Module module) {
      var newDataObject = machineDataService.GetMachineObject(module.DataObject.GetReference(), ParameterFragment.ObjectList);
      module.DataObject = newDataObject;
      this.ApplyMachineDataToModule(module, module.DataObject, true);
      logger.Debug("Reloaded Module {0}", module);
    }

    /// <summary>
    /// A Direct reference is resolved through the query path and yields null if nothing matches;
    /// any other reference is returned only if it is itself an IModule, otherwise null.
    /// </summary>
    internal IModule GetModule(IModuleReference moduleReference, bool prefetchModuleParameters, ModuleFilter applyClientFilter) {
      var directRef = moduleReference as Telbezo.Palplus.Integration.Driver.Direct.ModuleReference;
      if (directRef != null) {
        return QueryModulesInternal(directRef.ReferenceObject, prefetchModuleParameters, applyClientFilter).FirstOrDefault();
      }
      return moduleReference as Telbezo.Palplus.Integration.Driver.IModule;
    }

    internal IModule RefreshModule(IModule module) {
      if (module is Module) {
        Module m = (Module)module;
        ReloadModule(m);
        return module;
      } else {
        // Only Module instances can be reloaded, since reloading replaces their DataObject.
        throw new Telbezo.Palplus.Integration.Driver.Exceptions.DriverException("Given module must be an instance of Module");
      }
    }

    #region Support Methods

    private void ApplyMachineDataToModule(Module module, IMachineObjectData machineObject, bool machineObjectHasParameterLoaded) {
      //Parameters
      module.DataObject = machineObject;
      module.TypeName = machineObject.DescriptionName;
      module.Name = machineObject.Name;
      module.ObjectId = machineObject.ObjectId;
      module.Address = machineObject.GetReference().Address; ;
      // Reset to empty on every apply, so a tray that has left its slot loses its old description.
      module.Description = String.Empty;

      if (machineObject.MachineObjectDescription.HasCapability("ITray")) {
        TraySystem traySystem = trayConfiguration.TraySystem;
        TraySlot slot = traySystem.GetSlotOfTray(machineObject.GetReference());
        if (slot != null) {
          // Uses container and slot object names; for example, container C1 and slot S2 give "C1 /
          // S2".
          module.Description = String.Format("{0} / {1}", slot.TrayContainer.ContainerReference.ObjectName, slot.SlotReference.ObjectName);
        }
      }

      //Single Parameters are reloaded espacially
      if (machineObjectHasParameterLoaded) {
        //Refresh tool parameters on every module query since a tool could have been changed!
        var newParameters = new ParameterCollection();
        // A fresh collection replaces the old one, so a parameter no longer present on the machine
        // object is dropped. The helper always returns true, so SetParameters runs whenever
        // parameters are loaded.
        if (ApplyModuleParameterValuesFromMachineObject(module, newParameters, machineObject)) {
          module.SetParameters(newParameters);
        }
      }
    }

    private bool ApplyModuleParameterValuesFromMachineObject(Module module, ParameterCollection parameters, IMachineObjectData machineObject) {
      // For tools, the object is fetched again with ambient values; the fetched copy is cached
      // only if it has at least one parameter, and the cached copy is used only when the fetch
      // returns null.
      if (machineObject.MachineObjectDescription.HasCapability("ITool")) {
        //Tool-Cache! All Tools are queried in loading at start

        var objectWithParameter = machineDataService.GetMachineObject(machineObject.GetReference(), ParameterFragment.ObjectList | ParameterFragment.AmbientValues);
        if (objectWithParameter != null && objectWithParameter.Parameters.Count() > 0) {
          tools.Put(objectWithParameter.ObjectId, objectWithParameter);
        }

        var toolObject = objectWithParameter ?? tools.Get(machineObject.ObjectId);
        if (toolObject != null) {
          //ToolVolume
          if (toolObject.MachineObjectDescription.HasCapability("IToolFluid")) {
            var toolLiquid = toolObject.ToModelObject<IToolFluid>();
            if (toolLiquid != null) {
              if (toolLiquid.IsSet(toolLiquid.Volume.Name)) {
                // Volume and length are rounded before they are stored, and each is written only
                // when it is set on the tool.
                parameters.SetValueObjectInternal("Volume", toolLiquid.Volume.QuantityValue.Round(11));
              }
              if (toolObject.IsSet(toolLiquid.NeedleLength.Name)) {
                parameters.SetValueObjectInternal("Length", toolLiquid.NeedleLength.QuantityValue.Round(6));
              }
            }
          } else if (toolObject.MachineObjectDescription.HasCapability("IToolFiber")) {
            var toolFiber = toolObject.ToModelObject<IToolFiber>();
            if (toolFiber != null) {
              if (toolFiber.IsSet(toolFiber.FiberLength.Name)) {
                parameters.SetValueObjectInternal("Length", toolFiber.FiberLength.QuantityValue.Round(6));
              }
            }
          }
          //ToolType im Speziellen für ToolControlDisplay
          if (toolObject.MachineObjectDescription.HasCapability("IToolGas")) {
            parameters.SetValue("Type", "Gas");
          } else if (toolObject.MachineObjectDescription.HasCapability("IToolFiber")) {
            parameters.SetValue("Type", "Fiber");
          } else if (toolObject.MachineObjectDescription.HasCapability("IToolLiquid")) {
            parameters.SetValue("Type", "Liquid");
          }
        }
      }

      //Injector
      if (machineObject.MachineObjectDescription.HasCapability("IInjector")) {
        // The injector and wash-station checks run after the tool checks, so an object with both
        // kinds of capability ends with their Type.
        if (machineObject.DescriptionName == OcInjector.TypeName) {
          parameters.SetValue("Type", "OC");
        } else {
          parameters.SetValue("Type", "other");
        }
      }

      if (machineObject.MachineObjectDescription.HasCapability("IWashStation")) {
        if (machineObject.DescriptionName == LargeVolumeWashStation.TypeName) {
          parameters.SetValue("Type", "LargeVolumeWashStation");
        } else if (machineObject.DescriptionName == StandardWashStation.TypeName) {
          parameters.SetValue("Type", "StandardWashStation");
        } else {
          parameters.SetValue("Type", "other");
        }
      }

      if (machineObject.MachineObjectDescription.HasCapability("ITray")) {
        TraySystem traySystem = trayConfiguration.TraySystem;
        TraySlot slot = traySystem.GetSlotOfTray(machineObject.GetReference());
        if (slot != null) {
          // Unlike the module description, this uses the slot index; for example, container C1 at
          // index 3 gives "C1 / slot 3". The tray type falls back to "Unknown", and the vial type
          // entries are written only when a vial type exists.
          parameters.SetValue("Description", String.Format("{0} / slot {1}", slot.TrayContainer.ContainerReference.ObjectName, slot.Index));
          parameters.SetValue("TrayType", slot.TrayTypeObject != null ? slot.TrayTypeObject.Name : "Unknown");
          if (slot.VialTypeObject != null) {
            parameters.SetValue("TrayVialTypeName", slot.VialTypeObject.Name);
            Driver.Direct.ModuleReference vialTypeReference = new Driver.Direct.ModuleReference(slot.VialTypeObject.GetReference());
            parameters.SetValue("TrayVialTypeReference", vialTypeReference);
          }
          parameters.SetValue("TrayContainerName", slot.TrayContainer.ContainerReference.ObjectName);
          parameters.SetValue("Count", slot.BinCount);
          parameters.SetValue("SlotIndex", slot.Index);
          if (slot.SlotReference != null) {
            parameters.SetValue("SlotName", slot.SlotReference.ObjectName);
          }
        }
      }
      // Runs last, so a defined parameter with the same name as one set above is written after it.
      ApplyAllModuleParameterValuesFromMachineObject(module, parameters, machineObject);
      return true;
    }

    /// <summary>
    /// Copies each parameter of the module definition whose value handling is not None and which
    /// the machine object's description declares. A null parameter is removed, references become
    /// ModuleReference, vectors become EuclideanVector, values with a unit become Quantity, and any
    /// other value is stored raw.
    /// </summary>
    private static void ApplyAllModuleParameterValuesFromMachineObject(DriverObject moduleDefinition, ParameterCollection parameters, IParameterContainer machineObject) {
      foreach (var parameterDefinition in moduleDefinition.Definition) {
        if (parameterDefinition.ValueHandling != DriverParameterValueHandling.None &&
              machineObject.DescriptionContainer.HasParameter(parameterDefinition.Name)) {
          var moduleParameter = machineObject.GetParameter(parameterDefinition.Name);
          if (moduleParameter == null) {
            parameters.RemoveParameter(parameterDefinition.Name);
            continue;
          }
          object parameterValue = moduleParameter.Value;
          if (parameterValue is MachineObjectReference) {
            MachineObjectReference machineObjectReference = parameterValue as MachineObjectReference;
            parameters.SetValue(moduleParameter.Name, new Driver.Direct.ModuleReference(machineObjectReference));
          } else if(parameterValue is Vector) {
            Vector v = (Vector)parameterValue;
            parameters.SetValue(moduleParameter.Name, new Entities.EuclideanVector(v));
          } else {
            try {
              //BigDecimal
              if (moduleParameter.ParameterDescription.HasUnit) {
                parameters.SetValue(moduleParameter.Name, new Entities.Quantity(moduleParameter.QuantityValue));
              } else {
                //Normal value
                parameters.SetValue(moduleParameter.Name, parameterValue);
              }
            } catch (Exception ex) {
              logger.DebugException("Parameter " + moduleParameter.Name, ex);
              // If building the value fails, the failure is logged and the value's string form is
              // stored, so one bad parameter does not abort the copy.
              parameters.SetValue(moduleParameter.Name, parameterValue.ToString());
            }
          }
        }
      }
    }
    #endregion

    #endregion

  }
}
