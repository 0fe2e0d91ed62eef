/*
 * Presents a machine-object data record as a typed cartridge, registered through the ModelObject
 * attribute under the name held in TypeName. Each property builds a new ParameterAccessor that is
 * bound to this object and to a fixed parameter name, so this class caches no values.
 * CartridgeType is a MachineObjectReference to another machine object. Diameter, Height, Volume
 * and the penetration names reuse the keys found on CartridgeType.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Mathematics;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.PalPlusApi;

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class Cartridge : MachineObjectData, IVolatileObject, IAttachable, ICartridge, IRackItem
	{
		/// <summary>
		/// The attribute above reads this constant, so editing it changes the name this type is
		/// registered under.
		/// </summary>
		public const string TypeName = "CartridgeDescription";
		/// <summary>
		/// Internal, so only code in this assembly can wrap a data object as a Cartridge. The
		/// record goes straight to the base constructor.
		/// </summary>
		internal Cartridge(MachineObjectData dataObject)
			:base(dataObject)
		{
		}

		/// <summary>
		/// Converts the base class's update object back to a Cartridge through ToModelObject, so
		/// callers keep the typed accessors.
		/// </summary>
		public Cartridge CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<Cartridge>();
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// Looks the attribute up by reflection on every read and stores nothing. Because
				// inherit is false, only an attribute declared on this class counts, and index 0
				// exists because the class declares one.
				return typeof(Cartridge).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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
		public ParameterAccessor<double> NeedleLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "NeedleLength");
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
		/// The string literal is the only link to the stored parameter. Renaming the property
		/// leaves the key unchanged, and editing the literal points the accessor at a different
		/// parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> CartridgeType
		{
			get
			{
				return new ParameterAccessor<MachineObjectReference>(this, "CartridgeType");
			}
		}
	}
}
