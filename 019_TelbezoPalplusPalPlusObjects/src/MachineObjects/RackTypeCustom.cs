using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object that represents a custom rack type machine object. A rack type defines the general layout of a rack, whether 1D or 2D.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "RackTypeCustomDescription")]
	public class RackTypeCustom : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IRackType, ITrayType, ITemplateBasedMachineObject, IComposite
	{
		/// <summary>
		/// Represents the type name as defined in PalPlusApi.
		/// </summary>
		public const string TypeName = "RackTypeCustomDescription";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dataObject">The data object.</param>
		internal RackTypeCustom(MachineObjectData dataObject) : base(dataObject) { }
		#region web service stuff
		// Creates and returns a copy of this object that also presents the latest changes.
		public new RackTypeCustom CreateUpdateObject()
		{
			// Rewraps the refreshed base copy as a RackTypeCustom. This method hides the base
			// version, so only calls through a RackTypeCustom reference get the typed object.
			return base.CreateUpdateObject().ToModelObject<RackTypeCustom>();
		}

		/// <summary>
		/// Gives the ModelObject attribute of this class. "RackTypeCustomDescription" there and in
		/// TypeName must stay the same.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				// The search ignores inherited attributes and repeats on every read. If no
				// ModelObject attribute exists, [0] throws rather than returning null.
				return typeof(RackTypeCustom).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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
		/// Returns a ParameterAccessor in r/o mode  for the depth of a rack cavity (in mm). (double) <br />
		/// (From initial cavity opening to bottom.)
		/// </summary>
		public ParameterAccessor<double> CavityDepth { get { return new ParameterAccessor<double>(this, "CavityDepth"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode  for the cavity diameter (double) <br />
		/// Typically the inner diameter of the cavity opening.
		/// </summary>
		public ParameterAccessor<double> CavityDiameter { get { return new ParameterAccessor<double>(this, "CavityDiameter"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the slot offset vector (<see cref="Vector">Vector</see>) <br />
		/// This describes the offset of the start of this slot's cavity coordinate system. From this offset, all cavities can be accessed.
		/// </summary>
		public ParameterAccessor<Vector> SlotOffset { get { return new ParameterAccessor<Vector>(this, "SlotOffset"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Z application tolerance (double) <br />
		/// Moving the needle Z application tolerance above the z bottom height for a target well on the rack to avoid collision.
		/// </summary>
		public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the X Length of the rack (double) <br />
		/// </summary>
		public ParameterAccessor<double> LengthX { get { return new ParameterAccessor<double>(this, "LengthX"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Y Length of the rack (double) <br />
		/// </summary>
		public ParameterAccessor<double> LengthY { get { return new ParameterAccessor<double>(this, "LengthY"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Z length (height) of the rack (double) <br />
		/// </summary>
		public ParameterAccessor<double> LengthZ { get { return new ParameterAccessor<double>(this, "LengthZ"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the penetration item index (int) <br />
		/// </summary>
		public ParameterAccessor<int> PenetrationItemIndex { get { return new ParameterAccessor<int>(this, "PenetrationItemIndex"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the “uses adapter” (bool) <br />
		/// </summary>
		public ParameterAccessor<bool> UsesAdapter { get { return new ParameterAccessor<bool>(this, "UsesAdapter"); } }

		#endregion

		#region additional parameters
		#endregion additional parameters
	}
}
