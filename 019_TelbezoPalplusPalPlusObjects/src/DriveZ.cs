/*
 * Wraps a machine-object data record as a typed DriveZ linear drive under DriveZDescription;
 * accessors are in the ParameterDefinitions partial.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.PalPlusObjects
{
	namespace MachineObjects
	{
		[ModelObject(ModelObjectType.MachineObject, "DriveZDescription")]
		public partial class DriveZ : MachineObjectData, IPalDriveLinear
		{
			public const string TypeName = "DriveZDescription";

			#region Constructors

			/// <summary>
			/// Internal, so only this assembly builds a DriveZ, by handing an existing data object
			/// to the base constructor.
			/// </summary>
			internal DriveZ(MachineObjectData dataObject) : base(dataObject)
			{
			}

			#endregion

			#region Member Functions

			public new DriveZ CreateUpdateObject()
			{
				return base.CreateUpdateObject().ToModelObject<DriveZ>();
			}

			#endregion

			#region Properties

			private static ModelObjectAttribute Metadata
			{
				get { return typeof(DriveZ).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
			}

			#endregion
		}
	}
}
