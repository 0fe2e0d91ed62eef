using System;

using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object that represents a machine object that contains physical parameters of a well plate cavity, i.e. a single well of a plate.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "WellPlateCavityDescription")]
	public class WellPlateCavity : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject
	{
		/// <summary>
		/// Represents the type name as defined in PalPlusApi.
		/// </summary>
		public const string TypeName = "WellPlateCavityDescription";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dataObject">The data object.</param>
		internal WellPlateCavity(MachineObjectData dataObject) : base(dataObject) { }
		#region web service stuff
		// Creates and returns a copy of this object that also presents the latest changes.
		public new WellPlateCavity CreateUpdateObject()
		{
			// Wraps the refreshed base copy back into a WellPlateCavity so Index and Offset stay
			// reachable. Because this method hides the base one rather than overriding it, the
			// typed result appears only when the call goes through a WellPlateCavity reference.
			return base.CreateUpdateObject().ToModelObject<WellPlateCavity>();
		}

		/// <summary>
		/// Reads the ModelObject attribute declared on this class. Its name,
		/// "WellPlateCavityDescription", has to match TypeName.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				// The lookup is not inherited and runs again on every access. If the attribute is
				// missing, [0] throws instead of returning null.
				return typeof(WellPlateCavity).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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
		/// Returns a ParameterAccessor in r/o mode for the index of the wellplate cavity (int) <br />
		/// This index is unique in a wellplate and is an indicator of the absolute 
		/// position of the cavity in the wellplate on the worktable.
		/// </summary>
		public ParameterAccessor<int> Index { get { return new ParameterAccessor<int>(this, "Index"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the cavity offset vector (<see cref="Vector">Vector</see>) <br />
		/// This describes the offset of this cavity from the plate's first cavity coordinate system's origin.
		/// </summary>
		public ParameterAccessor<Vector> Offset { get { return new ParameterAccessor<Vector>(this, "Offset"); } }

		#endregion

	}
}
