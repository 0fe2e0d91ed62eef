// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'BarcodeScannerDescription'.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "BarcodeScannerDescription")]
	public partial class BarcodeScanner : MachineObjectData, IPalBusObject, IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		/// <summary>
		/// Internal constructor: wraps existing data and is not built directly by outside code.
		/// </summary>
		internal BarcodeScanner(MachineObjectData dataObject)
			: base(dataObject)
	{}
	
	/// <summary>
	  /// Creates a writable object to update this object.
	  /// </summary>
		public BarcodeScanner CreateUpdateObject()
		{
			// Converts the base writable copy back to BarcodeScanner.
			return PalPlusObjectsExtensions.ToModelObject<BarcodeScanner>(base.CreateUpdateObject());
		}

		/// <summary>
		/// Reflects over the ModelObject attribute. Indexing [0] assumes it is present, which it is
		/// here.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				return (ModelObjectAttribute)typeof(BarcodeScanner)
					.GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
			}
		}
	}
}
