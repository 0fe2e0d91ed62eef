// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'DriveVDescription'.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "DriveVDescription")]
	public partial class DriveV : MachineObjectData, IPalDriveLinear, IPalDrive, IDataPublisher, IPalBusObject, IComposite, IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		/// <summary>
		/// Internal constructor: instances wrap existing data and come from the model-object
		/// conversion.
		/// </summary>
		internal DriveV(MachineObjectData dataObject)
			: base(dataObject)
	{}
	
	/// <summary>
	  /// Creates a writable object to update this object.
	  /// </summary>
		public DriveV CreateUpdateObject()
		{
			// Returns the base writable copy converted to DriveV, so the typed accessors stay
			// available on it.
			return PalPlusObjectsExtensions.ToModelObject<DriveV>(base.CreateUpdateObject());
		}

		/// <summary>
		/// Fetches this class's ModelObject attribute by reflection. Indexing [0] relies on the
		/// attribute declared above.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				return (ModelObjectAttribute)typeof(DriveV)
					.GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
			}
		}
	}
}
