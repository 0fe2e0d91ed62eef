using System;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Type of a waste vial.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "WasteVialTypeDescription")]
	public class WasteVialType : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject
	{
		/// <summary>
		/// Represents the type name as defined in PalPlusApi.
		/// </summary>
		public const string TypeName = "WasteVialTypeDescription";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dataObject">The data object.</param>
		internal WasteVialType(MachineObjectData dataObject) : base(dataObject) { }
		#region web service stuff
		// Creates and returns a copy of this object that also presents the latest changes.
		public new WasteVialType CreateUpdateObject()
		{
			// Converts the refreshed base copy into a WasteVialType. The "new" modifier hides the
			// base method, so the typed result appears only through a WasteVialType reference.
			return base.CreateUpdateObject().ToModelObject<WasteVialType>();
		}

		/// <summary>
		/// Returns the ModelObject attribute declared here. "WasteVialTypeDescription" must stay
		/// identical in the attribute and in TypeName, since both name this type for PalPlusApi.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			// Each access performs the reflection lookup again.
			get
			{
				// Inherited attributes are not searched. If the attribute is absent, indexing the
				// empty array with [0] throws IndexOutOfRangeException.
				return typeof(WasteVialType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}
		#endregion

		#region standard parameters
		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the parameter IsImmutable (<see cref="Boolean">Boolean</see>) <br />
		/// </summary>
		public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the parameter IsEmbeddedResource (<see cref="Boolean">Boolean</see>) <br />
		/// </summary>
		public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the default depth to penetrate the waste vial when using the needle in the vial. (<see cref="Double">Double</see>) <br />
		/// </summary>
		public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the maximum depth to penetrate the waste vial when using the needle in the vial. (<see cref="Double">Double</see>) <br />
		/// </summary>
		public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the inner diameter of the waste vial body.(<see cref="Double">Double</see>) <br />
		/// </summary>
		public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the height of the waste vial opening (neck) only..(<see cref="Double">Double</see>) <br />
		/// </summary>
		public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the inner volume of the waste vial body.(<see cref="Double">Double</see>) <br />
		/// </summary>
		public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the penetration speed (in mm/s) for the needle to insert into a waste vial.(<see cref="Double">Double</see>) <br />
		/// </summary>
		public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Depentration speed (in mm/s) for the needle to insert into a waste vial.(<see cref="Double">Double</see>) <br />
		/// </summary>
		public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Z application tolerance (double) <br />
		/// Moving the needle Z application tolerance above the z bottom height for a waste vial to avoid collision.
		/// </summary>
		public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode if bottom sensing is supported or not. If it is not supported, the bottom sensing is simulated by means of the defaultPenetrationDepth.(<see cref="Boolean">Boolean</see>) <br />
		/// </summary>
		public ParameterAccessor<bool> SupportsBottomSense { get { return new ParameterAccessor<bool>(this, "SupportsBottomSense"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for whether or not the object can be detectable by an instrument triggering its Trigger input. (<see cref="Boolean">Boolean</see>) <br />
		/// </summary>
		public ParameterAccessor<bool> IsDetectable { get { return new ParameterAccessor<bool>(this, "IsDetectable"); } }

		#endregion
	}
}
