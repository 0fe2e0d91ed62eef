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
	[ModelObject(ModelObjectType.MachineObject, "WashVialDescription")]
	public class WashVial : MachineObjectData, ICopyable, ICreatable, IWashSource, IObstacle, IPenetratable, IMoveTarget, ITeachTarget, ITeachable
	{
		/// <summary>
		/// Represents the type name as defined in PalPlusApi.
		/// </summary>
		public const string TypeName = "WashVialDescription";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dataObject">The data object.</param>
		internal WashVial(MachineObjectData dataObject) : base(dataObject) { }
		#region web service stuff
		// Creates and returns a copy of this object that also presents the latest changes.
		public new WashVial CreateUpdateObject()
		{
			// Rewraps the refreshed base copy as a WashVial so its typed accessors stay available.
			// This method hides the base version, so callers holding a base reference get the
			// untyped copy.
			return base.CreateUpdateObject().ToModelObject<WashVial>();
		}

		/// <summary>
		/// Reads the WashVial ModelObject attribute. Its name, "WashVialDescription", must equal
		/// TypeName.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			// No caching is done, so each get repeats the lookup.
			get
			{
				// Inherited attributes are ignored. If the attribute is removed, [0] throws
				// IndexOutOfRangeException.
				return typeof(WashVial).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}
		#endregion

		#region standard parameters

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the current aspirated volume. (<see cref="Double">Double</see>) <br />
		/// </summary>
		public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the maximum depth to penetrate the WashVial when using the needle in the vial. (<see cref="Double">Double</see>) <br />
		/// </summary>
		public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the default depth to penetrate the WashVial when using the needle in the vial. (<see cref="Double">Double</see>) <br />
		/// </summary>
		public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the penetration speed (in mm/s) for the needle to insert into a WashVial.
		/// </summary>
		public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Depentration speed (in mm/s) for the needle to insert into a WashVial.
		/// </summary>
		public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the TubeTypeID used during the learning association process for detection of volatile material (int) <br />
		/// </summary>
		public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Z application tolerance (double) <br />
		/// Moving the needle Z application tolerance above the z bottom height for a WashVial to avoid collision.
		/// </summary>
		public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the diameter of the WashVial (double) <br />
		/// Only used when trying to get a new WashVial by estimation mode must be enabled
		/// </summary>
		public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the height of the opening of the WashVial (double) <br />
		/// Only used when trying to get a new WashVial by estimation mode must be enabled
		/// </summary>
		public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for a reference to MachineObject VialType(<a href="VialType.html">VialType</a>). <br />
		/// </summary>
		public ParameterAccessor<MachineObjectReference> VialType { get { return new ParameterAccessor<MachineObjectReference>(this, "VialType"); } }

		#endregion

	}
}
