/*
 * Wraps a machine-object data record as a typed DriveX linear drive, registered under
 * DriveXDescription; the matching partial adds its parameter accessors.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.PalPlusObjects
{
	namespace MachineObjects
	{
		[ModelObject(ModelObjectType.MachineObject, "DriveXDescription")]
		public partial class DriveX : MachineObjectData, IPalDriveLinear
		{
			public const string TypeName = "DriveXDescription";

			#region Constructors

			internal DriveX(MachineObjectData dataObject) : base(dataObject)
			{
			}

			#endregion

			#region Member Functions

			/// <summary>
			/// Hides rather than overrides the base method, so a call through a MachineObjectData
			/// reference gets the untyped base result.
			/// </summary>
			public new DriveX CreateUpdateObject()
			{
				return base.CreateUpdateObject().ToModelObject<DriveX>();
			}

			#endregion

			#region Properties

			private static ModelObjectAttribute Metadata
			{
				get { return typeof(DriveX).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
			}

			#endregion
		}
	}
}
