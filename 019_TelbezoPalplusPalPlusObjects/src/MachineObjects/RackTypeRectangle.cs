using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object that represents 2D rack type machine object. A rack type defines the general rules and layout.
	/// Rack types are defined in the <a href="RackTypeCustomDescription.html">RackTypeCustomDescription</a> standard machine object.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "RackTypeRectangleDescription")]
	public class RackTypeRectangle : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IRackType, ITrayType, ITemplateBasedMachineObject, IComposite
	{
		/// <summary>
		/// Represents the type name as defined in PalPlusApi.
		/// </summary>
		public const string TypeName = "RackTypeRectangleDescription";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dataObject">The data object.</param>
		internal RackTypeRectangle(MachineObjectData dataObject) : base(dataObject) { }
		#region web service stuff
		// Creates and returns a copy of this object that also presents the latest changes.
		public new RackTypeRectangle CreateUpdateObject()
		{
			// Converts the refreshed base copy into a RackTypeRectangle, keeping the row, column
			// and offset accessors available. Hiding with "new" means callers holding a
			// MachineObjectData still receive the untyped copy.
			return base.CreateUpdateObject().ToModelObject<RackTypeRectangle>();
		}

		/// <summary>
		/// Returns the class's ModelObject attribute. Its type name,
		/// "RackTypeRectangleDescription", must equal the TypeName constant, since both identify
		/// this type to PalPlusApi. A rename has to change both places together.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			// Each get performs fresh reflection, with no cached value.
			get
			{
				// With inherit set to false, only the attribute written on RackTypeRectangle
				// itself is found; a derived class would need its own. An absent attribute gives
				// an empty array, and [0] then throws IndexOutOfRangeException.
				return typeof(RackTypeRectangle).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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
		/// Returns a ParameterAccessor in r/o mode  for length in Y direction of all available cavities in one row of the slot (double) <br />
		/// </summary>
		public ParameterAccessor<double> TotalRowLengthY { get { return new ParameterAccessor<double>(this, "TotalRowLengthY"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode  for the length in X direction of all available cavities in one column of the slot (double) <br />
		/// </summary>
		public ParameterAccessor<double> TotalColumnLengthX { get { return new ParameterAccessor<double>(this, "TotalColumnLengthX"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the available rows of a slot (int) <br />
		/// </summary>
		public ParameterAccessor<int> Rows { get { return new ParameterAccessor<int>(this, "Rows"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the available columns of a slot (int) <br />
		/// </summary>
		public ParameterAccessor<int> Columns { get { return new ParameterAccessor<int>(this, "Columns"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the length in X of a slot (double) <br />
		/// </summary>
		public ParameterAccessor<double> LengthX { get { return new ParameterAccessor<double>(this, "LengthX"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the length in Y of a slot (double) <br />
		/// </summary>
		public ParameterAccessor<double> LengthY { get { return new ParameterAccessor<double>(this, "LengthY"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the height of a slot(double) <br />
		/// </summary>
		public ParameterAccessor<double> LengthZ { get { return new ParameterAccessor<double>(this, "LengthZ"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the first sample offset (<see cref="Vector">Vector</see>) <br />
		/// </summary>
		public ParameterAccessor<Vector> FirstSampleOffset { get { return new ParameterAccessor<Vector>(this, "FirstSampleOffset"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the index orientation (int) <br />
		/// </summary>
		public ParameterAccessor<int> IndexingOrientation { get { return new ParameterAccessor<int>(this, "IndexingOrientation"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode  for the slot span (int) <br />
		/// </summary>
		public ParameterAccessor<int> SlotSpan { get { return new ParameterAccessor<int>(this, "SlotSpan"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the penetration item index (int) <br />
		/// </summary>
		public ParameterAccessor<int> PenetrationItemIndex { get { return new ParameterAccessor<int>(this, "PenetrationItemIndex"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the alternate sample offset (<see cref="Vector">Vector</see>) <br />
		/// Handling of the rack samples is done depending on this value.
		/// </summary>
		public ParameterAccessor<Vector> AlternateSampleOffset { get { return new ParameterAccessor<Vector>(this, "AlternateSampleOffset"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the “uses adapter” (bool) <br />
		/// </summary>
		public ParameterAccessor<bool> UsesAdapter { get { return new ParameterAccessor<bool>(this, "UsesAdapter"); } }

		#endregion

		#region additional parameters
		#endregion additional parameters
	}
}
