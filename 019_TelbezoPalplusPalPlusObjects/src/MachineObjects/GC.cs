// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'GCDescription'.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "GCDescription")]
	public partial class GC : MachineObjectData, ICopyable, ICreatable, IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		/// <summary>
		/// Internal constructor: instances wrap existing data rather than being created with new
		/// from outside.
		/// </summary>
		internal GC(MachineObjectData dataObject)
			: base(dataObject)
	{}
	
	/// <summary>
	  /// Creates a writable object to update this object.
	  /// </summary>
		public GC CreateUpdateObject()
		{
			// Returns the base writable copy converted to GC.
			return PalPlusObjectsExtensions.ToModelObject<GC>(base.CreateUpdateObject());
		}

		/// <summary>
		/// Reads GC's ModelObject attribute by reflection. Indexing [0] depends on that attribute.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				return (ModelObjectAttribute)typeof(GC)
					.GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
			}
		}
	}
}
