// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'BarcodeReaderDescription'.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "BarcodeReaderDescription")]
	public partial class BarcodeReader : MachineObjectData, IObstacle, ITeachTarget, ITeachable, IComposite, IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		/// <summary>
		/// Internal constructor wrapping existing data; callers get instances through the
		/// model-object conversion.
		/// </summary>
		internal BarcodeReader(MachineObjectData dataObject)
			: base(dataObject)
	{}
	
	/// <summary>
	  /// Creates a writable object to update this object.
	  /// </summary>
		public BarcodeReader CreateUpdateObject()
		{
			// Returns the base writable copy converted to BarcodeReader, so its typed accessors
			// stay usable.
			return PalPlusObjectsExtensions.ToModelObject<BarcodeReader>(base.CreateUpdateObject());
		}

		/// <summary>
		/// Reads the ModelObject attribute by reflection. Indexing [0] relies on the attribute
		/// being declared on this class.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				return (ModelObjectAttribute)typeof(BarcodeReader)
					.GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
			}
		}
	}
}
