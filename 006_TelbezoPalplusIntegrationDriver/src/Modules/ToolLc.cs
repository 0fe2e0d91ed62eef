namespace Telbezo.Palplus.Integration.Driver.Modules
{    
	using System;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

	/// <summary>
	/// COMMON LC TOOL DEFINITIONS (Hamilton LC LIB)
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "ToolLcDescription")]
	public class ToolLc : DynamicModule, IToolLc
	{
		/// <summary>
		/// Needle guide type
		/// </summary>
		public enum NeedleGuideTypeOptions
		{
			/// <summary>
			/// Stored settings hold this option as an integer and NeedleGuideType_Enum maps it by
			/// value. The members take their values from their order, so inserting or reordering
			/// members changes what existing settings mean.
			/// </summary>
			NotSpecified,
			Magn10or20mL,
			Magn2mL,
			FoilCutter,
			NonMagn2mL,
		}
		
		/// <summary>
		/// BubbleDetector
		/// </summary>
		public enum BubbleDetectorOptions
		{
			/// <summary>
			/// Stored settings hold this option as an integer and BubbleDetector_Enum maps it by
			/// value. Keep this order so existing values keep their meaning.
			/// </summary>
			Off,
			Warning,
			Error,
		}
		
		/// <summary>
		/// Instances are created only inside this assembly; outside code reads them through
		/// IToolLc.
		/// </summary>
		internal ToolLc()
		{
		}
		
		/// <summary>Gets the type name of model objects.</summary>
		public static string TypeName
		{
			get
			{				
				// This must match the name in the DriverModelObject attribute on this class; if
				// one changes, change the other.
				return "ToolLcDescription";
			}
		}
		
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Indexing [0] requires this class to carry exactly this attribute; without it,
				// this throws.
				return typeof(ToolLc).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
			}
		}
		
		/// <summary>
		/// Volume in µL of the configured tool when in Contact with liquid
		/// </summary>
		public Quantity Volume
		{
			get
			{
				Quantity returnValue;
				// TryGetValue decides both presence and type. A missing setting gives null, so
				// callers must check before use.
				if (this.TryGetValue("Volume", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Length in mm of the tool needle when in contact with liquid
		/// </summary>
		public Quantity Length
		{
			get
			{
				Quantity returnValue;
				if (this.TryGetValue("Length", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Type of the tool needle
		/// </summary>
		public string Type
		{
			get
			{
				string returnValue;
				if (this.TryGetValue("Type", out returnValue))
				{
				return returnValue;
				}
				return null;
			}			
		}
		
		/// <summary>
		/// Bubble Filter
		/// </summary>
		public int? BubbleFilter
		{
			get
			{
				int returnValue;
				// The result is int?, so a missing setting gives null rather than 0. A stored 0
				// stays different from "not set".
				if (this.TryGetValue("BubbleFilter", out returnValue))
				{
				return returnValue;
				}
				return null;
			}			
		}
		
		/// <summary>
		/// needle length in mm
		/// </summary>
		public Quantity NeedleLength
		{
			get
			{
				Quantity returnValue;
				if (this.TryGetValue("NeedleLength", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Calibration left head 
		/// </summary>
		public EuclideanVector CalibrationLeftHead
		{
			get
			{
				EuclideanVector returnValue;
				if (this.TryGetValue("CalibrationLeftHead", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Calibration right head 
		/// </summary>
		public EuclideanVector CalibrationRightHead
		{
			get
			{
				EuclideanVector returnValue;
				if (this.TryGetValue("CalibrationRightHead", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Reference point ID left head
		/// </summary>
		public int? ReferencePointIdLeftHead
		{
			get
			{
				int returnValue;
				if (this.TryGetValue("ReferencePointIdLeftHead", out returnValue))
				{
				return returnValue;
				}
				return null;
			}			
		}
		
		/// <summary>
		/// Reference point ID right head
		/// </summary>
		public int? ReferencePointIdRightHead
		{
			get
			{
				int returnValue;
				if (this.TryGetValue("ReferencePointIdRightHead", out returnValue))
				{
				return returnValue;
				}
				return null;
			}			
		}
		
		/// <summary>
		/// Location
		/// </summary>
		public string Location
		{
			get
			{
				string returnValue;
				if (this.TryGetValue("Location", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// DisplayLocation
		/// </summary>
		public string DisplayLocation
		{
			get
			{
				string returnValue;
				if (this.TryGetValue("DisplayLocation", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Disht thickness
		/// </summary>
		public Quantity MountingPlateThickness
		{
			get
			{
				Quantity returnValue;
				if (this.TryGetValue("MountingPlateThickness", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// ToolMapId
		/// </summary>
		public int? ToolMapId
		{
			get
			{
				int returnValue;
				if (this.TryGetValue("ToolMapId", out returnValue))
				{
				return returnValue;
				}
				return null;
			}			
		}
		
		/// <summary>
		/// CouplingCount
		/// </summary>
		public int? CouplingCount
		{
			get
			{
				int returnValue;
				if (this.TryGetValue("CouplingCount", out returnValue))
				{
				return returnValue;
				}
				return null;
			}			
		}
		
		/// <summary>
		/// Gauge
		/// </summary>
		public string Gauge
		{
			get
			{
				string returnValue;
				if (this.TryGetValue("Gauge", out returnValue))
				{
				return returnValue;
				}
				return null;
			}			
		}
		
		/// <summary>
		/// ScaleLength
		/// </summary>
		public Quantity ScaleLength
		{
			get
			{
				Quantity returnValue;
				if (this.TryGetValue("ScaleLength", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// PointStyle
		/// </summary>
		public string PointStyle
		{
			get
			{
				string returnValue;
				if (this.TryGetValue("PointStyle", out returnValue))
				{
				return returnValue;
				}
				return null;
			}			
		}
		
		/// <summary>
		/// Reading needleGuideType as enumeration
		/// </summary>
		public ToolLc.NeedleGuideTypeOptions NeedleGuideType_Enum
		{
			get
			{
				// Unlike the other properties, this does not return null. NeedleGuideType must be
				// set, or Enum.Parse throws. A numeric string parses even if no member has that
				// value, so 7 comes back as (NeedleGuideTypeOptions)7 without an error.
				return (ToolLc.NeedleGuideTypeOptions) Enum.Parse(typeof(ToolLc.NeedleGuideTypeOptions), this.NeedleGuideType.ToString());
			}
		}
		
		/// <summary>
		/// Needle guide type
		/// </summary>
		public int? NeedleGuideType
		{
			get
			{
				int returnValue;
				if (this.TryGetValue("NeedleGuideType", out returnValue))
				{
				return returnValue;
				}
				return null;
			}			
		}

		/// <summary>
		/// Maximal volume flow.
		/// </summary>
		public Quantity MaxFlowRate
		{
			get
			{
				Quantity returnValue;
				if (this.TryGetValue("MaxFlowRate", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Bubble Detector LED voltage 
		/// </summary>
		public Quantity BubbleLedVoltage
		{
			get
			{
				Quantity returnValue;
				if (this.TryGetValue("BubbleLedVoltage", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}

		/// <summary>
		/// Reading bubbleDetector as enumeration
		/// </summary>
		public ToolLc.BubbleDetectorOptions BubbleDetector_Enum
		{
			get
			{
				// This needs BubbleDetector to be set, or Enum.Parse throws. An integer outside
				// 0..2 comes back as an undefined BubbleDetectorOptions value, not an exception.
				return (ToolLc.BubbleDetectorOptions) Enum.Parse(typeof(ToolLc.BubbleDetectorOptions), this.BubbleDetector.ToString());
			}
		}
		
		/// <summary>
		/// BubbleDetector
		/// </summary>
		public int? BubbleDetector
		{
			get
			{
				int returnValue;
				if (this.TryGetValue("BubbleDetector", out returnValue))
				{
				return returnValue;
				}
				return null;
			}			
		}
		
		/// <summary>
		/// XAxisLowerBoundary
		/// </summary>
		public Quantity XAxisLowerBoundary
		{
			get
			{
				Quantity returnValue;
				if (this.TryGetValue("XAxisLowerBoundary", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// XAxisUpperBoundary
		/// </summary>
		public Quantity XAxisUpperBoundary
		{
			get
			{
				Quantity returnValue;
				if (this.TryGetValue("XAxisUpperBoundary", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Syringe type
		/// </summary>
		public IModuleReference SyringeType
		{
			get
			{
				IModuleReference returnValue;
				// This holds a reference to another module's settings, not the syringe settings
				// themselves.
				if (this.TryGetValue("SyringeType", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// length of the instrument (lc line object)
		/// </summary>
		public Quantity InstrumentLength
		{
			get
			{
				Quantity returnValue;
				if (this.TryGetValue("InstrumentLength", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// NeedsFiberProtection
		/// </summary>
		public bool? NeedsFiberProtection
		{
			get
			{
				bool returnValue;
				// A missing setting gives null, which is different from false; callers decide what
				// "not set" means.
				if (this.TryGetValue("NeedsFiberProtection", out returnValue))
				{
				return returnValue;
				}
				return null;
			}			
		}
	}
}
