// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'WellPlateTypeRectangleDescription'.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "WellPlateTypeRectangleDescription")]
	public partial class WellPlateTypeRectangle : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IWellPlateType, ITrayType, ITemplateBasedMachineObject, IComposite, IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		/// <summary>
		/// Internal, so instances are made only inside this assembly, each wrapping a
		/// MachineObjectData passed on to the base constructor.
		/// </summary>
		internal WellPlateTypeRectangle(MachineObjectData dataObject)
			: base(dataObject)
	{}
	
	/// <summary>
	  /// Creates a writable object to update this object.
	  /// </summary>
		public WellPlateTypeRectangle CreateUpdateObject()
		{
			// Converts the writable copy from the base call into a WellPlateTypeRectangle so its
			// typed accessors can be used on it.
			return PalPlusObjectsExtensions.ToModelObject<WellPlateTypeRectangle>(base.CreateUpdateObject());
		}

		private static ModelObjectAttribute Metadata
		{
			get
			{
				// Index 0 relies on the single ModelObject attribute declared on this class;
				// inherited attributes are excluded by the false argument.
				return (ModelObjectAttribute)typeof(WellPlateTypeRectangle)
					.GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
			}
		}
	}
}
