using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// AdapterLiquidD8_57 object is the extension of the tool items configured to the robot, which will be identified and configured to the driver. 
	/// Typically the robot tools will be using AdapterLiquidD8/57 tools.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.ModuleDescription, "AdapterLiquidD8_57Description")]
	public class AdapterLiquidD8_57 : DynamicModule, IToolLiquid
	{
		/// <summary>
		/// Default internal constructor.
		/// </summary>
		internal AdapterLiquidD8_57() { }

		/// <summary>
		/// Gets the value (string) representing the driver type for AdapterLiquidD8_57 instance.
		/// </summary>
		public static new string TypeName { get { return "AdapterLiquidD8_57Description"; } }

		/// <summary>
		/// Indexing at zero relies on the attribute declared on this class. Passing false excludes
		/// inherited attributes.
		/// </summary>
		static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(AdapterLiquidD8_57).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }
		
		/// <summary>
		/// Gets the volume associated with the AdapterLiquidD8_57 instance.
		/// </summary>
		public Quantity Volume { get { Quantity value; TryGetValue("Volume", out value); return value; } }
		
		/// <summary>
		/// Gets the Length associated with the AdapterLiquidD8_57 instance.
		/// </summary>
		public Quantity Length { get { Quantity value; TryGetValue("Length", out value); return value; } }

		/// <summary>
		/// Gets the type associated with the AdapterLiquidD8_57 instance.
		/// </summary>
		public string Type { get { String value; TryGetValue("Type", out value); return value; } }

		/// <summary>
		/// Gets the needlelength associated with the AdapterLiquidD8_57 instance.
		/// </summary>
		public Quantity NeedleLength { get { Quantity value; TryGetValue("NeedleLength", out value); return value; } }
		
		/// <summary>
		/// Gets the location associated with the AdapterLiquidD8_57 instance.
		/// </summary>
		public string Location { get { String value; TryGetValue("Location", out value); return value; } }

		/// <summary>
		/// Gets the displaylocation associated with the AdapterLiquidD8_57 instance.
		/// </summary>
		public string DisplayLocation { get { String value; TryGetValue("DisplayLocation", out value); return value; } }

		/// <summary>
		/// Gets the mounting plate thickness associated with the AdapterLiquidD8_57 instance.
		/// </summary>
		public Quantity MountingPlateThickness { get { Quantity value; TryGetValue("MountingPlateThickness", out value); return value; } }

		/// <summary>
		/// Gets the size (as gauge) of the Liquid AdapterLiquidD8_57.
		/// </summary>
		public string Gauge { get { String value; TryGetValue("Gauge", out value); return value; } }

		/// <summary>
		/// Gets the scale Length associated with the AdapterLiquidD8_57 instance.
		/// </summary>
		public Quantity ScaleLength { get { Quantity value; TryGetValue("ScaleLength", out value); return value; } }

		/// <summary>
		/// Gets the point style size associated with the AdapterLiquidD8_57 instance.
		/// </summary>
		public string PointStyle { get { String value; TryGetValue("PointStyle", out value); return value; } }

		/// <summary>
		/// Gets the needle guide types supported by AdapterLiquidD8_57 instance.
		/// </summary>
		public enum NeedleGuideTypeOptions
		{
			/// <summary>
			/// Type by default 
			/// </summary>
			NotSpecified,
			/// <summary>
			/// Type 10 mL & 20 mL magnetic guide
			/// </summary>
			Magn10or20mL,				
			/// <summary>
			/// Type 2 mL magnetic guide
			/// </summary>
			Magn2mL,					
			/// <summary>
			/// Type Foil Cutter Needle guide
			/// </summary>
			FoilCutter, 
			/// <summary>
			/// Non Magnetic 2 mL Type Needle guide
			/// </summary>
			NonMagn2mL	
		};

		/// <summary>
		/// Gets the type of AdapterLiquidD8_57 type enumeration value)
		/// </summary>
		public NeedleGuideTypeOptions NeedleGuideType_Enum { get { int? type = NeedleGuideType; return type.HasValue ? (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), type.ToString()) : NeedleGuideTypeOptions.NotSpecified; } }

		/// <summary>
		/// Gets the type of AdapterLiquidD8_57 type Interger value
		/// </summary>
		public int? NeedleGuideType { get { int value; if (TryGetValue("NeedleGuideType", out value)) { return value; } return null; } }

		/// <summary>
		/// Gets the syringe type of the liquid tool.
        /// </summary>
		public IModuleReference SyringeType { get { IModuleReference value; TryGetValue("SyringeType", out value); return value; } }

		/// <summary>
		/// Gets the instrument length associated with the AdapterLiquidD8_57 instance.
		/// </summary>
		public Quantity InstrumentLength { get { Quantity value; TryGetValue("InstrumentLength", out value); return value; } }
	}
}
