using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
	/// <summary>
	/// Class that describes the module ToolLiquidD8_85.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "ToolLiquidD8_85Description")]
	public class ToolLiquidD8_85: DirectModule, IToolLiquid
	{
		#region -- Constructors -----------------------------------------------

		/// <summary>
		/// Internal, so code outside this assembly cannot create instances.
		/// </summary>
		internal ToolLiquidD8_85()
		{
		}

		#endregion

		#region -- Properties -------------------------------------------------

		/// <summary>
		/// The type name of this driver module.
		/// </summary>
		public static string TypeName
		{
			// This comes from the DriverModelObject attribute on the class, so it changes only
			// when that attribute changes.
			get { return Metadata.Name; }
		}

		/// <summary>
		/// The meta data of this driver module.
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			// The attribute is looked up by reflection on every call, without inheritance. It must
			// stay declared directly on this class, or the [0] index throws
			// IndexOutOfRangeException.
			get { return typeof(ToolLiquidD8_85).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

		/// <summary>
		/// Read only property Volume: Values can only be obtained by the driver but not set.
		/// </summary>
		public Quantity Volume
		{
			get {
				// returned returning the value of the corresponding implementation property
				Quantity value;
				// The quoted key is the lookup name and is separate from the C# property name.
				// Renaming the property leaves the key, and so the value read, unchanged.
				if (TryGetValue("Volume", out value))
					return value;
				// When no value is available, this returns the default of Quantity instead of
				// throwing.
				return default(Quantity);
			}
		}

		/// <summary>
		/// Read only property Length: Not to set in case of a non custom tool
		/// </summary>
		public Quantity Length
		{
			get {
				// returned returning the value of the corresponding implementation property
				Quantity value;
				if (TryGetValue("Length", out value))
					return value;
				return default(Quantity);
			}
		}

		/// <summary>
		/// Read only property Type: Values can only be obtained by the driver but not set.
		/// </summary>
		public string Type
		{
			get {
				// returned returning the value of the corresponding implementation property
				string value;
				if (TryGetValue("Type", out value))
					return value;
				return default(string);
			}
		}

		/// <summary>
		/// Read only property NeedleLength: Values can only be obtained by the driver but not set.
		/// </summary>
		public double? NeedleLength
		{
			get {
				// returned returning the value of the corresponding implementation property
				double value;
				// The value is read as a plain double but returned as double?, so a missing value
				// gives null and stays distinct from a length of 0.
				if (TryGetValue("NeedleLength", out value))
					return value;
				return default(double?);
			}
		}

		/// <summary>
		/// Read only property CalibrationLeftHead: Values can only be obtained by the driver but not set.
		/// </summary>
		public EuclideanVector CalibrationLeftHead
		{
			get {
				// returned returning the value of the corresponding implementation property
				EuclideanVector value;
				if (TryGetValue("CalibrationLeftHead", out value))
					return value;
				return default(EuclideanVector);
			}
		}

		/// <summary>
		/// Read only property CalibrationRightHead: Values can only be obtained by the driver but not set.
		/// </summary>
		public EuclideanVector CalibrationRightHead
		{
			get {
				// returned returning the value of the corresponding implementation property
				EuclideanVector value;
				if (TryGetValue("CalibrationRightHead", out value))
					return value;
				return default(EuclideanVector);
			}
		}

		/// <summary>
		/// Read only property ReferencePointIdLeftHead: Values can only be obtained by the driver but not set.
		/// </summary>
		public int? ReferencePointIdLeftHead
		{
			get {
				// returned returning the value of the corresponding implementation property
				int value;
				// A missing id gives null rather than 0, so "not set" and id 0 stay
				// distinguishable.
				if (TryGetValue("ReferencePointIdLeftHead", out value))
					return value;
				return default(int?);
			}
		}

		/// <summary>
		/// Read only property ReferencePointIdRightHead: Values can only be obtained by the driver but not set.
		/// </summary>
		public int? ReferencePointIdRightHead
		{
			get {
				// returned returning the value of the corresponding implementation property
				int value;
				if (TryGetValue("ReferencePointIdRightHead", out value))
					return value;
				return default(int?);
			}
		}

		/// <summary>
		/// Read only property Location: Values can only be obtained by the driver but not set.
		/// </summary>
		public string Location
		{
			get {
				// returned returning the value of the corresponding implementation property
				string value;
				if (TryGetValue("Location", out value))
					return value;
				return default(string);
			}
		}

		/// <summary>
		/// Read only property DisplayLocation: Location id that the integration layer should display. This parameter is necessary when on the hardware of the driver module is not possible to read out the tool configuration. In this case the integration layer should display the configures hardware location.
		/// </summary>
		public string DisplayLocation
		{
			get {
				// returned returning the value of the corresponding implementation property
				string value;
				// This is read under its own key, apart from Location, so either one may be null
				// while the other is set.
				if (TryGetValue("DisplayLocation", out value))
					return value;
				return default(string);
			}
		}

		/// <summary>
		/// Read only property MountingPlateThickness: Values can only be obtained by the driver but not set.
		/// </summary>
		public Quantity MountingPlateThickness
		{
			get {
				// returned returning the value of the corresponding implementation property
				Quantity value;
				if (TryGetValue("MountingPlateThickness", out value))
					return value;
				return default(Quantity);
			}
		}

		/// <summary>
		/// Read only property ToolMapId: The number of the Tool Map where the tool is placed
		/// </summary>
		public int? ToolMapId
		{
			get {
				// returned returning the value of the corresponding implementation property
				int value;
				// Null means no value was available, not tool map 0.
				if (TryGetValue("ToolMapId", out value))
					return value;
				return default(int?);
			}
		}

		/// <summary>
		/// Read only property Gauge: Gauge name
		/// </summary>
		public string Gauge
		{
			get {
				// returned returning the value of the corresponding implementation property
				string value;
				if (TryGetValue("Gauge", out value))
					return value;
				return default(string);
			}
		}

		/// <summary>
		/// Read only property ScaleLength: Values can only be obtained by the driver but not set.
		/// </summary>
		public Quantity ScaleLength
		{
			get {
				// returned returning the value of the corresponding implementation property
				Quantity value;
				if (TryGetValue("ScaleLength", out value))
					return value;
				return default(Quantity);
			}
		}

		/// <summary>
		/// Read only property PointStyle: Values can only be obtained by the driver but not set.
		/// </summary>
		public string PointStyle
		{
			get {
				// returned returning the value of the corresponding implementation property
				string value;
				if (TryGetValue("PointStyle", out value))
					return value;
				return default(string);
			}
		}

		/// <summary>
		/// Read only property NeedleGuideType_Enum.
		/// </summary>
		public NeedleGuideTypeOptions NeedleGuideType_Enum
		{
			get {
				// A null NeedleGuideType becomes 0 here, which is NotSpecified, the first member.
				// The integer goes through its text form, so members map by their implicit values
				// 0 to 3, and reordering them changes what a stored number means. A number outside
				// 0 to 3 comes back as an unnamed enum value, not an exception.
				return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.GetValueOrDefault().ToString());
			}
		}

		/// <summary>
		/// Read only property NeedleGuideType: Values can only be obtained by the driver but not set.
		/// </summary>
		public int? NeedleGuideType
		{
			get {
				// returned returning the value of the corresponding implementation property
				int value;
				// A null here becomes NotSpecified in NeedleGuideType_Enum, so that property
				// cannot tell a missing value from a stored 0.
				if (TryGetValue("NeedleGuideType", out value))
					return value;
				return default(int?);
			}
		}

		/// <summary>
		/// Read only property SyringeType: This parameter refers to a compatible syringe module. The referenced module shall not be assigned to any other tool
		/// </summary>
		public IModuleReference SyringeType
		{
			get {
				// returned returning the value of the corresponding implementation property
				IModuleReference value;
				// Null when no syringe module reference is available, so callers must check before
				// use.
				if (TryGetValue("SyringeType", out value))
					return value;
				return default(IModuleReference);
			}
		}

		/// <summary>
		/// NeedleGuideTypeOptions enumeration.
		/// </summary>
		public enum NeedleGuideTypeOptions {
			/// <summary>
			/// Not specified.
			/// </summary>
			NotSpecified,
			/// <summary>
			/// magn. 10 or 20 mL
			/// </summary>
			Magn10or20mL,
			/// <summary>
			/// magn. 2 mL
			/// </summary>
			Magn2mL,
			/// <summary>
			/// foil cutter
			/// </summary>
			FoilCutter
		}

		#endregion
	}
}
