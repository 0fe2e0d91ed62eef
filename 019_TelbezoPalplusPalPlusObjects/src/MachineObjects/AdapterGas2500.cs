/*
 * Gives typed, named access to the stored parameters of a gas adapter machine object. Each
 * property builds a fresh ParameterAccessor bound to this object and one fixed parameter name, so
 * the values live in the underlying MachineObjectData and not in fields of this class. TypeName
 * reads its value from the class's ModelObject attribute through reflection, and
 * CreateUpdateObject rewraps the base result as this type.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, "AdapterGas2500Description")]
	public class AdapterGas2500 : MachineObjectData, IToolGas, IToolFluid, ITool, IMountable, IComposite
	{
		/// <summary>
		/// The only constructor is internal, so code outside this assembly cannot create the
		/// wrapper directly. It wraps a data object that already exists.
		/// </summary>
		internal AdapterGas2500(MachineObjectData dataObject) : base(dataObject)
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
				// Inherit is false, so only the attribute declared on this exact class counts.
				// Index 0 relies on the attribute above the class being present.
				return typeof(AdapterGas2500).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}

		}

		/// <summary>
		/// This is declared new, not override. Callers holding an AdapterGas2500 get this typed
		/// version, while calls through a MachineObjectData reference run the base method.
		/// </summary>
		public new AdapterGas2500 CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<AdapterGas2500>();
		}

		public ParameterAccessor<Vector> CalibrationLeftHead
		{
			get
			{
				// Every read builds a new accessor. The quoted name, not the property name, picks
				// the stored parameter, so the two must be kept in step by hand.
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

	}
}
