namespace Telbezo.Palplus.Integration.Driver.Modules
{    
	using System;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

	/// <summary>
	/// Tool for syringes for dilutors like 730001-01
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "ToolDilutor_53Description")]
	public class ToolDilutor_53 : DynamicModule, IToolDilutor
	{
		/// <summary>
		/// Needle guide type
		/// </summary>
		public enum NeedleGuideTypeOptions
		{
			/// <summary>
			/// Stored integers map by position, as in ToolLc.NeedleGuideTypeOptions. Keep the
			/// member order identical across the tool classes.
			/// </summary>
			NotSpecified,
			Magn10or20mL,
			Magn2mL,
			FoilCutter,
			NonMagn2mL,
		}
		
		/// <summary>
		/// Instances are created only inside this assembly; outside code uses IToolDilutor.
		/// </summary>
		internal ToolDilutor_53()
		{
		}
		
		/// <summary>Gets the type name of model objects.</summary>
		public static string TypeName
		{
			get
			{				
				// This must match the name in the DriverModelObject attribute on this class.
				return "ToolDilutor_53Description";
			}
		}
		
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Indexing [0] requires the attribute to be present, or this throws.
				return typeof(ToolDilutor_53).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
			}
		}
		
		/// <summary>
		/// Transfer tube volume in µL
		/// </summary>
		public Quantity TransferTubeVolume
		{
			get
			{
				Quantity returnValue;
				// This is the volume of the transfer tube, separate from the syringe Volume below.
				// A missing setting gives null.
				if (this.TryGetValue("TransferTubeVolume", out returnValue))
				{
				return returnValue;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Needle length in mm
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
		/// Length in mm of the tool 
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
		/// Volume in Âµl of the syringe integrated in the tool
		/// </summary>
		public Quantity Volume
		{
			get
			{
				Quantity returnValue;
				if (this.TryGetValue("Volume", out returnValue))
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
		/// This returns null when no calibration is stored for the left head.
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
		/// This returns null when no calibration is stored for the right head.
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
		public ToolDilutor_53.NeedleGuideTypeOptions NeedleGuideType_Enum
		{
			get
			{
				// NeedleGuideType must be set, or Enum.Parse throws instead of returning null.
				// Integers with no matching member pass through as undefined values.
				return (ToolDilutor_53.NeedleGuideTypeOptions) Enum.Parse(typeof(ToolDilutor_53.NeedleGuideTypeOptions), this.NeedleGuideType.ToString());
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
		/// Dilutor
		/// </summary>
		public IModuleReference Dilutor
		{
			get
			{
				IModuleReference returnValue;
				// This holds a reference to the dilutor module this tool is attached to; it is
				// null when none is configured.
				if (this.TryGetValue("Dilutor", out returnValue))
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
		/// NeedleType
		/// </summary>
		public IModuleReference NeedleType
		{
			get
			{
				IModuleReference returnValue;
				// Here the needle type is a module reference, whereas Type is a plain string. Both
				// may be set, and each is null independently when missing.
				if (this.TryGetValue("NeedleType", out returnValue))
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
	}
}
