/*
 * Gives typed, read-only access to a liquid tool module's settings kept in the value store
 * inherited from DynamicModule. Every getter calls TryGetValue with its own name as the key and
 * the type it needs. It hands back the value on a successful lookup and null otherwise, so no
 * getter holds state. Integer settings use Nullable<int> to keep a missing value apart from 0.
 * NeedleGuideType_Enum derives its result from NeedleGuideType by feeding the number, defaulted to
 * 0, into Enum.Parse.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

// ReSharper disable once CheckNamespace
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Registers the class as a Module driver model object under TypeName; the Metadata getter
	/// reads this attribute back.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, TypeName)]
	public class ToolLiquidD7_85 : DynamicModule,IToolLiquid, IToolFluid, ITool, IModule, IModuleReference, ICapability
   {
		#region RelatedTypeNames
		/// <summary>
		/// The description name handed to the attribute above; the attribute gets its value from
		/// this constant alone.
		/// </summary>
		public const string TypeName = "ToolLiquidD7_85Description";
		#endregion
		
		#region TypeMetadata
		/// <summary>
		/// Reflection over this class only, because inherit is false; index 0 is the attribute
		/// declared above, and the getter throws if that attribute is removed.
		/// </summary>
		static DriverModelObjectAttribute Metadata
		{
			get { return (typeof(ToolLiquidD7_85).GetCustomAttributes(typeof(DriverModelObjectAttribute),false)[0] as DriverModelObjectAttribute);  }
		}
		#endregion
		
		/// <summary>
		/// Internal and empty: only code in this assembly can create instances, and all values come
		/// from the inherited store.
		/// </summary>
		internal ToolLiquidD7_85()
		{
		}
		
		/// <summary>
		/// Each getter has the same pattern: declare a local, let TryGetValue fill it, and return
		/// it only when the call reports success.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume
		{
				get
				{
                    Telbezo.Palplus.Integration.Driver.Entities.Quantity tempVolume;
			// The key is a literal string, so it must match the stored key exactly; renaming the
			// property leaves the key as it is.
			if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Volume", out tempVolume))
					{
						return tempVolume;
					}
					return null;
				}
		}
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Length
		{
				get
				{
                    Telbezo.Palplus.Integration.Driver.Entities.Quantity tempLength;
			if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Length", out tempLength))
					{
						return tempLength;
					}
					return null;
				}
		}
		public string Type
		{
				get
				{
                    string tempType;
			if (TryGetValue<string>("Type", out tempType))
					{
						return tempType;
					}
					return null;
				}
		}
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleLength
		{
				get
				{
                    Telbezo.Palplus.Integration.Driver.Entities.Quantity tempNeedleLength;
			if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("NeedleLength", out tempNeedleLength))
					{
						return tempNeedleLength;
					}
					return null;
				}
		}
		/// <summary>
		/// Calibration vectors for the two heads are read from separate keys and never stand in for
		/// each other when one is missing.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationLeftHead
		{
				get
				{
                    Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector tempCalibrationLeftHead;
			if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector>("CalibrationLeftHead", out tempCalibrationLeftHead))
					{
						return tempCalibrationLeftHead;
					}
					return null;
				}
		}
		public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationRightHead
		{
				get
				{
                    Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector tempCalibrationRightHead;
			if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector>("CalibrationRightHead", out tempCalibrationRightHead))
					{
						return tempCalibrationRightHead;
					}
					return null;
				}
		}
		/// <summary>
		/// The int from the lookup widens to Nullable&lt;int&gt;, so a stored 0 comes back as 0,
		/// and only a failed lookup gives null.
		/// </summary>
		public Nullable<int> ReferencePointIdLeftHead
		{
				get
				{
                    int tempReferencePointIdLeftHead;
			if (TryGetValue<int>("ReferencePointIdLeftHead", out tempReferencePointIdLeftHead))
					{
						return tempReferencePointIdLeftHead;
					}
					return null;
				}
		}
		public Nullable<int> ReferencePointIdRightHead
		{
				get
				{
                    int tempReferencePointIdRightHead;
			if (TryGetValue<int>("ReferencePointIdRightHead", out tempReferencePointIdRightHead))
					{
						return tempReferencePointIdRightHead;
					}
					return null;
				}
		}
		public string Location
		{
				get
				{
                    string tempLocation;
			if (TryGetValue<string>("Location", out tempLocation))
					{
						return tempLocation;
					}
					return null;
				}
		}
		public string DisplayLocation
		{
				get
				{
                    string tempDisplayLocation;
			if (TryGetValue<string>("DisplayLocation", out tempDisplayLocation))
					{
						return tempDisplayLocation;
					}
					return null;
				}
		}
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity MountingPlateThickness
		{
				get
				{
                    Telbezo.Palplus.Integration.Driver.Entities.Quantity tempMountingPlateThickness;
			if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MountingPlateThickness", out tempMountingPlateThickness))
					{
						return tempMountingPlateThickness;
					}
					return null;
				}
		}
		public Nullable<int> ToolMapId
		{
				get
				{
                    int tempToolMapId;
			if (TryGetValue<int>("ToolMapId", out tempToolMapId))
					{
						return tempToolMapId;
					}
					return null;
				}
		}
		/// <summary>
		/// Read with the same Nullable&lt;int&gt; pattern; null says no count was found, not a
		/// count of 0.
		/// </summary>
		public Nullable<int> CouplingCount
		{
				get
				{
                    int tempCouplingCount;
			if (TryGetValue<int>("CouplingCount", out tempCouplingCount))
					{
						return tempCouplingCount;
					}
					return null;
				}
		}
		public string Gauge
		{
				get
				{
                    string tempGauge;
			if (TryGetValue<string>("Gauge", out tempGauge))
					{
						return tempGauge;
					}
					return null;
				}
		}
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScaleLength
		{
				get
				{
                    Telbezo.Palplus.Integration.Driver.Entities.Quantity tempScaleLength;
			if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ScaleLength", out tempScaleLength))
					{
						return tempScaleLength;
					}
					return null;
				}
		}
		public string PointStyle
		{
				get
				{
                    string tempPointStyle;
			if (TryGetValue<string>("PointStyle", out tempPointStyle))
					{
						return tempPointStyle;
					}
					return null;
				}
		}
		/// <summary>
		/// The enum covers 0 to 4; NeedleGuideType_Enum produces one of these names when the stored
		/// number matches.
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
		/// GetValueOrDefault gives a plain int before parsing, so a stored 1 turns into "1" and
		/// yields Magn10or20mL.
		/// </summary>
		public NeedleGuideTypeOptions NeedleGuideType_Enum
		{
			get
			{
				// If NeedleGuideType is null, it reads as 0, NotSpecified. A number with no named
				// member does not throw: a stored 7 yields (NeedleGuideTypeOptions)7.
				return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions),NeedleGuideType.GetValueOrDefault().ToString());
			}
		}
		
		/// <summary>
		/// The raw number behind NeedleGuideType_Enum, null when nothing is stored, which the enum
		/// getter cannot show.
		/// </summary>
		public Nullable<int> NeedleGuideType
		{
				get
				{
                    int tempNeedleGuideType;
			if (TryGetValue<int>("NeedleGuideType", out tempNeedleGuideType))
					{
						return tempNeedleGuideType;
					}
					return null;
				}
		}
		/// <summary>
		/// Looked up as IModuleReference, so the result points at another module through that
		/// interface.
		/// </summary>
		public IModuleReference SyringeType
		{
				get
				{
                    IModuleReference tempSyringeType;
			if (TryGetValue<IModuleReference>("SyringeType", out tempSyringeType))
					{
						return tempSyringeType;
					}
					return null;
				}
		}
		/// <summary>
		/// Final setting, read like the other Quantity getters and null on a failed lookup.
		/// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity InstrumentLength
		{
				get
				{
                    Telbezo.Palplus.Integration.Driver.Entities.Quantity tempInstrumentLength;
			if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("InstrumentLength", out tempInstrumentLength))
					{
						return tempInstrumentLength;
					}
					return null;
				}
		}
		
		
	}
}
