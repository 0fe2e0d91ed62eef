using System;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Type of a vial.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "VialTypeDescription")]
	public class VialType : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IRackItemType, ITemplateBasedMachineObject
	{
		/// <summary>
		/// Represents the type name as defined in PalPlusApi.
		/// </summary>
		public const string TypeName = "VialTypeDescription";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dataObject">The data object.</param>
		internal VialType(MachineObjectData dataObject) : base(dataObject) { }
		#region web service stuff
		// Creates and returns a copy of this object that also presents the latest changes.
		public new VialType CreateUpdateObject()
		{
			// Wraps the refreshed base copy as a VialType, so penetration depths, speeds and cap
			// settings stay typed. This method hides the base one rather than overriding it.
			// Callers holding a MachineObjectData reference therefore receive the untyped copy.
			return base.CreateUpdateObject().ToModelObject<VialType>();
		}

		/// <summary>
		/// Provides the ModelObject attribute on VialType. Its name, "VialTypeDescription", must
		/// match the TypeName constant, because both identify the same PalPlusApi type.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			// There is no caching, so every read repeats the reflection.
			get
			{
				// With inherit false, only the attribute on VialType itself counts. If it were
				// removed, the empty result makes [0] throw. The "as" cast cannot yield null,
				// because the type filter already guarantees a ModelObjectAttribute.
				return typeof(VialType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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
		/// Returns a ParameterAccessor in r/o mode for the default depth to penetrate the Vial when using the needle in the vial. (double) <br />
		/// </summary>
		public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the maximum depth to penetrate the Vial when using the needle in the vial. (double) <br />
		/// </summary>
		public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the inner diameter of the Vial body.(double) <br />
		/// </summary>
		public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the height of the vial opening (neck) only..(double) <br />
		/// </summary>
		public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the inner volume of the vial body. (double) <br />
		/// </summary>
		public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the penetration speed (in mm/s) for the needle to insert into a vial. (double) <br />
		/// </summary>
		public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Depentration speed (in mm/s) for the needle to insert into a vial. (double) <br />
		/// </summary>
		public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the distance between vial floor and stripping/skimming tube bottom (uncertainty factor included) for underside level sensing (double) <br />
		/// </summary>
		public ParameterAccessor<double> StripDistance { get { return new ParameterAccessor<double>(this, "StripDistance"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the Z application tolerance (double) <br />
		/// Moving the needle Z application tolerance above the z bottom height for a target well on the rack to avoid collision.
		/// </summary>
		public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the search distance for a needle handling device to search for a needle or the point where the robot itself makes contact the needle handling device (double) <br />
		/// </summary>
		public ParameterAccessor<double> SearchDistance { get { return new ParameterAccessor<double>(this, "SearchDistance"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the type of cap on the vial (CapType attribute in Vial element). (int) <br />
		/// </summary>
		public ParameterAccessor<int> CapType { get { return new ParameterAccessor<int>(this, "CapType"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for whether the whole the vial is allowed to be transported with a needle (&lt;TubeNeedleTransport&gt; element). (bool) <br />
		/// </summary>
		public ParameterAccessor<bool> AllowNeedleTransport { get { return new ParameterAccessor<bool>(this, "AllowNeedleTransport"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for whether the vial should be disposed of in the waste container. Otherwise, the vial will be disposed of in the nest (DisposeInWasteContainer attribute in Vial element). (bool) <br />
		/// </summary>
		public ParameterAccessor<bool> DisposeInWasteContainer { get { return new ParameterAccessor<bool>(this, "DisposeInWasteContainer"); } }

		#endregion
	}
}
