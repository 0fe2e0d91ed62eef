namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using System;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

	/// <summary>
	/// Read-only view over the module's dynamic property store. Every property looks up a fixed key
	/// and returns null when that key holds no value.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "ToolLiquidD18_57Description")]
	public class ToolLiquidD18_57 : DynamicModule, IToolLiquid
	{
		/// <summary>
		/// Internal, so code outside this assembly cannot create instances directly.
		/// </summary>
		internal ToolLiquidD18_57() {}
        /// <summary>
        /// Type name of "ToolLiquidD18_57"
        /// </summary>
        public static string TypeName
        {
            get
            {
                // Same string as the name in the DriverModelObject attribute above, not the class
                // name itself. Change both together.
                return "ToolLiquidD18_57Description";
            }
        }
        static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Inherit is false, so only the attribute declared on this class counts. Index 0
                // exists because the class carries that attribute.
                return typeof(ToolLiquidD18_57).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }
        /// <summary>
        /// Volume in liters.
        /// </summary>
        public Quantity Volume
        {
            get
            {
                Quantity v;
                return this.TryGetValue<Quantity>("Volume", out v) ? v : null;
            }
        }
        /// <summary>
        /// Length in meters.
        /// </summary>
        public Quantity Length
        {
            get
            {
                Quantity v;
                return this.TryGetValue<Quantity>("Length", out v) ? v : null;
            }
        }

        public string Type
        {
            get
            {
                string v;
                return this.TryGetValue<string>("Type", out v) ? v : null;
            }
        }

        /// <summary>
        /// Length in meters.
        /// </summary>
        public Quantity NeedleLength
        {
            get
            {
                Quantity v;
                return this.TryGetValue<Quantity>("NeedleLength", out v) ? v : null;
            }
        }
        /// <summary>
        /// Left Head Calibration Tip Measurements in Machine Coordinates
        /// </summary>
        public EuclideanVector CalibrationLeftHead
        {
            get
            {
                EuclideanVector v;
                return this.TryGetValue<EuclideanVector>("CalibrationLeftHead", out v) ? v : null;
            }
        }
        /// <summary>
        /// Right Head Calibration Tip Measurements in Machine Coordinates
        /// </summary>
        public EuclideanVector CalibrationRightHead
        {
            get
            {
                EuclideanVector v;
                return this.TryGetValue<EuclideanVector>("CalibrationRightHead", out v) ? v : null;
            }
        }
        /// <summary>
        /// Identifier of reference point used to scale Left Calibration.
        /// </summary>
        public int? ReferencePointIdLeftHead
        {
            get
            {
                int v;
                // The (int?) cast lets the conditional yield null. A missing key gives null rather
                // than 0, so an unset identifier is never read as zero.
                return this.TryGetValue<int>("ReferencePointIdLeftHead", out v) ? (int?)v : null;
            }
        }
        /// <summary>
        /// Identifier of reference point used to scale Right Calibration.
        /// </summary>
        public int? ReferencePointIdRightHead
        {
            get
            {
                int v;
                return this.TryGetValue<int>("ReferencePointIdRightHead", out v) ? (int?)v : null;
            }
        }
        /// <summary>
        /// Internal location link
        /// </summary>
        public string Location
        {
            get
            {
                string v;
                return this.TryGetValue<string>("Location", out v) ? v : null;
            }
        }
        /// <summary>
        /// Human readable location
        /// </summary>
        public string DisplayLocation
        {
            get
            {
                string v;
                return this.TryGetValue<string>("DisplayLocation", out v) ? v : null;
            }
        }
        /// <summary>
        /// The thickness of the mounting plate.
        /// </summary>
        public Quantity MountingPlateThickness
        {
            get
            {
                Quantity v;
                return this.TryGetValue<Quantity>("MountingPlateThickness", out v) ? v : null;
            }
        }
        /// <summary>
        /// Identifier to map physical Locations for the dispenser to syringe.
        /// </summary>
        public int? ToolMapId
        {
            get
            {
                int v;
                return this.TryGetValue<int>("ToolMapId", out v) ? (int?)v : null;
            }
        }
        /// <summary>
        /// Number of claws remaining on left and right head.
        /// </summary>
        public int? CouplingCount
        {
            get
            {
                int v;
                // Null means no count is stored, while 0 is a stored count.
                return this.TryGetValue<int>("CouplingCount", out v) ? (int?)v : null;
            }
        }
        public string Gauge
        {
            get
            {
                string v;
                return this.TryGetValue<string>("Gauge", out v) ? v : null;
            }
        }
        /// <summary>
        /// Length of the total scale in meters.
        /// </summary>
        public Quantity ScaleLength
        {
            get
            {
                Quantity v;
                return this.TryGetValue<Quantity>("ScaleLength", out v) ? v : null;
            }
        }
        /// <summary>
        /// Specification of syringe tip type.
        /// </summary>
        public string PointStyle
        {
            get
            {
                string v;
                return this.TryGetValue<string>("PointStyle", out v) ? v : null;
            }
        }
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            get
            {
                // Parses the decimal text of NeedleGuideType. For example, a stored 3 gives "3"
                // and then FoilCutter. No stored value reads as 0, NotSpecified. A number with no
                // member, such as 7, parses without error to an unnamed enum value.
                return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.GetValueOrDefault().ToString());
            }
        }
        /// <summary>
        /// These numbers must stay equal to the integers stored under NeedleGuideType, because the
        /// conversion goes through their text. 0 is not listed in that property's comment but maps
        /// to NotSpecified.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            NotSpecified = 0,
            Magn10or20mL = 1,
            Magn2mL = 2,
            FoilCutter = 3,
            NonMagn2mL = 4
        }
        /// <summary>
        /// Magn 10 or 20 mL = 1,
        /// Magn 2 mL = 2,
        /// Foil Cutter = 3,
        /// Nonmagn 2 mL = 4
        /// </summary>
        public int? NeedleGuideType
        {
            get
            {
                int v;
                // Stored as a plain integer. NeedleGuideType_Enum gives the named form.
                return this.TryGetValue<int>("NeedleGuideType", out v) ? (int?)v : null;
            }
        }
        /// <summary>
        /// Syringe Type
        /// </summary>
        /// <value>Master Module Reference</value>
        public IModuleReference SyringeType
        {
            get
            {
                IModuleReference v;
                return this.TryGetValue<IModuleReference>("SyringeType", out v) ? v : null;
            }
        }
        /// <summary>
        /// Syringe Length in meters.
        /// </summary>
        public Quantity InstrumentLength
        {
            get
            {
                Quantity v;
                return this.TryGetValue<Quantity>("InstrumentLength", out v) ? v : null;
            }
        }
	}
}
