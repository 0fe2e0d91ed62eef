/*
 * Keeps one driver Module per machine object id, built from objects read through the machine data
 * service, and tracks the robot arms, the tools mounted on them, park stations and the dual-head
 * collision avoidance settings. The Load methods query objects by capability or description and
 * pass each one through ToModule. ToModule creates a module only once per id and otherwise
 * reapplies parameters. ApplyMachineDataToModule copies identity fields and, through
 * ApplyModuleParameterValuesFromMachineObject, derives type-specific parameters before copying the
 * definition parameters. Call LoadAllToolsIntoCache before LoadParkStations so that park slots can
 * resolve their tool modules from the cache. The query methods are lazy iterators, so nothing is
 * cached until a caller enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Modules.Updateable;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

using NLog;
using RobotArm = Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem.RobotArm;
using TrayContainer = Telbezo.Palplus.PalPlusObjects.Spezialized.TrayContainer;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules
{
    /// <summary>
    /// Every module this class creates gets its Driver, DefinitionsManager and ModuleManager set to
    /// this instance, so those modules call back into it.
    /// </summary>
    internal class ModuleDataManager : ServiceBase, IDisposable
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Source of every machine object and description used here. The constructor does not
        /// null-check it; only the generic QueryModulesInternal does.
        /// </summary>
        private readonly IMachineDataService machineDataService;

        /// <summary>
        /// Keyed by machine object id. ToModule adds an entry only when the id is missing, so a
        /// module instance is reused until Dispose clears the cache. The Load methods also assign
        /// entries directly, which can store null when ToModule filters an object out.
        /// </summary>
        private readonly Dictionary<Guid, Module> moduleCache = new Dictionary<Guid, Module>();
        /// <summary>
        /// Raw tool data keyed by object id. LoadAllToolsIntoCache rebuilds it,
        /// UpdateToolController swaps a mounted tool in and out, and the ITool branch of
        /// ApplyModuleParameterValuesFromMachineObject replaces entries with freshly reloaded data.
        /// </summary>
        private readonly Dictionary<Guid, IMachineObjectData> tools = new Dictionary<Guid, IMachineObjectData>();
        /// <summary>
        /// Used by UpdateTrayConfigurationCache and by the ITray branches to find the container and
        /// slot that hold a tray. Dispose sets it to null.
        /// </summary>
        private TraySystemConfiguration traySystemConfiguration;
        internal Robot robot;
        /// <summary>
        /// Stays null until InitDualHead loads it, and while it is null UseSharedSpace reports
        /// false.
        /// </summary>
        private CollisionAvoidanceSystem _collisionAvoidanceSystem;

        /// <summary>
        /// Maps a park station name to its slot modules, and LoadParkStations rebuilds it. If two
        /// stations share a name, the later one's list replaces the earlier one.
        /// </summary>
        internal readonly Dictionary<string, List<IModule>> ParkStations = new Dictionary<string, List<IModule>>();

        internal ModuleDataManager(PalPlusDriver driver, DefinitionsManager definitionsManager, IMachineRemoteService machineRemoteService,
            IMachineDataService machineDataService, TraySystemConfiguration traySystemConfiguration)
            : base(driver, machineRemoteService)
        {
            // Only this argument is checked. The others are stored or passed to the base class as
            // they are.
            if (definitionsManager == null)
                throw new ArgumentNullException("definitionsManager");

            this.machineDataService = machineDataService;
            this.traySystemConfiguration = traySystemConfiguration;

            DefinitionsManager = definitionsManager;
            // The robot is built over the same service, but its arms are not loaded until
            // LoadRobotArmsAndControllers calls LoadRobotArms.
            robot = new Robot(machineDataService);
        }

        internal DefinitionsManager DefinitionsManager { get; set; }

        #region Implementation of IDisposable

        /// <summary>
        /// Clears the caches and drops the tray configuration. The robot and the collision
        /// avoidance system are left as they are. Modules already handed out keep their own
        /// references.
        /// </summary>
        public void Dispose()
        {
            moduleCache.Clear();
            tools.Clear();
            traySystemConfiguration = null;
            ParkStations.Clear();
        }

        #endregion

        /// <summary>
        /// Reports None when there is no robot. This property and ToolHandlingRight together decide
        /// whether park station handling runs at all.
        /// </summary>
        internal ToolHandlingBehavior ToolHandlingLeft
        {
            get { return robot != null ? robot.ToolHandlingLeft : ToolHandlingBehavior.None; }
        }

        internal ToolHandlingBehavior ToolHandlingRight
        {
            get { return robot != null ? robot.ToolHandlingRight : ToolHandlingBehavior.None; }
        }

        /// <summary>
        /// Lazy: for each valid arm it yields the arm object, its controller data and, if present,
        /// the mounted tool's data, then every entry of the tools cache. A mounted tool that
        /// UpdateToolController also put into the tools cache is yielded twice.
        /// </summary>
        internal IEnumerable<IMachineObjectData> GetActiveMachineDataObjects()
        {
            foreach (var arm in robot.GetValidArms())
            {
                if (arm.ToolData == null)
                {
                    // An arm whose tool reference is still unset is refreshed first, so a tool
                    // mounted since the last load shows up here.
                    arm.UpdateControllerDataAndSetToolReference();
                }
                yield return arm.Arm;
                yield return arm.ControllerData;
                if (arm.ToolData != null)
                {
                    yield return arm.ToolData;
                }
            }

            foreach (var tool in tools.Values)
            {
                yield return tool;
            }
        }

        /// <summary>
        /// Rebuilds the tools cache from every ITool object, read with full parameters and with
        /// children included. Dictionary.Add throws an ArgumentException if the service returns the
        /// same id twice.
        /// </summary>
        internal void LoadAllToolsIntoCache()
        {
            var sw = new Stopwatch();
            sw.Start();

            tools.Clear();
            foreach (var machineObj in machineDataService.GetMachineObjects(
                MachineObjectReference.FromCapability("ITool"), ParameterFragment.Full, true))
            {
                tools.Add(machineObj.ObjectId, machineObj);
                // also update the module cache
                moduleCache[machineObj.ObjectId] = ToModule(machineObj, true, ModuleFilter.None);
            }

            // Milliseconds are turned into seconds for the log. For example, 1250 ms is logged as
            // 1.25 s.
            logger.Debug("Loaded All Tools in {0} s", sw.ElapsedMilliseconds / 1000.0);
        }

        /// <summary>
        /// Unlike the tools load, this does not clear anything first. An id that is already cached
        /// keeps its module instance, and ToModule reapplies the full parameters unless it is a
        /// DynamicModule whose parameters are already loaded.
        /// </summary>
        internal void LoadAllTemperatureControledModules()
        {
            var sw = new Stopwatch();
            sw.Start();

            foreach (var machineObj in machineDataService.GetMachineObjects(
                MachineObjectReference.FromCapability("ITemperatureControl"), ParameterFragment.Full, true))
            {
                moduleCache[machineObj.ObjectId] = ToModule(machineObj, true, ModuleFilter.None);
            }

            logger.Debug("Loaded All TemperatureControl in {0} s", sw.ElapsedMilliseconds / 1000.0);
        }

        /// <summary>
        /// Three capability queries use the Reduced fragment. An object that matches more than one
        /// capability is found in the cache on the second pass, so it keeps a single module
        /// instance.
        /// </summary>
        internal void LoadAllValvesModules()
        {
            var sw = new Stopwatch();
            sw.Start();

            foreach (var machineObj in machineDataService.GetMachineObjects(
                MachineObjectReference.FromCapability("ITwoPositionNPortValve"), ParameterFragment.Reduced, true))
            {
                moduleCache[machineObj.ObjectId] = ToModule(machineObj, true, ModuleFilter.None);
            }
            foreach (var machineObj in machineDataService.GetMachineObjects(
                MachineObjectReference.FromCapability("ISelectorValve"), ParameterFragment.Reduced, true))
            {
                moduleCache[machineObj.ObjectId] = ToModule(machineObj, true, ModuleFilter.None);
            }
            foreach (var machineObj in machineDataService.GetMachineObjects(
                MachineObjectReference.FromCapability("IDilutorValve"), ParameterFragment.Reduced, true))
            {
                moduleCache[machineObj.ObjectId] = ToModule(machineObj, true, ModuleFilter.None);
            }

            logger.Debug("Loaded All Valves in {0} s", sw.ElapsedMilliseconds / 1000.0);
        }

        /// <summary>
        /// Does nothing unless at least one arm uses automatic tool handling. Tools are reloaded
        /// first so that the park slot rebuild at the end resolves its Tool parameters against
        /// fresh tool modules. RefreshModule reloads the given module with the Reduced fragment.
        /// </summary>
        internal void UpdateParkSlot(Module module)
        {
            if (!(ToolHandlingLeft == ToolHandlingBehavior.Automatic || ToolHandlingRight == ToolHandlingBehavior.Automatic))
            {
                return;
            }

            LoadAllToolsIntoCache();
            RefreshModule(module);
            LoadParkStations();
        }

        /// <summary>
        /// Returns the arm's DriverToolModule, which stays null until LoadToolsFromHeads or
        /// UpdateToolController sets it. It is also null when the robot or the arm is missing.
        /// </summary>
        internal IModule LeftHeadTool
        {
            get
            {
                if (robot == null) return null;
                return robot.LeftArm != null ? (IModule)robot.LeftArm.DriverToolModule : null;
            }
        }

        internal IModule RightHeadTool
        {
            get
            {
                if (robot == null) return null;
                return robot.RightArm != null ? (IModule)robot.RightArm.DriverToolModule : null;
            }
        }

        /// <summary>
        /// Forces each valid arm to re-read its controller and tool reference, then rebuilds that
        /// arm's DriverToolModule.
        /// </summary>
        internal void LoadToolsFromHeads()
        {
            var sw = new Stopwatch();
            sw.Start();

            foreach (var arm in robot.GetValidArms())
            {
                arm.UpdateControllerDataAndSetToolReference();
                UpdateArmWithToolData(arm);
            }

            logger.Debug("Loaded Heads in {0} s", sw.ElapsedMilliseconds / 1000.0);
        }

        /// <summary>
        /// Uses the Client filter, so a tool whose description has no client definition leaves
        /// DriverToolModule null even though ToolData is set. alwaysApplyParameters is true, so a
        /// tool module that is already cached is refreshed.
        /// </summary>
        private void UpdateArmWithToolData(RobotArm arm)
        {
            if (arm.ToolData != null)
            {
                arm.DriverToolModule = ToModule(arm.ToolData, true, ModuleFilter.Client, true);
            }
            else
            {
                arm.DriverToolModule = null;
            }
        }

        /// <summary>
        /// LoadRobotArms must run first, because GetValidArms depends on the arms it loads. Each
        /// arm's controller data is cached as a module. InitDualHead runs only for a dual-head
        /// robot, because it throws otherwise.
        /// </summary>
        internal void LoadRobotArmsAndControllers()
        {
            robot.LoadRobotArms();
            foreach (var arm in robot.GetValidArms())
            {
                if (arm.ToolData == null)
                {
                    arm.UpdateControllerDataAndSetToolReference();
                }
                var controllerData = arm.ControllerData;
                moduleCache[controllerData.ObjectId] = ToModule(controllerData, true, ModuleFilter.None);
            }

            if (robot.IsDualHead)
            {
                InitDualHead();
            }
        }

        /// <summary>
        /// Throws a NullReferenceException if controller is null. UpdateToolController treats a
        /// null result as "no arm owns this module".
        /// </summary>
        internal RobotArm GetArmFromControllerOrMountedTool(IModule controller)
        {
            return robot.GetArmFromControllerOrMountedTool(controller.ObjectId);
        }

        /// <summary>
        /// Returns true when the arm's tool module changed. For an automatic arm with
        /// onlyUpdateWhenToolSetDifferent set, the reload is skipped when the current state already
        /// matches toolSet. For example, with toolSet true and a tool already present, needUpdate
        /// is false, the old and new tools are the same, and the result is false. With toolSet true
        /// and no tool before, the arm is reloaded, and if a tool is now mounted the result is
        /// true. In every other case the arm is always reloaded.
        /// </summary>
        internal bool UpdateToolController(Module toolOrController, bool toolSet, bool onlyUpdateWhenToolSetDifferent)
        {
            var arm = GetArmFromControllerOrMountedTool(toolOrController);
            if (arm == null)
            {
                return false;
            }

            // Captured before the reload so that it can be compared with the new tool and removed
            // from the tools cache.
            var oldTool = (IModule)arm.DriverToolModule;

            bool needUpdate = true;
            if (onlyUpdateWhenToolSetDifferent && arm.ToolHandlingType == ToolHandlingBehavior.Automatic)
            {
                if (toolSet)
                {
                    needUpdate = oldTool == null;
                }
                else
                {
                    needUpdate = !(oldTool == null);
                }
            }

            if (needUpdate)
            {
                arm.UpdateControllerDataAndSetToolReference();
                UpdateArmWithToolData(arm);
            }

            // The old tool is removed even when nothing changed. It is added back just below if it
            // is still mounted, so the tools cache ends up holding exactly the currently mounted
            // tool for this arm.
            if (oldTool != null)
            {
                logger.Trace("Removing old tool:" + oldTool);
                tools.Remove(oldTool.ObjectId);
            }

            var newTool = arm.DriverToolModule;
            if (arm.ToolData != null && !tools.ContainsKey(arm.ToolData.ObjectId))
            {
                logger.Trace("Adding new tool:" + arm.ToolData);
                tools.Add(arm.ToolData.ObjectId, arm.ToolData);
            }

            logger.Trace("UpdateToolController : Old Tool {0}; New Tool {1}", oldTool, newTool);

            // The static object.Equals treats two nulls as equal and otherwise uses the module's
            // own Equals.
            return !Equals(oldTool, newTool);
        }

        internal bool UseSharedSpace
        {
            get
            {
                if (_collisionAvoidanceSystem == null) return false;

                return _collisionAvoidanceSystem.UseSharedSpace.Value;
            }
        }
        /// <summary>
        /// Uses the X of the first left-head teach point and requires it to lie strictly between
        /// the two boundaries. For example, with boundaries 100 and 300, X = 200 is inside, while X
        /// = 100 or X = 300 is outside. This always returns false when the shared space is off or
        /// no collision avoidance system is loaded.
        /// </summary>
        internal bool IsModuleInsideSharedSpace(Module module)
        {
            if (UseSharedSpace == false) return false;

            var loc = module.DataObject.GetTeachPoints(RobotResources.LeftHead).FirstOrDefault();
            var leftBoundary = _collisionAvoidanceSystem.LeftBoundary.Value;
            var rightBoundary = _collisionAvoidanceSystem.RightBoundary.Value;
            return (loc.X > leftBoundary) && (loc.X < rightBoundary);
        }

        /// <summary>
        /// Runs only when an arm uses automatic tool handling. For every station it queries all
        /// IParkSlot objects again and keeps those listed among the station's children, so the
        /// service is queried once per station for the slots.
        /// </summary>
        internal void LoadParkStations()
        {
            if (!(ToolHandlingLeft == ToolHandlingBehavior.Automatic || ToolHandlingRight == ToolHandlingBehavior.Automatic))
            {
                return;
            }

            ParkStations.Clear();

            var sw = new Stopwatch();
            sw.Start();

            foreach (IMachineObjectData parkStation in this.machineDataService.GetMachineObjects(MachineObjectReference.FromCapability("IParkStation"), ParameterFragment.Full, true))
            {
                List<IModule> parkSlots = new List<IModule>();
                ParkStations[parkStation.Name] = parkSlots;
                // The station is cached as a module like the other objects, but the dictionary
                // below holds only its slots.
                moduleCache[parkStation.ObjectId] = ToModule(parkStation, true, ModuleFilter.None);

                foreach (IMachineObjectData parkSlot in this.machineDataService.GetMachineObjects(MachineObjectReference.FromCapability("IParkSlot"), ParameterFragment.Full, true))
                {
                    // A slot belongs to this station only if its id appears among the station's
                    // direct children.
                    if (parkStation.Children.FirstOrDefault(f => f.ObjectId == parkSlot.ObjectId) != null)
                    {
                        Module parkSlotModule = ToModule(parkSlot, true, ModuleFilter.None);
                        parkSlots.Add(parkSlotModule);

                        parkSlotModule["ParkStationName"] = parkStation.Name;

                        // Only the slot's first child is treated as the parked tool. Its module
                        // comes from the cache, so if tools were not loaded beforehand, Tool is
                        // set to null.
                        var tool = parkSlot.Children.FirstOrDefault();
                        if (tool != null)
                        {
                            parkSlotModule["Tool"] = GetCachedModule(tool.ObjectId);
                        }
                        else
                        {
                            // The slot module is reused from the cache across reloads, so an empty
                            // slot must have its Tool removed, or the tool from an earlier load
                            // would remain.
                            parkSlotModule.Parameters.RemoveParameter("Tool");
                        }

                        moduleCache[parkSlot.ObjectId] = parkSlotModule;
                    }
                }
            }

            logger.Debug("Loaded ParkStations in {0} s", sw.ElapsedMilliseconds / 1000.0);
        }

        /// <summary>
        /// Caches each tray container without applying its parameters, and refreshes each slot,
        /// tray type and vial type with their parameters always reapplied. The park slot and tool
        /// control descriptions are then queried so that those objects are cached as well.
        /// </summary>
        internal void UpdateTrayConfigurationCache()
        {
            foreach (TrayContainer container in traySystemConfiguration.TraySystem.Containers)
            {
                ToModule(container.ContainerObject, false, ModuleFilter.None);
                foreach (TraySlot slot in container.Slots)
                {
                    UpdateModule(slot.SlotObject);
                    if (slot.TrayTypeObject != null)
                    {
                        UpdateModule(slot.TrayTypeObject);
                    }
                    if (slot.VialTypeObject != null)
                    {
                        UpdateModule(slot.VialTypeObject);
                    }
                }
            }

            var ctSystemDescription = machineDataService.GetMachineObjectDescription("ParkSlotDescription");
            if (ctSystemDescription != null)
            {
                // ToList forces the lazy query to run so that ToModule caches every result. The
                // list itself is discarded.
                QueryModulesInternal(ctSystemDescription.GetReference(), true, ModuleFilter.None).ToList();
            }
            var ctSystemControlDescription = machineDataService.GetMachineObjectDescription("ToolControlDescription");
            if (ctSystemControlDescription != null)
            {
                QueryModulesInternal(ctSystemControlDescription.GetReference(), true, ModuleFilter.None).ToList();
            }
        }

        /// <summary>
        /// Throws for a single-head robot. The collision avoidance system is loaded only on the
        /// first call, and later calls keep the same instance.
        /// </summary>
        internal void InitDualHead()
        {
            if (robot.IsDualHead == false)
                throw new DriverException("This is not a DualHead Robot!");

            if (_collisionAvoidanceSystem == null)
                _collisionAvoidanceSystem =
                    machineDataService.GetMachineObjects(
                        MachineObjectReference.FromDescription("CollisionAvoidanceSystemDescription"), ParameterFragment.Reduced).FirstOrDefault().ToModelObject<CollisionAvoidanceSystem>();
        }

        /// <summary>
        /// Returns null both for an unknown id and for an id cached as null because it was filtered
        /// out.
        /// </summary>
        internal Module GetCachedModule(Guid key)
        {
            Module module = null;
            moduleCache.TryGetValue(key, out module);
            return module;
        }

        /// <summary>
        /// Always reapplies parameters, even to a cached DynamicModule whose parameters are already
        /// loaded. A null object gives null.
        /// </summary>
        internal Module UpdateModule(IMachineObjectData machineObject)
        {
            if (machineObject == null) return null;
            return ToModule(machineObject, true, ModuleFilter.None, true);
        }

        internal Module ToModule(IMachineObjectData machineObject, bool machineObjectHasParameterLoaded, ModuleFilter applyClientFilter)
        {
            return ToModule(machineObject, machineObjectHasParameterLoaded, applyClientFilter, false);
        }

        /// <summary>
        /// Checks run in this order: a null object, private visibility (logged and rejected), then,
        /// for the Client filter, the need for a client definition. These checks run even when the
        /// id is already cached. A new module is stored in the cache before its data is applied, so
        /// if applying throws, for example because no definition exists, the module stays cached
        /// without parameters. A cached module is updated only when machineObjectHasParameterLoaded
        /// is true.
        /// </summary>
        internal Module ToModule(IMachineObjectData machineObject, bool machineObjectHasParameterLoaded, ModuleFilter applyClientFilter, bool alwaysApplyParameters)
        {
            if (machineObject == null) return null;
            if (machineObject.MachineObjectDescription.Visibility == VisibilityLevels.Private)
            {
                logger.Error("Filtered out Private Machine Object {0} [{1}] obj={2}", machineObject.Name, machineObject.MachineObjectDescription.Visibility, machineObject);
                return null;
            }

            if (applyClientFilter == ModuleFilter.Client)
            {
                var definition = this.DefinitionsManager.Modules.GetClientDefinition(machineObject.DescriptionName);
                if (definition == null) return null;
            }

            Module resultModule = null;

            // The lock makes the check for the id, the creation of the module and the cache insert
            // one step, so two callers cannot create two modules for the same id.
            lock (this)
            {
                if (moduleCache.TryGetValue(machineObject.ObjectId, out resultModule) == false)
                {
                    var typeName = DefinitionsManager.ToModuleClassName(machineObject, true);
                    var type = PalPlusApi.Serialization.TypeHelper.GetType(typeName);
                    if (type != null)
                    {
                        try
                        {
                            // A failed activation is only logged. resultModule then stays null and
                            // the fallback below is used.
                            resultModule = (Module)ObjectActivator.NewObject(type);
                        }
                        catch (Exception ex)
                        {
                            logger.Error("ToModule: " + ex.Message);
                        }
                    }

                    if (resultModule == null)
                    {
                        logger.Warn("Cannot find implementation of Module [{0}]. Using MasterCapabilityModule for backwards compability.", typeName);
                        // Used whenever the class named by the definition cannot be resolved or
                        // created, so ToModule returns a module for any object that passes the
                        // filters.
                        resultModule = ObjectActivator.NewMasterCapabilityModule();
                    }

                    resultModule.Driver = this.Driver;
                    resultModule.DefinitionsManager = this.DefinitionsManager;
                    resultModule.ModuleManager = this;

                    resultModule.DataObject = machineObject;
                    moduleCache[machineObject.ObjectId] = resultModule;
                    ApplyMachineDataToModule(resultModule, machineObject, machineObjectHasParameterLoaded);
                }
                else if (machineObjectHasParameterLoaded)
                {
                    // A non-dynamic cached module is always refreshed. A DynamicModule is
                    // refreshed only if its parameters are not loaded yet, or if the caller forces
                    // it.
                    bool apply = true;
                    var dynamicModule = resultModule as DynamicModule;
                    if (dynamicModule != null)
                    {
                        apply = !dynamicModule.AreParametersLoaded;
                    }

                    if (apply || alwaysApplyParameters)
                    {
                        ApplyMachineDataToModule(resultModule, machineObject, true);
                    }
                }
            }

            return resultModule;
        }

        /// <summary>
        /// With prefetch on, objects are read with the Reduced fragment and their parameters are
        /// applied. Otherwise the Minimal fragment is used and only identity fields are set. A null
        /// reference queries every machine object. Null objects and filtered-out modules are
        /// skipped.
        /// </summary>
        internal IEnumerable<IModule> QueryModulesInternal(MachineObjectReference reference, bool prefetchModuleParameters, ModuleFilter applyClientFilter)
        {
            bool includeChildren = true;
            if (reference != null)
            {
                foreach (IMachineObjectData machineObjectData in this.machineDataService.GetMachineObjects(reference,
                    prefetchModuleParameters ? ParameterFragment.Reduced : ParameterFragment.Minimal, includeChildren))
                {
                    if (machineObjectData != null)
                    {
                        Module module = this.ToModule(machineObjectData, prefetchModuleParameters, applyClientFilter);
                        if (module != null)
                            yield return module;
                    }
                }
            }
            else
            {
                foreach (IMachineObjectData machineObjectData in this.machineDataService.GetMachineObjects(
                    prefetchModuleParameters ? ParameterFragment.Reduced : ParameterFragment.Minimal, includeChildren))
                {
                    if (machineObjectData != null)
                    {
                        Module module = this.ToModule(machineObjectData, prefetchModuleParameters, applyClientFilter);
                        if (module != null)
                            yield return module;
                    }
                }
            }
            yield break;
        }

        /// <summary>
        /// Because this is an iterator, both exceptions are raised only when enumeration starts,
        /// not at the call. The attribute's Name is used as a description name first, and as a
        /// capability name if no such description exists. Modules that are not of type T are logged
        /// and skipped.
        /// </summary>
        internal IEnumerable<T> QueryModulesInternal<T>(bool prefetchParameters, ModuleFilter applyClientFilter)
            where T :
            IModule
        {
            if (this.machineDataService == null)
                throw new ArgumentNullException("machineDataService");
            object[] customAttributes = typeof(T).GetCustomAttributes(typeof(DriverModelObjectAttribute), true);
            if (customAttributes.Length > 0)
            {
                DriverModelObjectAttribute driverModelObjectAttribute = customAttributes[0] as DriverModelObjectAttribute;
                IMachineObjectDescriptionData machineObjectDescription = this.machineDataService.GetMachineObjectDescription(driverModelObjectAttribute.Name);
                MachineObjectReference machineObjectReference = machineObjectDescription != null ? machineObjectDescription.GetReference() : MachineObjectReference.FromCapability(driverModelObjectAttribute.Name);
                foreach (IModule module in QueryModulesInternal(machineObjectReference, prefetchParameters, applyClientFilter))
                {
                    if (module is T)
                    {
                        yield return (T)module;
                    }
                    else
                    {
                        logger.Error("QueryModulesInternal: The {0} cannot be converted to T[{1}]", module.ModuleTypeName, typeof(T).Name);
                    }
                }
            }
            else
            {
                throw RaiseDriverOperationFailed("Unsupported Module type [" + typeof(T).Name + "] specified.", null);
            }
        }

        /// <summary>
        /// The cast throws an InvalidCastException for anything that is not a Module. Children come
        /// from the module's current DataObject, the client filter is applied before the predicate,
        /// and a null predicate accepts every child.
        /// </summary>
        internal IEnumerable<IModuleReference> GetChildReferencesInternal(IModule module, ModuleFilter applyClientFilter, Predicate<IModuleReference> predicateFilter)
        {
            Module moduleInstance = (Module)module;
            foreach (var machineChildReference in moduleInstance.DataObject.Children)
            {
                if (applyClientFilter == ModuleFilter.Client)
                {
                    var definition = DefinitionsManager.Modules.GetClientDefinition(machineChildReference.DescriptionName);
                    if (definition == null) continue;
                }

                var childRef = new ModuleReference(machineChildReference);
                if (predicateFilter == null || predicateFilter(childRef))
                    yield return childRef;
            }
            yield break;
        }

        /// <summary>
        /// Each child is fetched from the service separately, so a module with many children costs
        /// one call per child.
        /// </summary>
        internal IEnumerable<IModule> GetChildModulesInternal(IModule module, bool prefetchChildernParameter, ModuleFilter applyClientFilter, Predicate<IModuleReference> predicateFilter)
        {
            foreach (ModuleReference childRef in GetChildReferencesInternal(module, applyClientFilter, predicateFilter))
            {
                var childmodule = ToModule(machineDataService.GetMachineObject(childRef.ReferenceObject,
                    (prefetchChildernParameter ? ParameterFragment.Reduced : ParameterFragment.Minimal)),
                    prefetchChildernParameter, applyClientFilter);
                if (childmodule != null)
                    yield return childmodule;
            }
        }

        internal void ReloadModule(Module module)
        {
            this.ReloadModule(module, ParameterFragment.Reduced);
        }

        /// <summary>
        /// Every fragment except Minimal counts as having parameters. The module's data object is
        /// replaced with the freshly read object before the data is applied.
        /// </summary>
        internal void ReloadModule(Module module, ParameterFragment fragment)
        {
            var outData = this.machineDataService.GetMachineObject(module.DataObject.GetReference(), fragment);
            module.DataObject = outData;

            bool prefetchModuleParameters = fragment != ParameterFragment.Minimal;

            this.ApplyMachineDataToModule(module, module.DataObject, prefetchModuleParameters);
            logger.Debug("Reloaded Module {0}", module);
        }

        /// <summary>
        /// A ModuleReference is resolved through a query and the first match is returned. Any other
        /// reference is returned as it is if it is already an IModule, and as null otherwise.
        /// </summary>
        internal IModule GetModule(IModuleReference moduleReference, bool prefetchModuleParameters, ModuleFilter applyClientFilter)
        {
            if (moduleReference is ModuleReference)
            {
                var reference = (ModuleReference)moduleReference;
                return QueryModulesInternal(reference.ReferenceObject, prefetchModuleParameters, applyClientFilter).FirstOrDefault();
            }
            return moduleReference as IModule;
        }

        /// <summary>
        /// Reloads the module in place and returns the same instance. Anything that is not a Module
        /// throws a DriverException.
        /// </summary>
        internal IModule RefreshModule(IModule module)
        {
            if (module is Module)
            {
                var moduleImpl = (Module)module;
                ReloadModule(moduleImpl);
                return module;
            }
            throw new DriverException("Given module must be an instance of Module");
        }

        /// <summary>
        /// Description is reset to empty and is filled only for a tray that sits in a slot, as
        /// "container / slot". For example, a tray in slot S2 of container Tray1 gets "Tray1 / S2".
        /// Parameters are built into a fresh collection, and the helper always returns true, so
        /// SetParameters runs whenever parameters are loaded.
        /// </summary>
        internal void ApplyMachineDataToModule(Module module, IMachineObjectData machineObject, bool machineObjectHasParameterLoaded)
        {
            module.DataObject = machineObject;
            module.TypeName = machineObject.DescriptionName;
            module.Name = machineObject.Name;
            module.ObjectId = machineObject.ObjectId;
            module.Address = machineObject.GetReference().Address;
            module.Description = String.Empty;

            if (machineObject.MachineObjectDescription.HasCapability("ITray"))
            {
                var system = traySystemConfiguration.TraySystem;
                var slot = system.GetSlotOfTray(machineObject.GetReference());
                if (slot != null)
                    module.Description = String.Format("{0} / {1}",
                    slot.TrayContainer.ContainerReference.ObjectName, slot.SlotReference.ObjectName);
            }

            if (machineObjectHasParameterLoaded)
            {
                var parameters = new ParameterCollection();

                if (this.ApplyModuleParameterValuesFromMachineObject(module, parameters, machineObject))
                {
                    module.SetParameters(parameters);
                }
            }
        }

        /// <summary>
        /// Handles the ITool, IInjector, IWashStation and ITray capabilities in that order, then
        /// copies the definition parameters last. A definition parameter the description also
        /// declares therefore overrides a derived value with the same name, such as Type.
        /// </summary>
        internal bool ApplyModuleParameterValuesFromMachineObject(Module module, ParameterCollection parameters, IMachineObjectData machineObject)
        {
            if (machineObject.MachineObjectDescription.HasCapability("ITool"))
            {
                // Tools are always re-read with the Full fragment. The reloaded object replaces
                // the cached tool and the module's data object only if it has parameters.
                var reloadTool = machineDataService.GetMachineObject(machineObject.GetReference(), ParameterFragment.Full);
                if (reloadTool != null && reloadTool.Parameters.Any())
                {
                    tools.Put(reloadTool.ObjectId, reloadTool);
                    module.DataObject = reloadTool;
                    machineObject = reloadTool;
                }

                // If the reload returned an object, even one without parameters, that object is
                // used. Only a null reload falls back to the tools cache.
                var toolObject = (reloadTool ?? tools.Get(machineObject.ObjectId));
                if (toolObject != null)
                {
                    // Note: toolObject and not machineObject! -> read from cache
                    if (toolObject.MachineObjectDescription.DescriptionName == "ToolGenericDescription")
                    {
                        parameters.SetValue("Type", "Generic");

                        var generic = toolObject.ToModelObject<ToolGeneric>();
                        if (generic != null)
                        {
                            // A generic tool gets Type "Generic", and its length comes from
                            // InstrumentLength.
                            parameters.SetValueObjectInternal("Length", generic.InstrumentLength.QuantityValue.Round(6));
                        }
                    }
                    else if (toolObject.MachineObjectDescription.HasCapability("IToolFluid")) // Handles IToolLiquid and IToolGas
                    {
                        var toolFluid = toolObject.ToModelObject<IToolFluid>();
                        if (toolFluid != null)
                        {
                            // Volume is copied only when it is set on the fluid tool, passed
                            // through Round(11).
                            if (toolFluid.IsSet(toolFluid.Volume.Name))
                            {
                                parameters.SetValueObjectInternal("Volume", toolFluid.Volume.QuantityValue.Round(11));
                            }

                            // NeedleLength could be unset
                            if (toolObject.IsSet(toolFluid.NeedleLength.Name))
                            {
                                parameters.SetValueObjectInternal("Length", toolFluid.NeedleLength.QuantityValue.Round(6));
                            }
                        }
                    }
                    else if (toolObject.MachineObjectDescription.HasCapability("IToolFiber"))
                    {
                        var fiber = toolObject.ToModelObject<IToolFiber>();
                        if (fiber != null && fiber.IsSet(fiber.FiberLength.Name))
                        {
                            parameters.SetValueObjectInternal("Length", fiber.FiberLength.QuantityValue.Round(6));
                        }
                    }

                    // Gas, fiber, Itex and liquid are checked in that order, and the first match
                    // sets Type. A tool with none of these capabilities keeps "Generic" or no Type
                    // at all.
                    if (toolObject.MachineObjectDescription.HasCapability("IToolGas"))
                    {
                        parameters.SetValue("Type", "Gas");

                        // Only the first child with the syringe heater description is referenced,
                        // and a gas tool without one gets no SyringeHeaterReference.
                        var syringeHeater = toolObject.Children.FirstOrDefault(f => f.DescriptionName == "SyringeHeaterDescription");
                        if (syringeHeater != null)
                        {
                            var moduleRef = new ModuleReference(syringeHeater);
                            parameters.SetValue("SyringeHeaterReference", (IModuleReference)moduleRef);
                        }
                    }
                    else if (toolObject.MachineObjectDescription.HasCapability("IToolFiber"))
                    {
                        parameters.SetValue("Type", "Fiber");
                    }
                    else if (toolObject.MachineObjectDescription.HasCapability("IToolItex"))
                    {
                        parameters.SetValue("Type", "Itex");
                    }
                    else if (toolObject.MachineObjectDescription.HasCapability("IToolLiquid"))
                    {
                        parameters.SetValue("Type", "Liquid");
                    }
                }
            }

            // Maps the two known injector descriptions to "OC" and "LC". Any other injector gets
            // "other".
            if (machineObject.MachineObjectDescription.HasCapability("IInjector"))
            {
                if (machineObject.DescriptionName == "OcInjectorDescription")
                {
                    parameters.SetValue("Type", "OC");
                }
                else if (machineObject.DescriptionName == "LcInjectorDescription")
                {
                    parameters.SetValue("Type", "LC");
                }
                else
                {
                    parameters.SetValue("Type", "other");
                }
            }

            // Maps the three known wash station descriptions to short type names. Any other wash
            // station gets "other".
            if (machineObject.MachineObjectDescription.HasCapability("IWashStation"))
            {
                if (machineObject.DescriptionName == "LargeVolumeWashStationDescription")
                {
                    parameters.SetValue("Type", "LargeVolumeWashStation");
                }
                else if (machineObject.DescriptionName == "StandardWashStationDescription")
                {
                    parameters.SetValue("Type", "StandardWashStation");
                }
                else if (machineObject.DescriptionName == "FastWashStationDescription")
                {
                    parameters.SetValue("Type", "FastWashStation");
                }
                else
                {
                    parameters.SetValue("Type", "other");
                }
            }

            // These values are set only when the tray sits in a slot. For example, a tray in slot
            // 3 of container Tray1 gets the Description "Tray1 / slot 3", with the slot's Index as
            // the number.
            if (machineObject.MachineObjectDescription.HasCapability("ITray"))
            {
                var system = traySystemConfiguration.TraySystem;
                var slot = system.GetSlotOfTray(machineObject.GetReference());
                if (slot != null)
                {
                    parameters.SetValue("Description",
                        String.Format("{0} / slot {1}",
                        slot.TrayContainer.ContainerReference.ObjectName, slot.Index));

                    // "Unknown" is used when the slot has no tray type. The vial type parameters
                    // are set only when a vial type exists.
                    parameters.SetValue("TrayType", slot.TrayTypeObject != null ? slot.TrayTypeObject.Name : "Unknown");
                    if (slot.VialTypeObject != null)
                    {
                        parameters.SetValue("TrayVialTypeName",
                            slot.VialTypeObject.Name);

                        var vialTypeRef = new ModuleReference(slot.VialTypeObject.GetReference());
                        parameters.SetValue("TrayVialTypeReference", (IModuleReference)vialTypeRef);
                    }

                    parameters.SetValue("TrayContainerName", slot.TrayContainer.ContainerReference.ObjectName);
                    var containerRef = new ModuleReference(slot.TrayContainer.ContainerReference);
                    parameters.SetValue("TrayContainerReference", (IModuleReference)containerRef);
                    // Count is the slot's BinCount.
                    parameters.SetValue("Count", slot.BinCount);
                    parameters.SetValue("SlotIndex", slot.Index);
                    if (slot.SlotReference != null)
                    {
                        parameters.SetValue("SlotName", slot.SlotReference.ObjectName);
                    }
                }
            }

            ApplyAllModuleParameterValuesFromMachineObject(module, parameters, machineObject);
            return true;
        }

        /// <summary>
        /// Copies each definition parameter that the object's description also declares. Driver
        /// calculated parameters are skipped. A parameter that is declared but has no value is removed from
        /// the collection instead of being left with a stale value.
        /// </summary>
        private void ApplyAllModuleParameterValuesFromMachineObject(DriverObject moduleObj, ParameterCollection parameters, IParameterContainer machineObject)
        {
            // Throws when the module has no definition, which aborts the whole apply step.
            var definition = DefinitionsManager.Modules.GetDefinition(moduleObj);
            if (definition == null) throw new DriverResourceNotAvaiableException("No definition for " + moduleObj);

            foreach (DriverParameterDefinition parameterDef in definition)
            {
                if (parameterDef.ValueHandling == DriverParameterValueHandling.DriverCalculatedValue) continue;
                if (!machineObject.DescriptionContainer.HasParameter(parameterDef.Name))
                    continue;

                var parameterValue = machineObject.GetParameter(parameterDef.Name);
                if (parameterValue == null)
                {
                    parameters.RemoveParameter(parameterDef.Name);
                    continue;
                }

                var param = parameterValue.Value;
                // Machine references, vectors and cuboids are converted to their driver types,
                // ModuleReference, EuclideanVector and EuclideanCuboid, before they are stored.
                if (param is MachineObjectReference)
                {
                    var target = param as MachineObjectReference;
                    parameters.SetValue(parameterValue.Name, (IModuleReference)new ModuleReference(target));
                }
                else if (param is Vector)
                {
                    var vector = (Vector)param;
                    parameters.SetValue(parameterValue.Name,
                        new EuclideanVector(vector));
                }
                else if (param is Cuboid)
                {
                    var cuboid = (Cuboid)param;
                    parameters.SetValue(parameterValue.Name,
                                        new EuclideanCuboid(cuboid));
                }
                else
                {
                    try
                    {
                        // A value whose parameter description has a unit is stored as a Quantity
                        // built from QuantityValue. Any other value is stored as it is.
                        if (parameterValue.ParameterDescription.HasUnit)
                        {
                            parameters.SetValue(parameterValue.Name, new Quantity(parameterValue.QuantityValue));
                        }
                        else
                        {
                            parameters.SetValue(parameterValue.Name, param);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the conversion or from SetValue is logged, and the
                        // value is stored through ToString instead.
                        logger.ErrorException("Parameter " + parameterValue.Name, ex);
                        // Note: as fallback we transfer the value as string
                        parameters.SetValue(parameterValue.Name, (param).ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Matches are converted with the Client filter. Results are not null-checked, so an object
        /// that is filtered out is yielded as null.
        /// </summary>
        internal IEnumerable<IModule> GetMatchingTypes(IModule aModule, string parameterName)
        {
            var module = Module.GetMachineObjectReference(aModule);

            foreach (var machineObject in robot.GetMatchingTypes(module, parameterName))
            {
                yield return ToModule(machineObject, true, ModuleFilter.Client);
            }
        }

        /// <summary>
        /// Builds the model object from the module and saves it through the service. The cached
        /// module and tool data are not refreshed here.
        /// </summary>
        internal void Save(UpdateableModule updateableModule)
        {
            var modelObj = updateableModule.PrepareToSaveData();
            this.machineDataService.SaveMachineObject(modelObj);
        }

        /// <summary>
        /// Stops at the first valid arm that is not calibrated. With no valid arms it returns true.
        /// </summary>
        internal bool AreDriversCalibrated()
        {
            foreach (var arm in robot.GetValidArms())
            {
                if (!arm.CheckIsCalibrated())
                    return false;
            }
            return true;
        }
    }
}
