// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'LCDescription'.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "LCDescription")]
	public partial class LC : MachineObjectData, ICopyable, ICreatable, IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		/// <summary>
		/// Internal constructor wrapping existing data; callers get instances through conversion.
		/// </summary>
		internal LC(MachineObjectData dataObject)
			: base(dataObject)
	{}
	
	/// <summary>
	  /// Creates a writable object to update this object.
	  /// </summary>
		public LC CreateUpdateObject()
		{
			// Converts the base writable copy back to LC.
			return PalPlusObjectsExtensions.ToModelObject<LC>(base.CreateUpdateObject());
		}

		/// <summary>
		/// Reflects over LC's ModelObject attribute. Indexing [0] relies on it being declared.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				return (ModelObjectAttribute)typeof(LC)
					.GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
			}
		}
	}
}
