namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    using Telbezo.Palplus.Integration.Driver.Impl;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// This is the entry point to the configured hardware. Module collections are queried live, and
    /// the tool, tray and washstation helpers are created on first use and then reused.
    /// </summary>
    public class RobotHelper
    {

        private WashstationHelper washStations;
        private ToolsHelper tools;
        private TrayHelper trays;

        public IPalPlusConfigurationService Configuration { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public RobotHelper(IPalPlusConfigurationService configService)
        {
            // The service is stored as given and used by every property and helper. A null service
            // only fails later, on the first query.
            this.Configuration = configService;
        }

        // ~~ gas chromatographs ~~~~~~~~~~~~~~~~~~~~~~~~~~

        public IEnumerable<GasChromatograph> GCs
        {
            get
            {
                // Each read runs a new query against the configuration service, so callers that
                // enumerate several times repeat the work.
                return Configuration.QueryModules<GasChromatograph>();
            }
        }

        // ~~ liquid chromatographs ~~~~~~~~~~~~~~~~~~~~~~~~~~

        public IEnumerable<LC> LCs
        {
            get
            {
                return Configuration.QueryModules<LC>();
            }
        }

        // ~~ washstations ~~~~~~~~~~~~~~~~~~~~~~~~~~

        public WashstationHelper WashStations
        {
            get
            {
                // answer cached helper.
                if (this.washStations == null)
                {
                    this.washStations = new WashstationHelper(this);
                }

                return this.washStations;
            }
        }
        public ToolsHelper Tools
        {
            get
            {
                // answer cached helper.
                if (this.tools == null)
                {
                    this.tools = new ToolsHelper(this);
                }

                return this.tools;
            }
        }

        // ~~ injectors ~~~~~~~~~~~~~~~~~~~~~~~~~~

        public IEnumerable<IInjector> Injectors
        {
            get
            {
                // The query is typed by interface, so every configured module that implements
                // IInjector is returned, whatever its concrete class.
                return Configuration.QueryModules<IInjector>();
            }
        }

        // ~~ shakers ~~~~~~~~~~~~~~~~~~~~~~~~~~

        public IEnumerable<Agitator> Agitators
        {
            get
            {
                return Configuration.QueryModules<Agitator>();
            }
        }

        // ~~ trays ~~~~~~~~~~~~~~~~~~~~~~~~~~

        public TrayHelper Trays
        {
            get
            {
                // answer cached helper.
                if (this.trays == null)
                {
                    this.trays = new TrayHelper(this);
                }

                return this.trays;
            }
        }
    }

    /// <summary>
    /// Manages access to some robot resources like tools or washstations. Each instance of this class can
    /// be used as an <seealso cref="IEnumerable"/>.
    /// </summary>
    public abstract class RobotBaseHelper<T> : IEnumerable<T> where T : IModule
    {
        private readonly RobotHelper robot;

        protected RobotBaseHelper(RobotHelper robot)
        {
            this.robot = robot;
        }

        /// <summary>
        /// Override this method to refresh (start from the very beginning) the enumeration managed
        /// by this instance.
        /// </summary>
        protected virtual void Refresh()
        {
        }

        internal IPalPlusConfigurationService ConfigurationService
        {
            get
            {
                // All helpers read the configuration through the owning robot, so replacing the
                // robot's Configuration affects every existing helper.
                return this.robot.Configuration;
            }
        }

        #region IEnumerable implementation

        /// <summary>
        /// Subclasses override this to return a fresh query over the configuration, so every
        /// foreach sees the current module set.
        /// </summary>
        public virtual IEnumerator<T> GetEnumerator()
        {
            // The base class yields an empty sequence. A helper that does not override
            // GetEnumerator enumerates as empty rather than failing.
            yield break;
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both give the same modules.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion
    }

    /// <summary>
    /// Collects all washstations of a robot.
    /// </summary>
    public class WashstationHelper : RobotBaseHelper<IWashStation>
    {
        public WashstationHelper(RobotHelper robot) : base(robot) { }

        public override IEnumerator<IWashStation> GetEnumerator()
        {
            // Returns every module that implements IWashStation. The Standard, Large and Solvent
            // properties each return only one concrete type.
            return this.ConfigurationService.QueryModules<IWashStation>().GetEnumerator();
        }

        public IEnumerable<StandardWashStation> Standard
        {
            get
            {
                return ConfigurationService.QueryModules<StandardWashStation>();
            }
        }

        public IEnumerable<LargeVolumeWashStation> Large
        {
            get
            {
                return ConfigurationService.QueryModules<LargeVolumeWashStation>();
            }
        }

        public IEnumerable<LargeVolumeSolventStation> Solvent
        {
            get
            {
                return ConfigurationService.QueryModules<LargeVolumeSolventStation>();
            }
        }
    }

    public class TrayHelper : RobotBaseHelper<ITray>
    {
        public TrayHelper(RobotHelper robot) : base(robot) { }

        public override IEnumerator<ITray> GetEnumerator()
        {
            // Returns every ITray module. Racks and WellPlates are narrower queries by interface.
            return this.ConfigurationService.QueryModules<ITray>().GetEnumerator();
        }

        /// <summary>
        /// Returns all tray holders (containers for trays) in this robot.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetTrayContainerNames()
        {
            return this.ConfigurationService.GetTrayContainerNames();
        }

        /// <summary>
        /// Returns all trays sitting in given tray holder (container).
        /// </summary>
        /// <param name="trayHolderContainerName">Name of the tray holder e.g. "TrayHolder1".</param>
        /// <returns></returns>
        public IEnumerable<ITray> GetTraysForContainerName(string trayHolderContainerName)
        {
            // Each element is cast to ITray as the sequence is enumerated. A module of another
            // type throws InvalidCastException at that element, not when this method is called.
            return this.ConfigurationService.GetTraysForContainerName(trayHolderContainerName).Select(f => (ITray)f);
        }

        /// <summary>
        /// Gets a tray by its containerPath. Use from UI.
        /// </summary>
        /// <param name="traySlotPath">The unique containerPath of the tray.</param>
        /// <returns></returns>
        public ITray GetTrayByContainerPath(string traySlotPath)
        {
            // This is a direct cast, so a null result from the service passes through as null. A
            // non-tray module throws InvalidCastException.
            return (ITray)ConfigurationService.GetTrayByContainerPath(traySlotPath);
        }

        // ~~ convenience methods ~~~

        public IEnumerable<IRack> Racks
        {
            get
            {
                return ConfigurationService.QueryModules<IRack>();
            }
        }

        public IEnumerable<IWellPlate> WellPlates
        {
            get
            {
                return ConfigurationService.QueryModules<IWellPlate>();
            }
        }
    }

    public class ToolsHelper : RobotBaseHelper<ITool>
    {
        public ToolsHelper(RobotHelper robot) : base(robot) { }

        public override IEnumerator<ITool> GetEnumerator()
        {
            return this.ConfigurationService.QueryModules<ITool>().GetEnumerator();
        }

        /// <summary>
        /// Gets the currently mounted tool (at first head).
        /// </summary>
        [Obsolete("Use GetMountedToolForHead")]
        public ITool Mounted
        {
            get
            {
                // Reads only ToolHead1. On a robot with more than one head, use
                // GetMountedToolForHead to see the other heads.
                return (ITool)ConfigurationService.GetMountedToolForHead(PalPlusResourceType.ToolHead1);
            }
        }

        public ITool GetMountedToolForHead(PalPlusResourceType head)
        {
            // A null result from the service passes through as null when no tool is mounted. A
            // module that is not an ITool throws InvalidCastException.
            return (ITool)ConfigurationService.GetMountedToolForHead(head);
        }

        /// <summary>
        /// Returns the names of all park stations in this robot.
        /// </summary>
        public IEnumerable<string> GetParkStationNames()
        {
            return this.ConfigurationService.GetParkStationNames();
        }

        /// <summary>
        /// Returns all park slot addresses of given park station.
        /// </summary>
        public IEnumerable<IParkSlot> GetParkSlotsForStationName(string parkStationName)
        {
            // Each element is cast to IParkSlot lazily during enumeration. A module of another
            // type throws InvalidCastException at that element.
            return this.ConfigurationService.GetParkSlotsForStationName(parkStationName).Select(f => (IParkSlot)f);
        }

        // ~~ convenience methods ~~~

        [Obsolete("use GetParkSlotsForStationName()")]
        public IEnumerable<IParkSlot> Slots
        {
            get
            {
                // Returns park slots from every park station together. GetParkSlotsForStationName
                // narrows this to one station.
                return ConfigurationService.QueryModules<IParkSlot>();
            }
        }

        [Obsolete("use GetParkSlotsForStationName()")]
        public IEnumerable<ITool> Parked
        {
            get
            {
                // This is an iterator, so nothing is queried until the caller enumerates. Each
                // enumeration walks every park slot again.
                foreach (IParkSlot slot in this.Slots)
                {
                    // Only the first child module of a slot counts as its parked tool, and any
                    // further children are ignored. An empty slot gives null and is skipped, so
                    // the result holds only occupied slots.
                    IModule tool = ConfigurationService.GetChildModules(slot, true).FirstOrDefault();
                    if (tool != null)
                    {
                        // A child that is not an ITool makes this cast throw InvalidCastException
                        // in the middle of the enumeration.
                        yield return (ITool)tool;
                    }
                }
            }
        }
    }

    #region Generated Code
    /// <summary>
    /// The Liquid Adapter IQ2.7 standard only for 0.10 and 0.20 mL vials.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleDefinition, "AdapterLiquidD7_57Description")]
    public class AdapterLiquidD7_57 : Implementation.Direct.DirectModule, IToolLiquid
    {
        /// <summary>Default internal constructor does nothing.</summary>
        internal AdapterLiquidD7_57() {}
        
        /// <summary>Retrieves name of object type.</summary>
        public static string TypeName 
        {
            get
            {
                // This is the name given in this type's DriverModelObjectAttribute, not the CLR
                // class name.
                return Metadata.Name;
            }
        }

        /// <summary>Retrieves metadata for object type.</summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // retrieve default instance of attribute:
                return typeof(AdapterLiquidD7_57).
                    GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] 
                        as DriverModelObjectAttribute;
            }
        }
        
        #region Instance Properties
        
        /// <summary>(inherited from IToolFluid; use Length instead!)</summary>
        public Entities.Quantity Volume
        {
            get
            {
                Entities.Quantity result;
                // Every property getter in these module classes follows this pattern: a missing or
                // unreadable setting gives null instead of throwing. Callers must therefore handle
                // null on each property.
                if (TryGetValue<Entities.Quantity>("Volume", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolFluid)</summary>
        public Entities.Quantity Length
        {
            get
            {
                Entities.Quantity result;
                if (TryGetValue<Entities.Quantity>("Length", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolFluid)</summary>
        public string Type
        {
            get
            {
                string result;
                if (TryGetValue<string>("Type", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolFluid, use Length instead!)</summary>
        public double? NeedleLength
        {
            get
            {
                double result;
                // Value-typed settings are returned as nullable, so an absent setting is null. It
                // is never 0, and 0 therefore remains a valid stored value.
                if (TryGetValue<double>("NeedleLength", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITool)</summary>
        public Entities.EuclideanVector CalibrationLeftHead
        {
            get
            {
                Entities.EuclideanVector result;
                if (TryGetValue<Entities.EuclideanVector>("CalibrationLeftHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITool)</summary>
        public Entities.EuclideanVector CalibrationRightHead
        {
            get
            {
                Entities.EuclideanVector result;
                if (TryGetValue<Entities.EuclideanVector>("CalibrationRightHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITool)</summary>
        public int? ReferencePointIdLeftHead
        {
            get
            {
                int result;
                if (TryGetValue<int>("ReferencePointIdLeftHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITool)</summary>
        public int? ReferencePointIdRightHead
        {
            get
            {
                int result;
                if (TryGetValue<int>("ReferencePointIdRightHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolLiquid)</summary>
        public string Gauge
        {
            get
            {
                string result;
                if (TryGetValue<string>("Gauge", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolLiquid)</summary>
        public Entities.Quantity ScaleLength
        {
            get
            {
                Entities.Quantity result;
                if (TryGetValue<Entities.Quantity>("ScaleLength", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolLiquid)</summary>
        public string PointStyle
        {
            get
            {
                string result;
                if (TryGetValue<string>("PointStyle", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>Type of the square needle guide element mounted on the needle holding element</summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            get
            {
                // Enum.Parse receives the text of the nullable int. When "NeedleGuideType" is
                // unset, NotSpecified is returned. A stored number with no
                // named member, such as 7, does not throw and comes back as
                // (NeedleGuideTypeOptions)7.
                return NeedleGuideType.HasValue
                    ? (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString())
                    : NeedleGuideTypeOptions.NotSpecified;
            }
        }
        /// <summary>Type of the square needle guide element mounted on the needle holding element</summary>
        public int? NeedleGuideType
        {
            get
            {
                int result;
                if (TryGetValue<int>("NeedleGuideType", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolLiquid)</summary>
        public IModuleReference SyringeType
        {
            get
            {
                IModuleReference result;
                if (TryGetValue<IModuleReference>("SyringeType", out result))
                    return result;
                else
                    return null;
            }
        }
        #endregion
        
        #region Nested Types
        /// <summary>
        /// The member values are the ints stored under "NeedleGuideType" and are matched by value
        /// in NeedleGuideType_Enum. Renumbering them changes how existing configurations are read.
        /// </summary>
        public enum NeedleGuideTypeOptions : int
        {
            NotSpecified = 0,
            Magn10or20mL = 1,
            Magn2mL = 2,
            FoilCutter = 3,
        }
        #endregion
    }
    #endregion
}
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using System;
    using System.Linq;
    using System.Reflection;
    /// <summary>
    /// Glass adapter IQ 2.7.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleDefinition, "AdapterGas2500Description")]
    public class AdapterGas2500 : Implementation.Direct.DirectModule, IToolGas
    {
        /// <summary>Default internal constructor does nothing.</summary>
        internal AdapterGas2500() {}
        
        /// <summary>Retrieves name of object type.</summary>
        public static string TypeName 
        {
            get
            {
                // This is the name given in this type's DriverModelObjectAttribute, not the CLR
                // class name.
                return Metadata.Name;
            }
        }

        /// <summary>Retrieves metadata for object type.</summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // retrieve default instance of attribute:
                return typeof(AdapterGas2500).
                    GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] 
                        as DriverModelObjectAttribute;
            }
        }
        
        #region Instance Properties
        
        /// <summary>(inherited from IToolFluid; use Length instead!)</summary>
        public Entities.Quantity Volume
        {
            get
            {
                Entities.Quantity result;
                if (TryGetValue<Entities.Quantity>("Volume", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolFluid)</summary>
        public Entities.Quantity Length
        {
            get
            {
                Entities.Quantity result;
                if (TryGetValue<Entities.Quantity>("Length", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolFluid)</summary>
        public string Type
        {
            get
            {
                string result;
                if (TryGetValue<string>("Type", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolFluid, use Length instead!)</summary>
        public double? NeedleLength
        {
            get
            {
                double result;
                if (TryGetValue<double>("NeedleLength", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITool)</summary>
        public Entities.EuclideanVector CalibrationLeftHead
        {
            get
            {
                Entities.EuclideanVector result;
                if (TryGetValue<Entities.EuclideanVector>("CalibrationLeftHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITool)</summary>
        public Entities.EuclideanVector CalibrationRightHead
        {
            get
            {
                Entities.EuclideanVector result;
                if (TryGetValue<Entities.EuclideanVector>("CalibrationRightHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITool)</summary>
        public int? ReferencePointIdLeftHead
        {
            get
            {
                int result;
                if (TryGetValue<int>("ReferencePointIdLeftHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITool)</summary>
        public int? ReferencePointIdRightHead
        {
            get
            {
                int result;
                if (TryGetValue<int>("ReferencePointIdRightHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolGas)</summary>
        public string Gauge
        {
            get
            {
                string result;
                if (TryGetValue<string>("Gauge", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolGas)</summary>
        public Entities.Quantity ScaleLength
        {
            get
            {
                Entities.Quantity result;
                if (TryGetValue<Entities.Quantity>("ScaleLength", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolLiquid)</summary>
        public string PointStyle
        {
            get
            {
                string result;
                if (TryGetValue<string>("PointStyle", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>Type of the square needle guide element mounted on the needle holding element</summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            get
            {
                // Enum.Parse receives the text of the nullable int. When "NeedleGuideType" is
                // unset, NotSpecified is returned. An unnamed number such as 7 is returned as a
                // cast value without an error.
                return NeedleGuideType.HasValue
                    ? (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString())
                    : NeedleGuideTypeOptions.NotSpecified;
            }
        }
        /// <summary>Type of the square needle guide element mounted on the needle holding element</summary>
        public int? NeedleGuideType
        {
            get
            {
                int result;
                if (TryGetValue<int>("NeedleGuideType", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolGas)</summary>
        public IModuleReference SyringeType
        {
            get
            {
                IModuleReference result;
                if (TryGetValue<IModuleReference>("SyringeType", out result))
                    return result;
                else
                    return null;
            }
        }
        #endregion
        
        #region Nested Types
        /// <summary>
        /// The member values are the ints stored under "NeedleGuideType" and are matched by value
        /// in NeedleGuideType_Enum. Renumbering them changes how existing configurations are read.
        /// </summary>
        public enum NeedleGuideTypeOptions : int
        {
            NotSpecified = 0,
            Magn10or20mL = 1,
            Magn2mL = 2,
            FoilCutter = 3,
        }
        #endregion
    }
}
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using System;
    /// <summary>
    /// Definition holding the basic capabilities of a SPME adapter.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleDefinition, "AdapterSPMEDescription")]
    public class AdapterSPME : Implementation.Direct.DirectModule, IToolFiber
    {
        /// <summary>Default internal constructor does nothing.</summary>
        internal AdapterSPME() {}
        
        /// <summary>Retrieves name of object type.</summary>
        public static string TypeName 
        {
            get
            {
                // This is the name given in this type's DriverModelObjectAttribute, not the CLR
                // class name.
                return Metadata.Name;
            }
        }

        /// <summary>Retrieves metadata for object type.</summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // retrieve default instance of attribute:
                return typeof(AdapterSPME).
                    GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] 
                        as DriverModelObjectAttribute;
            }
        }
        
        #region Instance Properties
        
        /// <summary>(inherited from IToolFluid; use Length instead!)</summary>
        public Entities.Quantity Volume
        {
            get
            {
                Entities.Quantity result;
                if (TryGetValue<Entities.Quantity>("Volume", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolFluid)</summary>
        public Entities.Quantity Length
        {
            get
            {
                Entities.Quantity result;
                if (TryGetValue<Entities.Quantity>("Length", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolFluid)</summary>
        public string Type
        {
            get
            {
                string result;
                if (TryGetValue<string>("Type", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>Length of fiber.</summary>
        public double? FiberLength
        {
            get
            {
                double result;
                if (TryGetValue<double>("FiberLength", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>Used to regain the perfect fiber alignment when using different fibers.</summary>
        public double? StandbyPositionOffset
        {
            get
            {
                double result;
                if (TryGetValue<double>("StandbyPositionOffset", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>Defines the relative fiber alignment regarding the left needle in mm.</summary>
        public double? FiberAlignmentLeftHead
        {
            get
            {
                double result;
                if (TryGetValue<double>("FiberAlignmentLeftHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>Defines the relative fiber alignment regarding the right needle in mm.</summary>
        public double? FiberAlignmentRightHead
        {
            get
            {
                double result;
                if (TryGetValue<double>("FiberAlignmentRightHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>Defines the fiber exposure direction in relation to the robot orientation. 1 = X, 2 = -X, 3 = Y, 4 = -Y.</summary>
        public int? FiberExposureDirection
        {
            get
            {
                int result;
                if (TryGetValue<int>("FiberExposureDirection", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITool)</summary>
        public Entities.EuclideanVector CalibrationLeftHead
        {
            get
            {
                Entities.EuclideanVector result;
                if (TryGetValue<Entities.EuclideanVector>("CalibrationLeftHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITool)</summary>
        public Entities.EuclideanVector CalibrationRightHead
        {
            get
            {
                Entities.EuclideanVector result;
                if (TryGetValue<Entities.EuclideanVector>("CalibrationRightHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITool)</summary>
        public int? ReferencePointIdLeftHead
        {
            get
            {
                int result;
                if (TryGetValue<int>("ReferencePointIdLeftHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITool)</summary>
        public int? ReferencePointIdRightHead
        {
            get
            {
                int result;
                if (TryGetValue<int>("ReferencePointIdRightHead", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>Needle penetration depth</summary>
        public Entities.Quantity NeedlePenetrationDepth
        {
            get
            {
                Entities.Quantity result;
                if (TryGetValue<Entities.Quantity>("NeedlePenetrationDepth", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>Needle gauge for the adjustment of the guide element and fiber exposure depth</summary>
        public string Gauge
        {
            get
            {
                string result;
                if (TryGetValue<string>("Gauge", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>Fiber type currently mounted.</summary>
        public string FiberType
        {
            get
            {
                string result;
                if (TryGetValue<string>("FiberType", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>Type of the square needle guide element mounted in the front needle holder</summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            get
            {
                // Enum.Parse receives the text of the nullable int. When "NeedleGuideType" is
                // unset, NotSpecified is returned. An unnamed number such as 7 is returned as a
                // cast value without an error.
                return NeedleGuideType.HasValue
                    ? (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString())
                    : NeedleGuideTypeOptions.NotSpecified;
            }
        }
        /// <summary>Type of the square needle guide element mounted in the right needle holder</summary>
        public int? NeedleGuideType
        {
            get
            {
                int result;
                if (TryGetValue<int>("NeedleGuideType", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IToolFiber)</summary>
        public IModuleReference SyringeType
        {
            get
            {
                IModuleReference result;
                if (TryGetValue<IModuleReference>("SyringeType", out result))
                    return result;
                else
                    return null;
            }
        }
        #endregion
        
        #region Nested Types
        /// <summary>
        /// The member values are the ints stored under "NeedleGuideType" and are matched by value
        /// in NeedleGuideType_Enum. Renumbering them changes how existing configurations are read.
        /// </summary>
        public enum NeedleGuideTypeOptions : int
        {
            NotSpecified = 0,
            Magn10or20mL = 1,
            Magn2mL = 2,
            FoilCutter = 3,
        }
        #endregion
    }
}
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    /// <summary>
    /// Definition of a Vortex Mixer module.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleDefinition, "VortexMixerDescription")]
    public class VortexMixer : Implementation.Direct.DirectModule, IVialContainer
    {
        /// <summary>Default internal constructor does nothing.</summary>
        internal VortexMixer() {}
        
        /// <summary>Retrieves name of object type.</summary>
        public static string TypeName 
        {
            get
            {
                // This is the name given in this type's DriverModelObjectAttribute, not the CLR
                // class name.
                return Metadata.Name;
            }
        }

        /// <summary>Retrieves metadata for object type.</summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // retrieve default instance of attribute:
                return typeof(VortexMixer).
                    GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] 
                        as DriverModelObjectAttribute;
            }
        }
        
        #region Instance Properties
        
        /// <summary>(inherited from IIndexModule)</summary>
        public int? MaxIndex
        {
            get
            {
                int result;
                if (TryGetValue<int>("MaxIndex", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IVialContainer)</summary>
        public Entities.Quantity DynRedFactor
        {
            get
            {
                Entities.Quantity result;
                // Here "DynRedFactor" is read as a Quantity, while Agitator reads the same
                // property name as a double.
                if (TryGetValue<Entities.Quantity>("DynRedFactor", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>Returns true if shaker was calibrated, otherwise false.</summary>
        public bool? IsCalibrated
        {
            get
            {
                bool result;
                // Null means the setting is absent, not that the shaker is uncalibrated.
                if (TryGetValue<bool>("IsCalibrated", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IIndexModule)</summary>
        public bool? IsHomed
        {
            get
            {
                bool result;
                if (TryGetValue<bool>("IsHomed", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IMoveTarget)</summary>
        public Entities.Quantity ActualPosition
        {
            get
            {
                Entities.Quantity result;
                if (TryGetValue<Entities.Quantity>("ActualPosition", out result))
                    return result;
                else
                    return null;
            }
        }
        #endregion
    }
}
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    /// <summary>
    /// Definition of an agitator module.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleDefinition, "AgitatorDescription")]
    public class Agitator : Implementation.Direct.DirectModule, IIncubator
    {
        /// <summary>Default internal constructor does nothing.</summary>
        internal Agitator() {}
        
        /// <summary>Retrieves name of object type.</summary>
        public static string TypeName 
        {
            get
            {
                // This is the name given in this type's DriverModelObjectAttribute, not the CLR
                // class name.
                return Metadata.Name;
            }
        }

        /// <summary>Retrieves metadata for object type.</summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // retrieve default instance of attribute:
                return typeof(Agitator).
                    GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] 
                        as DriverModelObjectAttribute;
            }
        }
        
        #region Instance Properties
        
        /// <summary>(inherited from IIndexModule)</summary>
        public int? MaxIndex
        {
            get
            {
                int result;
                if (TryGetValue<int>("MaxIndex", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITemperatureControl)</summary>
        public Entities.Quantity ActualTemperature
        {
            get
            {
                Entities.Quantity result;
                if (TryGetValue<Entities.Quantity>("ActualTemperature", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IVialContainer)</summary>
        public double? DynRedFactor
        {
            get
            {
                double result;
                // Here "DynRedFactor" is read as a double, while VortexMixer reads the same
                // property name as a Quantity. Code that handles both modules cannot treat the two
                // values alike.
                if (TryGetValue<double>("DynRedFactor", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IIndexModule)</summary>
        public bool? IsHomed
        {
            get
            {
                bool result;
                if (TryGetValue<bool>("IsHomed", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IMoveTarget)</summary>
        public Entities.Quantity ActualPosition
        {
            get
            {
                Entities.Quantity result;
                if (TryGetValue<Entities.Quantity>("ActualPosition", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from ITemperatureControl)</summary>
        public Entities.Quantity StandbyTemperature
        {
            get
            {
                Entities.Quantity result;
                if (TryGetValue<Entities.Quantity>("StandbyTemperature", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IIncubator)</summary>
        public int? PositionCount
        {
            get
            {
                int result;
                if (TryGetValue<int>("PositionCount", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IVialContainer)</summary>
        public IModuleReference VialType
        {
            get
            {
                IModuleReference result;
                if (TryGetValue<IModuleReference>("VialType", out result))
                    return result;
                else
                    return null;
            }
        }
        #endregion
    }
}
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Impl;
    using System;
    using System.Linq;
    using System.Reflection;
    /// <summary>
    /// Definition holding the basic capabilities of a robot arm.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleDefinition, "RobotArmDescription")]
    public class RobotArm : Implementation.Direct.DirectModule, IRobotArm
    {
        /// <summary>Default internal constructor does nothing.</summary>
        internal RobotArm() {}
        
        /// <summary>Retrieves name of object type.</summary>
        public static string TypeName 
        {
            get
            {
                // This is the name given in this type's DriverModelObjectAttribute, not the CLR
                // class name.
                return Metadata.Name;
            }
        }

        /// <summary>Retrieves metadata for object type.</summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // retrieve default instance of attribute:
                return typeof(RobotArm).
                    GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] 
                        as DriverModelObjectAttribute;
            }
        }
        
        #region Instance Properties
        
        /// <summary>(inherited from IRobotArm)</summary>
        public Quantity AccelerationFactor
        {
            get
            {
                Quantity result;
                if (TryGetValue<Quantity>("AccelerationFactor", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>Choose if free running movements should be executed with safety layer checks on, or with checks off.</summary>
        public DefaultStrategyOptions DefaultStrategy_Enum
        {
            get
            {
                // A stored 0 parses to Safe and a stored 3 to Parallel. An unset value turns into
                // an empty string and Enum.Parse throws ArgumentException. A stored 1 or 2 has no
                // named member and is returned as a bare cast value.
                return (DefaultStrategyOptions)Enum.Parse(typeof(DefaultStrategyOptions), DefaultStrategy.ToString());
            }
        }
        /// <summary>Choose if free running movements should be executed with safety layer checks on, or with checks off.</summary>
        public int? DefaultStrategy
        {
            get
            {
                int result;
                if (TryGetValue<int>("DefaultStrategy", out result))
                    return result;
                else
                    return null;
            }
        }
        /// <summary>(inherited from IIndexModule)</summary>
        public EuclideanVector HomePosition
        {
            get
            {
                EuclideanVector result;
                if (TryGetValue<EuclideanVector>("HomePosition", out result))
                    return result;
                else
                    return null;
            }
        }
        #endregion
        
        #region Nested Types
        /// <summary>
        /// The member values are the numbers stored under "DefaultStrategy", so they are not
        /// consecutive and must not be renumbered. Parallel is 3 and Safe is 0 because Enum.Parse
        /// maps the stored int by value.
        /// </summary>
        public enum DefaultStrategyOptions : int
        {
            Parallel = 3,
            Safe = 0,
        }
        #endregion
    }
    /// <summary>
    /// Definition holding the basic capabilities of a robot arm.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleDefinition, "RobotArmBasicDescription")]
    internal class RobotArmBasic : Implementation.Direct.DirectModule, IRobotArm
    {
        /// <summary>Default internal constructor does nothing.</summary>
        internal RobotArmBasic() {}
        
        /// <summary>Retrieves name of object type.</summary>
        public static string TypeName 
        {
            get
            {
                // This is the name given in this type's DriverModelObjectAttribute, not the CLR
                // class name.
                return Metadata.Name;
            }
        }

        /// <summary>Retrieves metadata for object type.</summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // retrieve default instance of attribute:
                return typeof(RobotArmBasic).
                    GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] 
                        as DriverModelObjectAttribute;
            }
        }
    }
}
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Impl;
    using System;
    using System.Linq;
    using System.Reflection;
    /// <summary>
    /// Basic definition of a Tool. Including the control of the tool, a description within the .dmd file
    /// and a bounding object.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleDefinition, "ToolControlDescription")]
    public class ToolControl : Implementation.Direct.DirectModule
    {
        /// <summary>Default internal constructor does nothing.</summary>
        internal ToolControl() {}
        
        /// <summary>Retrieves name of object type.</summary>
        public static string TypeName 
        {
            get
            {
                // This is the name given in this type's DriverModelObjectAttribute, not the CLR
                // class name.
                return Metadata.Name;
            }
        }

        /// <summary>Retrieves metadata for object type.</summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // retrieve default instance of attribute:
                return typeof(ToolControl).
                    GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] 
                        as DriverModelObjectAttribute;
            }
        }
        
        #region Instance Properties
        
        /// <summary>Does this tool have to be mounted to be operated.</summary>
        public bool? ToolPresent
        {
            get
            {
                bool result;
                // Null means the setting is absent, which is distinct from false.
                if (TryGetValue<bool>("ToolPresent", out result))
                    return result;
                else
                    return null;
            }
        }
        #endregion
    }
}
