/*
 * Gives typed, named access to the stored parameters of an SPME adapter machine object, marked as
 * a fiber tool rather than a fluid or gas tool. Like the other adapters, each property returns a
 * new ParameterAccessor keyed by a fixed string on this object, so no value is held in the class
 * itself. TypeName comes from the ModelObject attribute through reflection. CreateUpdateObject
 * converts the base update object back to this type with ToModelObject.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, "AdapterSPMEDescription")]
	public class AdapterSPME : MachineObjectData, IToolFiber, ITool, IMountable, IComposite
	{
		/// <summary>
		/// The constructor is internal and takes an existing data object, so code outside this
		/// assembly cannot construct the wrapper directly.
		/// </summary>
		internal AdapterSPME(MachineObjectData dataObject) : base(dataObject)
		{
		}

		public static string TypeName
		{
			get
			{
				return Metadata.Name;
			}
		}

		private static ModelObjectAttribute Metadata
		{
			get
			{
				// Inherit is false, so attributes on base classes are ignored. Indexing [0]
				// requires the attribute on this class, which is present above.
				return typeof(AdapterSPME).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}

		}

		/// <summary>
		/// Because this hides the base method with new, only callers whose static type is
		/// AdapterSPME get the typed result.
		/// </summary>
		public new AdapterSPME CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<AdapterSPME>();
		}

		/// <summary>
		/// Per-head values come in left and right pairs, here and for reference point IDs and fiber
		/// alignment. This class keeps each pair as two separate parameters and never picks one by
		/// head.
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

		public ParameterAccessor<double> Length
		{
			get
			{
				return new ParameterAccessor<double>(this, "Length");
			}
		}

		public ParameterAccessor<double> NeedlePenetrationDepth
		{
			get
			{
				return new ParameterAccessor<double>(this, "NeedlePenetrationDepth");
			}
		}

		/// <summary>
		/// These are two plain doubles, one per head, and no code here derives one from the other.
		/// </summary>
		public ParameterAccessor<double> FiberAlignmentLeftHead
		{
			get
			{
				return new ParameterAccessor<double>(this, "FiberAlignmentLeftHead");
			}
		}

		public ParameterAccessor<double> FiberAlignmentRightHead
		{
			get
			{
				return new ParameterAccessor<double>(this, "FiberAlignmentRightHead");
			}
		}

		public ParameterAccessor<double> StandbyPositionOffset
		{
			get
			{
				return new ParameterAccessor<double>(this, "StandbyPositionOffset");
			}
		}

		public ParameterAccessor<string> Gauge
		{
			get
			{
				return new ParameterAccessor<string>(this, "Gauge");
			}
		}

		public ParameterAccessor<double> FiberLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "FiberLength");
			}
		}

		public ParameterAccessor<string> FiberType
		{
			get
			{
				return new ParameterAccessor<string>(this, "FiberType");
			}
		}

		public ParameterAccessor<int> NeedleGuideType
		{
			get
			{
				return new ParameterAccessor<int>(this, "NeedleGuideType");
			}
		}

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

		public ParameterAccessor<int> FiberExposureDirection
		{
			get
			{
				return new ParameterAccessor<int>(this, "FiberExposureDirection");
			}
		}

		/// <summary>
		/// NeedsFiberProtection and NeedsFiberAlignment are stored flags, and this class does not
		/// compute them from other parameters.
		/// </summary>
		public ParameterAccessor<bool> NeedsFiberProtection
		{
			get
			{
				return new ParameterAccessor<bool>(this, "NeedsFiberProtection");
			}
		}

		public ParameterAccessor<bool> NeedsFiberAlignment
		{
			get
			{
				return new ParameterAccessor<bool>(this, "NeedsFiberAlignment");
			}
		}

		public ParameterAccessor<double> MaxPlungerStrokeLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "MaxPlungerStrokeLength");
			}
		}

	}
}
