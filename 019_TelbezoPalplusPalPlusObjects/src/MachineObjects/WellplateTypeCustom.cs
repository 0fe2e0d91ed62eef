using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object that represents a custom wellplate type machine object. A wellplate type defines the overlying rule to create different wellplate types.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "WellPlateTypeCustomDescription")]
	public class WellPlateTypeCustom : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IWellPlateType, ITrayType, ITemplateBasedMachineObject, IComposite
	{
		/// <summary>
		/// Represents the type name as defined in PalPlusApi.
		/// </summary>
		public const string TypeName = "WellPlateTypeCustomDescription";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dataObject">The data object.</param>
		internal WellPlateTypeCustom(MachineObjectData dataObject) : base(dataObject) { }
		#region web service stuff
		// Creates and returns a copy of this object that also presents the latest changes.
		public new WellPlateTypeCustom CreateUpdateObject()
		{
			// The base call returns an untyped copy carrying the latest changes. ToModelObject
			// rewraps it as a WellPlateTypeCustom so callers keep the typed accessors. The "new"
			// modifier hides the base method rather than overriding it. A call made through a
			// MachineObjectData reference still gets the untyped base result.
			return base.CreateUpdateObject().ToModelObject<WellPlateTypeCustom>();
		}

		/// <summary>
		/// Exposes the ModelObject attribute on this class. Its type name,
		/// "WellPlateTypeCustomDescription", must stay identical to the TypeName constant, because
		/// both name the same PalPlusApi type.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			// Nothing is cached, so every read repeats the reflection lookup.
			get
			{
				// Passing false searches only attributes declared directly on WellPlateTypeCustom,
				// not inherited ones. If the ModelObject attribute were removed, the empty array
				// makes [0] throw IndexOutOfRangeException. The "as" cast never yields null here,
				// because the filter already limits the array to ModelObjectAttribute.
				return typeof(WellPlateTypeCustom).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}
		#endregion

		#region standard parameters
		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the parameter IsImmutable (bool) <br />
		/// </summary>
		public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the parameter IsEmbeddedResource (bool) <br />
		/// </summary>
		public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the wellplate's cavity depth (in mm). (double) <br />
		/// </summary>
		public ParameterAccessor<double> CavityDepth { get { return new ParameterAccessor<double>(this, "CavityDepth"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the cavity diameter for the wellplate. (double) <br />
		/// Typically the inner diameter.
		/// </summary>
		public ParameterAccessor<double> CavityDiameter { get { return new ParameterAccessor<double>(this, "CavityDiameter"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the slot offset vector. (Vector) <br />
		/// This describes the offset of the start of this slot's cavity coordinate system. From this offset, all cavities of the wellplate can be accessed.
		/// </summary>
		public ParameterAccessor<Vector> SlotOffset { get { return new ParameterAccessor<Vector>(this, "SlotOffset"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Z application tolerance (double) <br />
		/// Moving the needle Z application tolerance above the z bottom height for a targeted cavity in the wellplate to avoid collision.
		/// </summary>
		public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the X Length of the WellPlate (double) <br />
		/// </summary>
		public ParameterAccessor<double> LengthX { get { return new ParameterAccessor<double>(this, "LengthX"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Y Length of the WellPlate (double) <br />
		/// </summary>
		public ParameterAccessor<double> LengthY { get { return new ParameterAccessor<double>(this, "LengthY"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Z length (height) of the WellPlate(double) <br />
		/// </summary>
		public ParameterAccessor<double> LengthZ { get { return new ParameterAccessor<double>(this, "LengthZ"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode  for the maximum volume (in µl) of a cavity of the wellplate. (double) <br />
		/// </summary>
		public ParameterAccessor<double> MaxVolume { get { return new ParameterAccessor<double>(this, "MaxVolume"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the penetration speed (in mm/s) for the needle to insert into a wellplate. (double) <br />
		/// </summary>
		public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Depentration speed (in mm/s) for the needle to insert into a wellplate. (double) <br />
		/// </summary>
		public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the default depth to penetrate the Cavity of a wellplate when using the needle in the wellplate. (double) <br />
		/// </summary>
		public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode if bottom sensing is supported or not. If it is not supported, the bottom sensing is simulated by means of the defaultPenetrationDepth. (bool) <br />
		/// </summary>
		public ParameterAccessor<bool> SupportsBottomSense { get { return new ParameterAccessor<bool>(this, "SupportsBottomSense"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the parameter HasFoil (bool) <br />
		/// </summary>
		public ParameterAccessor<bool> HasFoil { get { return new ParameterAccessor<bool>(this, "HasFoil"); } }

		#endregion

		#region additional parameters
		#endregion additional parameters
	}
}
