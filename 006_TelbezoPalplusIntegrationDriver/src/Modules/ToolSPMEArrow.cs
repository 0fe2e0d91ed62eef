using System;
using System.Dynamic;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

// ReSharper disable once CheckNamespace
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The string here must stay identical to the one TypeName returns, because Metadata reads this
    /// attribute back by reflection.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, @"ToolSPMEArrowDescription")]
    public class ToolSPMEArrow : DynamicModule, IToolFiber
    {
		/// <Attention>This constructor is for synthesizing driver model objects. You should never call it in your drivers!</Attention>
        internal ToolSPMEArrow() : base() { }

		/// <summary>
		/// The members take the values 0 to 4 in declaration order. Stored NeedleGuideType integers
		/// are read through this order, so reordering or inserting members changes their meaning.
		/// </summary>
		public enum NeedleGuideTypeOptions
		{
			NotSpecified,
			Magn10or20mL,
			Magn2mL,
			FoilCutter,
			NonMagn2mL
		}

		/// <summary> The name of the driver model object type as it appears in the device description. </summary>
		public new static string TypeName
		{
			// This hides the base TypeName and only applies when called through ToolSPMEArrow. It
			// has to match the attribute string.
			get { return @"ToolSPMEArrowDescription"; }
		}
		
		/// <summary> Returns the metadata of this driver model object type. </summary>
		private static DriverModelObjectAttribute Metadata
		{
			// Index 0 throws if the attribute is removed. Inherited attributes are not searched
			// because of the false argument.
			get { return typeof(ToolSPMEArrow).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

		/// <summary> The volume occupied by the tool starting from the tip of the needle. </summary>
		public Entities.Quantity Volume
		{
			get
			{
				Entities.Quantity value;
				// Every getter in this class returns null for a missing key instead of a default
				// value.
				if (TryGetValue(@"Volume", out value))
				{
                    return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> The length of the tool biased with the rigth-hand coordinate system for locating purpose. It is the vector pointing to the top of the tool below the mounting plate.</summary>
		public Entities.Quantity Length
		{
			get
			{
				Entities.Quantity value;
				if (TryGetValue(@"Length", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> A decriptive name for tool.</summary>
		public string Type
		{
			get
			{
				string value;
				if (TryGetValue(@"Type", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
            }
        }
			
		/// <summary> ?? meant to allow trimming out excess fibre visually in the database</summary>
		public Entities.Quantity FiberLength
		{
			get
			{
				Entities.Quantity value;
				if (TryGetValue(@"FiberLength", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Defines the Standby position as an offset from the GT.</summary>
		public Entities.Quantity StandbyPositionOffset
		{
			get
			{
				Entities.Quantity value;
				if (TryGetValue(@"StandbyPositionOffset", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Defines the position in required for alignment of the fiber in the Left Head.</summary>
		public Entities.Quantity FiberAlignmentLeftHead
		{
			get
			{
				Entities.Quantity value;
				if (TryGetValue(@"FiberAlignmentLeftHead", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Defines the position in required for alignment of the fiber in the Right Head.</summary>
		public Entities.Quantity FiberAlignmentRightHead
		{
			get
			{
				Entities.Quantity value;
				if (TryGetValue(@"FiberAlignmentRightHead", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Defines how the fiber is exposed in the direction of the frame axes.</summary>
		public Nullable<int> FiberExposureDirection
		{
			get
			{
				int value;
				// The value is wrapped in Nullable so that a missing key differs from a stored 0.
				if (TryGetValue(@"FiberExposureDirection", out value))
				{
					return new Nullable<int>(value);
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Defines whether the individual tool requires fiber alignment. This property must be applied to a tool (even if only being set to 'false').</summary>
		public Nullable<bool> NeedsFiberAlignment
		{
			get
			{
				bool value;
				// A missing key yields null rather than false.
				if (TryGetValue(@"NeedsFiberAlignment", out value))
				{
					return new Nullable<bool>(value);
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> calibration position of head in left position</summary>
		public Entities.EuclideanVector CalibrationLeftHead
		{
			get
			{
				Entities.EuclideanVector value;
				if (TryGetValue(@"CalibrationLeftHead", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> calibration position of head in right position</summary>
		public Entities.EuclideanVector CalibrationRightHead
		{
			get
			{
				Entities.EuclideanVector value;
				if (TryGetValue(@"CalibrationRightHead", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Maps to a scripting CO__DEFS or | operator expression</summary>
		public Nullable<int> ReferencePointIdLeftHead
		{
			get
			{
				int value;
				if (TryGetValue(@"ReferencePointIdLeftHead", out value))
				{
					return new Nullable<int>(value);
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Maps to a scripting CO__DEFS or | operator expression</summary>
		public Nullable<int> ReferencePointIdRightHead
		{
			get
			{
				int value;
				if (TryGetValue(@"ReferencePointIdRightHead", out value))
				{
					return new Nullable<int>(value);
				}
				else
				{
					return null;
				}
            }
        }

        /// <summary> Defines the wecs master to which this SPME arrow is assigned.</summary>
        public string Location
        {
            get
            {
                string value;
                if (TryGetValue("Location", out value))
                    return value;
                else
                    return null;
            }
        }

        /// <summary> Defines the display text for the helper assigned to each pal spme tool (like a snowman)
        /// </summary>
        public string DisplayLocation
        {
            get
            {
                string value;
                if (TryGetValue("DisplayLocation", out value))
                    return value;
                else
                    return null;
            }
        }

        public Entities.Quantity MountingPlateThickness
        {
            get
            {
                Entities.Quantity value;
                if (TryGetValue(@"MountingPlateThickness", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }
			
		/// <summary> How many this type of tool can be stored in the dual support tool map</summary>
		public Nullable<int> ToolMapId
		{
			get
			{
				int value;
				if (TryGetValue(@"ToolMapId", out value))
				{
					return new Nullable<int>(value);
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Indicates how many times the tool has been used and can be used in the future (not used currently, reset on attachment, increament on each analysis).</summary>
		public Nullable<int> CouplingCount
		{
			get
			{
				int value;
				if (TryGetValue(@"CouplingCount", out value))
				{
					return new Nullable<int>(value);
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> the depth the needle must move to reach the correct vial height</summary>
		public Entities.Quantity NeedlePenetrationDepth
		{
			get
			{
				Entities.Quantity value;
				if (TryGetValue(@"NeedlePenetrationDepth", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Inner diameter of the needle in mm</summary>
		public string Gauge
		{
			get
			{
				string value;
				if (TryGetValue(@"Gauge", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Symbolic name for the fiber of the SPME Arrow </summary>
		public string FiberType
		{
			get
			{
				string value;
				if (TryGetValue(@"FiberType", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}

        /// <summary> Different needle guide lengths require different NeedlePenetrationDepths</summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            // This returns NotSpecified when NeedleGuideType is absent. Out-of-range numbers such as 9
            // come back as undefined enum values rather than failing.
            get { return NeedleGuideType.HasValue ? (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()) : NeedleGuideTypeOptions.NotSpecified; }
        }
			
		/// <summary> Different needle guide lengths require different NeedlePenetrationDepths</summary>
		public Nullable<int> NeedleGuideType
		{
			get
			{
				int value;
				// This is the raw integer that NeedleGuideType_Enum maps onto
				// NeedleGuideTypeOptions, for example 4 is read as NonMagn2mL.
				if (TryGetValue(@"NeedleGuideType", out value))
				{
					return new Nullable<int>(value);
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Syringe type installed in the PAL. This is required so that GCXYZSPME can use the correct NeedlePenetrationDepths</summary>
		public IModuleReference SyringeType
		{
			get
			{
				IModuleReference value;
				// This returns the stored reference without resolving it to the syringe module.
				if (TryGetValue(@"SyringeType", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Length of the active part, can be the same as Length</summary>
		public Entities.Quantity InstrumentLength
		{
			get
			{
				Entities.Quantity value;
				if (TryGetValue(@"InstrumentLength", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Defines that the NeedleGuide should be lifted up to protect the fiber </summary>
		public Nullable<bool> NeedsFiberProtection
		{
			get
			{
				bool value;
				if (TryGetValue(@"NeedsFiberProtection", out value))
				{
					return new Nullable<bool>(value);
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> The plunger piston has its origin at the top of the plunger barrel. The gauges of the needle will determine how tall the plunger has to be to allow for this stroke.</summary>
		public Entities.Quantity MaxPlungerStrokeLength
		{
			get
			{
				Entities.Quantity value;
				if (TryGetValue(@"MaxPlungerStrokeLength", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> thickness of the two walls of the inner hole of the spme arrow</summary>
		public Entities.Quantity Thickness
		{
			get
			{
				Entities.Quantity value;
				// Thickness is specific to ToolSPMEArrow and is not part of ToolSPME or ToolSPME2.
				// Like the other getters, it returns null when the key is absent.
				if (TryGetValue(@"Thickness", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> outer diameter of the spme arrow's needle guide</summary>
		public Entities.Quantity NeedleOutDia
		{
			get
			{
				Entities.Quantity value;
				// This value is only defined on the arrow tool. It returns null when the key is
				// missing.
				if (TryGetValue(@"NeedleOutDia", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
	}
}
