/*
 * Presents a machine-object record as a typed liner, registered as LinerDescription through the
 * ModelObject attribute. It mirrors Cartridge's parameter set without NeedleLength. LinerType
 * holds a reference to another machine object. Every property returns a new ParameterAccessor
 * bound to this object and a literal key, so nothing is cached.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Mathematics;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.PalPlusApi;

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class Liner : MachineObjectData, IVolatileObject, IAttachable, ILiner, IRackItem
	{
		public const string TypeName = "LinerDescription";
		/// <summary>
		/// Internal, so wrapping is limited to this assembly. The record is passed straight to the
		/// base.
		/// </summary>
		internal Liner(MachineObjectData dataObject)
			:base(dataObject)
		{
		}

		/// <summary>
		/// Converts the base update object back to a Liner through ToModelObject.
		/// </summary>
		public Liner CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<Liner>();
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// Reflection lookup on each access. With inherit false, index 0 is the attribute
				// declared on Liner.
				return typeof(Liner).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		public ParameterAccessor<double> Diameter
		{
			get
			{
				return new ParameterAccessor<double>(this, "Diameter");
			}
		}
		public ParameterAccessor<double> Height
		{
			get
			{
				return new ParameterAccessor<double>(this, "Height");
			}
		}
		public ParameterAccessor<double> Volume
		{
			get
			{
				return new ParameterAccessor<double>(this, "Volume");
			}
		}
		public ParameterAccessor<int> MaxIndex
		{
			get
			{
				return new ParameterAccessor<int>(this, "MaxIndex");
			}
		}
		public ParameterAccessor<double> ZTolerance
		{
			get
			{
				return new ParameterAccessor<double>(this, "ZTolerance");
			}
		}
		/// <summary>
		/// MaxNdlPenetrDepth and DefNdlPenetrDepth are independent accessors, and this class does
		/// not compare them.
		/// </summary>
		public ParameterAccessor<double> MaxNdlPenetrDepth
		{
			get
			{
				return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth");
			}
		}
		public ParameterAccessor<double> DefNdlPenetrDepth
		{
			get
			{
				return new ParameterAccessor<double>(this, "DefNdlPenetrDepth");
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
		/// <summary>
		/// A MachineObjectReference, so the liner stores a link rather than a copy of the type's
		/// parameters.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> LinerType
		{
			get
			{
				return new ParameterAccessor<MachineObjectReference>(this, "LinerType");
			}
		}
	}
}
