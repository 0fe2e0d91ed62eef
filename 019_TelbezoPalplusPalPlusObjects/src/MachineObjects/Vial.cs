using System;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Proxy class modeling a physically existing instance.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "VialDescription")]
	public class Vial : MachineObjectData, IVolatileVial, IVolatileObject, IAttachable, IVial, IPenetratable, IMoveTarget, IRackItem, ITeachTarget, ITeachable
	{
		/// <summary>
		/// Represents the type name as defined in PalPlusApi.
		/// </summary>
		public const string TypeName = "VialDescription";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dataObject">The data object.</param>
		internal Vial(MachineObjectData dataObject) : base(dataObject) { }
		#region web service stuff
		// Creates and returns a copy of this object that also presents the latest changes.
		public new Vial CreateUpdateObject()
		{
			// Wraps the refreshed base copy as a Vial, keeping Volume, depths and the VialType
			// reference typed. Because the method hides rather than overrides, a call through a
			// MachineObjectData reference still returns the untyped copy.
			return base.CreateUpdateObject().ToModelObject<Vial>();
		}

		/// <summary>
		/// Exposes the ModelObject attribute on Vial. Its name, "VialDescription", must match
		/// TypeName.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			// The value is recomputed by reflection on every read.
			get
			{
				// Only the attribute declared on Vial is searched, not inherited ones. A missing
				// attribute makes [0] throw rather than produce null.
				return typeof(Vial).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}
		#endregion

		#region standard parameters

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the current aspirated volume. (<see cref="Double">Double</see>) <br />
		/// </summary>
		public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the maximum depth to penetrate the Vial when using the needle in the vial. (<see cref="Double">Double</see>) <br />
		/// </summary>
		public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the default depth to penetrate the wash vial when using the needle in the vial. (<see cref="Double">Double</see>) <br />
		/// </summary>
		public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the penetration speed (in mm/s) for the needle to insert into a wash vial.
		/// </summary>
		public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Depentration speed (in mm/s) for the needle to insert into a wash vial.
		/// </summary>
		public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the TubeTypeID used during the learning association process for detection of volatile material (int) <br />
		/// </summary>
		public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Z application tolerance (double) <br />
		/// Moving the needle Z application tolerance above the z bottom height for a Vial to avoid collision.
		/// </summary>
		public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the diameter of the Vial (double) <br />
		/// Only used when trying to get a new Vial by estimation mode must be enabled
		/// </summary>
		public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the height of the opening of the Vial (double) <br />
		/// Only used when trying to get a new Vial by estimation mode must be enabled
		/// </summary>
		public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for a reference to MachineObject VialType(<a href="VialType.html">VialType</a>). <br />
		/// </summary>
		public ParameterAccessor<MachineObjectReference> VialType { get { return new ParameterAccessor<MachineObjectReference>(this, "VialType"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for whether or not the Vial can be transported with a needle(bool) <br />
		/// Pushes as assigned by MachineObjectDescription
		/// </summary>
		public ParameterAccessor<bool> AllowNeedleTransport { get { return new ParameterAccessor<bool>(this, "AllowNeedleTransport"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for whether or not the Vial can be discarded in the waste container(bool) <br />
		/// Pushes as assigned by MachineObjectDescription
		/// </summary>
		public ParameterAccessor<bool> DisposeInWasteContainer { get { return new ParameterAccessor<bool>(this, "DisposeInWasteContainer"); } }

		#endregion

	}
}
