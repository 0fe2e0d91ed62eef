/*
 * Gives a machine-object data record the typed DriveW face under the DriveWDescription
 * model-object name; unlike the other drives here it also implements IPlunger, and its parameter
 * accessors live in the ParameterDefinitions partial.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.PalPlusObjects
{
	namespace MachineObjects
	{
		[ModelObject(ModelObjectType.MachineObject, "DriveWDescription")]
		public partial class DriveW : MachineObjectData, IPlunger, IPalDriveLinear
		{
			public const string TypeName = "DriveWDescription";

			#region Constructors

			internal DriveW(MachineObjectData dataObject) : base(dataObject)
			{
			}

			#endregion

			#region Member Functions

			public new DriveW CreateUpdateObject()
			{
				return base.CreateUpdateObject().ToModelObject<DriveW>();
			}

			#endregion

			#region Properties

			private static ModelObjectAttribute Metadata
			{
				// Reflection runs on every read; index 0 relies on the ModelObject attribute
				// declared on this class, since inherit is false.
				get { return typeof(DriveW).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
			}

			#endregion
		}
	}
}
