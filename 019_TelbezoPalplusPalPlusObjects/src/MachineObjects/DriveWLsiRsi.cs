// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'DriveWLsiRsiDescription'.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "DriveWLsiRsiDescription")]
	public partial class DriveWLsiRsi : MachineObjectData, IPlunger, IPalDriveLinear, IPalDrive, IDataPublisher, IPalBusObject, IComposite, IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		/// <summary>
		/// Wraps an existing data object; the constructor is internal, so outside code gets
		/// instances through the model-object conversion rather than by calling new.
		/// </summary>
		internal DriveWLsiRsi(MachineObjectData dataObject)
			: base(dataObject)
	{}
	
	/// <summary>
	  /// Creates a writable object to update this object.
	  /// </summary>
		public DriveWLsiRsi CreateUpdateObject()
		{
			// Casts the writable copy made by the base class back to DriveWLsiRsi, so callers can
			// reach the typed parameter accessors on it.
			return PalPlusObjectsExtensions.ToModelObject<DriveWLsiRsi>(base.CreateUpdateObject());
		}

		/// <summary>
		/// Reads the ModelObject attribute on this class by reflection each time it is called.
		/// Indexing [0] assumes the attribute is present, and it always is here.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				return (ModelObjectAttribute)typeof(DriveWLsiRsi)
					.GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
			}
		}
	}
}
