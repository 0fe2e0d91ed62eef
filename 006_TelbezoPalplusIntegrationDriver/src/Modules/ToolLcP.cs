namespace Telbezo.Palplus.Integration.Driver.Modules
{    
	using System;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

	/// <summary>
	/// COMMON LC TOOL DEFINITIONS (Hamilton LC LIB) plus PUMP
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "ToolLcPDescription")]
	public class ToolLcP : DynamicModule, IToolLc
	{
		/// <summary>
		/// Needle guide type
		/// </summary>
		public enum NeedleGuideTypeOptions
		{
			/// <summary>
			/// This mirrors ToolLc.NeedleGuideTypeOptions. Values come from the order of members,
			/// so keep the two enums in step or the same stored integer will mean different guide
			/// types.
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
			/// This mirrors ToolLc.BubbleDetectorOptions. Stored integers map by position: 0 Off, 1
			/// Warning, 2 Error.
			/// </summary>
			Off,
			Warning,
			Error,
		}
		
		/// <summary>
		/// Instances are created only inside this assembly.
		/// </summary>
		internal ToolLcP()
		{
		}
		
		/// <summary>Gets the type name of model objects.</summary>
		public static string TypeName
		{
			get
			{				
				// This must match the name in this class's DriverModelObject attribute. It is kept
				// separate from "ToolLcDescription" so the two tool kinds are told apart.
				return "ToolLcPDescription";
			}
		}
		
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Indexing [0] requires this class to carry the DriverModelObject attribute, or it
				// throws.
				return typeof(ToolLcP).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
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
				// A missing setting gives null; the same pattern holds for every property below.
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
		public ToolLcP.NeedleGuideTypeOptions NeedleGuideType_Enum
		{
			get
			{
				// NeedleGuideType must be set, or Enum.Parse throws instead of returning null. An
				// integer with no matching member is returned as an undefined enum value.
				return (ToolLcP.NeedleGuideTypeOptions) Enum.Parse(typeof(ToolLcP.NeedleGuideTypeOptions), this.NeedleGuideType.ToString());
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
		public ToolLcP.BubbleDetectorOptions BubbleDetector_Enum
		{
			get
			{
				// BubbleDetector must be set, or this throws. Values outside 0..2 parse without
				// error as undefined members.
				return (ToolLcP.BubbleDetectorOptions) Enum.Parse(typeof(ToolLcP.BubbleDetectorOptions), this.BubbleDetector.ToString());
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
				if (this.TryGetValue("NeedsFiberProtection", out returnValue))
				{
				return returnValue;
				}
				return null;
			}			
		}
		
		/// <summary>
		/// PumpModule
		/// </summary>
		public IModuleReference PumpModule
		{
			get
			{
				// This is the only setting ToolLcP has beyond ToolLc. It holds a reference to the
				// pump module, and it is null when no pump is configured.
				IModuleReference returnValue;
				if (this.TryGetValue("PumpModule", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
	}
}
