/*
 * Presents a machine-object record as a typed injector, registered as CocInjectorDescription
 * through the ModelObject attribute. Penetration speeds, tolerances, three needle depths and a
 * MaxIndex are exposed as ParameterAccessor objects, with a new one built on every read. It adds
 * PositionTolerance and MinNdlPenetrDepth, which the cartridge and liner wrappers lack.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Mathematics;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.PalPlusApi;

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class CocInjector : MachineObjectData, ICopyable, ICreatable, ITeachTarget, IInjector
	{
		public const string TypeName = "CocInjectorDescription";

		/// <summary>
		/// Internal constructor: wrapping is limited to this assembly, and the record passes
		/// straight to the base.
		/// </summary>
		internal CocInjector(MachineObjectData dataObject)
			:base(dataObject)
		{
		}

		/// <summary>
		/// Rewraps the base update object as a CocInjector so the typed accessors stay available.
		/// </summary>
		public CocInjector CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<CocInjector>();
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// Reflection runs on every access. Index 0 is the attribute declared on this
				// class, and inherited ones are excluded.
				return typeof(CocInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		public ParameterAccessor<double> PenetrationSpeed
		{
			get
			{
				return new ParameterAccessor<double>(this, "PenetrationSpeed");
			}
		}
		public ParameterAccessor<double> DepenetrationSpeed
		{
			get
			{
				return new ParameterAccessor<double>(this, "DepenetrationSpeed");
			}
		}
		public ParameterAccessor<double> ZTolerance
		{
			get
			{
				return new ParameterAccessor<double>(this, "ZTolerance");
			}
		}
		public ParameterAccessor<double> PositionTolerance
		{
			get
			{
				return new ParameterAccessor<double>(this, "PositionTolerance");
			}
		}
		public ParameterAccessor<double> DefNdlPenetrDepth
		{
			get
			{
				return new ParameterAccessor<double>(this, "DefNdlPenetrDepth");
			}
		}
		public ParameterAccessor<double> MaxNdlPenetrDepth
		{
			get
			{
				return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth");
			}
		}
		/// <summary>
		/// Together with MaxNdlPenetrDepth and DefNdlPenetrDepth this forms a set of three depths.
		/// This class does not compare them or enforce any order among them.
		/// </summary>
		public ParameterAccessor<double> MinNdlPenetrDepth
		{
			get
			{
				return new ParameterAccessor<double>(this, "MinNdlPenetrDepth");
			}
		}
		public ParameterAccessor<int> MaxIndex
		{
			get
			{
				return new ParameterAccessor<int>(this, "MaxIndex");
			}
		}
	}
}
