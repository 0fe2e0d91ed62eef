/*
 * Wraps a machine-object data record as a typed DriveZLsiRsi linear drive under
 * DriveZLsiRsiDescription, with accessors in its partial.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.PalPlusObjects
{
	namespace MachineObjects
	{
		[ModelObject(ModelObjectType.MachineObject, "DriveZLsiRsiDescription")]
		public partial class DriveZLsiRsi : MachineObjectData, IPalDriveLinear
		{
			public const string TypeName = "DriveZLsiRsiDescription";

			#region Constructors

			internal DriveZLsiRsi(MachineObjectData dataObject) : base(dataObject)
			{
			}

			#endregion

			#region Member Functions

			public new DriveZLsiRsi CreateUpdateObject()
			{
				// ToModelObject turns the base update object back into a DriveZLsiRsi, so callers
				// keep the typed accessors on the result.
				return base.CreateUpdateObject().ToModelObject<DriveZLsiRsi>();
			}

			#endregion

			#region Properties

			private static ModelObjectAttribute Metadata
			{
				get { return typeof(DriveZLsiRsi).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
			}

			#endregion
		}
	}
}
