using System;

using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Proxy class modeling a physically existing instance.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "RackCavityDescription")]
	public class RackCavity : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject
	{
		/// <summary>
		/// Represents the type name as defined in PalPlusApi.
		/// </summary>
		public const string TypeName = "RackCavityDescription";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dataObject">The data object.</param>
		internal RackCavity(MachineObjectData dataObject) : base(dataObject) { }
		#region web service stuff
		// Creates and returns a copy of this object that also presents the latest changes.
		public new RackCavity CreateUpdateObject()
		{
			// Turns the refreshed base copy into a RackCavity so Index and Offset remain usable.
			// Because of "new", a call through a base reference yields the untyped copy instead.
			return base.CreateUpdateObject().ToModelObject<RackCavity>();
		}

		/// <summary>
		/// Reads this class's ModelObject attribute. Its "RackCavityDescription" name has to match
		/// TypeName.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				// Only attributes declared on RackCavity are searched, and the reflection runs
				// anew each time. A missing attribute makes [0] throw IndexOutOfRangeException.
				return typeof(RackCavity).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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
		/// Returns a ParameterAccessor in r/o mode for the index of the rack cavity (<see cref="Int32">Int32</see>). <br />
		/// This index is unique in a rack and is an indicator of the absolute 
		/// position of the cavity in the rack on the worktable.
		/// </summary>
		public ParameterAccessor<int> Index { get { return new ParameterAccessor<int>(this, "Index"); } }

		/// <summary>
		/// Returns a ParameterAccessor in r/o mode for the cavity offset vector (<see cref="Vector">Vector</see>) <br />
		/// This describes the offset of this cavity from the slot’s first cavity coordinate system's origin.
		/// </summary>
		public ParameterAccessor<Vector> Offset { get { return new ParameterAccessor<Vector>(this, "Offset"); } }

		#endregion

	}
}
