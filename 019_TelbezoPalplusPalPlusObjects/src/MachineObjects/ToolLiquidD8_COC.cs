/*
 * Presents a machine-object record as a typed liquid tool, registered as
 * ToolLiquidD8_COCDescription through the ModelObject attribute. It exposes calibration vectors
 * and reference point ids for a left and a right head, location strings, lengths, map and coupling
 * counters, needle data and a SyringeType reference. Each read builds a new ParameterAccessor
 * bound to this object and a literal key. Gauge, NeedleLength, ScaleLength and PointStyle reuse
 * the key names from SyringeTypeLiquidD8_COC.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Mathematics;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.PalPlusApi;

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class ToolLiquidD8_COC : MachineObjectData, IToolLiquid, ITool
	{
		public const string TypeName = "ToolLiquidD8_COCDescription";
		/// <summary>
		/// Internal, so only this assembly wraps records as this type. The record is passed to the
		/// base as is.
		/// </summary>
		internal ToolLiquidD8_COC(MachineObjectData dataObject)
			:base(dataObject)
		{
		}

		/// <summary>
		/// Rewraps the base update object as ToolLiquidD8_COC.
		/// </summary>
		public ToolLiquidD8_COC CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<ToolLiquidD8_COC>();
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// Reflection lookup on each access. Index 0 is the attribute declared on this
				// class, and inherited ones are excluded.
				return typeof(ToolLiquidD8_COC).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// Left and right heads each have their own Vector and their own int reference point id.
		/// The four keys are independent, and this class does not pair them.
		/// </summary>
		public ParameterAccessor<Vector> CalibrationLeftHead
		{
			get
			{
				return new ParameterAccessor<Vector>(this, "CalibrationLeftHead");
			}
		}
		public ParameterAccessor<Vector> CalibrationRightHead
		{
			get
			{
				return new ParameterAccessor<Vector>(this, "CalibrationRightHead");
			}
		}
		public ParameterAccessor<int> ReferencePointIdLeftHead
		{
			get
			{
				return new ParameterAccessor<int>(this, "ReferencePointIdLeftHead");
			}
		}
		public ParameterAccessor<int> ReferencePointIdRightHead
		{
			get
			{
				return new ParameterAccessor<int>(this, "ReferencePointIdRightHead");
			}
		}
		/// <summary>
		/// Location and DisplayLocation are separate string keys. This class does not derive one
		/// from the other.
		/// </summary>
		public ParameterAccessor<string> Location
		{
			get
			{
				return new ParameterAccessor<string>(this, "Location");
			}
		}
		public ParameterAccessor<string> DisplayLocation
		{
			get
			{
				return new ParameterAccessor<string>(this, "DisplayLocation");
			}
		}
		public ParameterAccessor<double> Length
		{
			get
			{
				return new ParameterAccessor<double>(this, "Length");
			}
		}
		public ParameterAccessor<double> MountingPlateThickness
		{
			get
			{
				return new ParameterAccessor<double>(this, "MountingPlateThickness");
			}
		}
		public ParameterAccessor<int> ToolMapId
		{
			get
			{
				return new ParameterAccessor<int>(this, "ToolMapId");
			}
		}
		/// <summary>
		/// An int counter exposed as is; this class never increments it.
		/// </summary>
		public ParameterAccessor<int> CouplingCount
		{
			get
			{
				return new ParameterAccessor<int>(this, "CouplingCount");
			}
		}
		public ParameterAccessor<double> Volume
		{
			get
			{
				return new ParameterAccessor<double>(this, "Volume");
			}
		}
		public ParameterAccessor<string> Gauge
		{
			get
			{
				return new ParameterAccessor<string>(this, "Gauge");
			}
		}
		public ParameterAccessor<double> NeedleLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "NeedleLength");
			}
		}
		public ParameterAccessor<double> ScaleLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "ScaleLength");
			}
		}
		public ParameterAccessor<string> PointStyle
		{
			get
			{
				return new ParameterAccessor<string>(this, "PointStyle");
			}
		}
		/// <summary>
		/// Stored as an int rather than a MachineObjectReference, unlike SyringeType below.
		/// </summary>
		public ParameterAccessor<int> NeedleGuideType
		{
			get
			{
				return new ParameterAccessor<int>(this, "NeedleGuideType");
			}
		}
		/// <summary>
		/// A MachineObjectReference, so the tool holds a link to a syringe-type object and not its
		/// parameters.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> SyringeType
		{
			get
			{
				return new ParameterAccessor<MachineObjectReference>(this, "SyringeType");
			}
		}
		public ParameterAccessor<double> InstrumentLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "InstrumentLength");
			}
		}
	}
}
