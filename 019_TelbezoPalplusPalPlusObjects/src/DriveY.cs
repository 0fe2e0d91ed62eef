/*
 * Wraps a machine-object data record as a typed DriveY linear drive, registered under
 * DriveYDescription, with parameter accessors in its partial.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.PalPlusObjects
{
	namespace MachineObjects
	{
		[ModelObject(ModelObjectType.MachineObject, "DriveYDescription")]
		public partial class DriveY : MachineObjectData, IPalDriveLinear
		{
			/// <summary>
			/// Holds the same string as the ModelObject attribute above; changing one without the
			/// other splits the two names.
			/// </summary>
			public const string TypeName = "DriveYDescription";

			#region Constructors

			internal DriveY(MachineObjectData dataObject) : base(dataObject)
			{
			}

			#endregion

			#region Member Functions

			public new DriveY CreateUpdateObject()
			{
				return base.CreateUpdateObject().ToModelObject<DriveY>();
			}

			#endregion

			#region Properties

			private static ModelObjectAttribute Metadata
			{
				get { return typeof(DriveY).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
			}

			#endregion
		}
	}
}
