// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'PositionDescription'.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "PositionDescription")]
	public partial class Position : MachineObjectData, ICopyable, ICreatable, ITeachTarget, ITeachable, IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		/// <summary>
		/// Internal constructor wrapping existing data.
		/// </summary>
		internal Position(MachineObjectData dataObject)
			: base(dataObject)
	{}
	
	/// <summary>
	  /// Creates a writable object to update this object.
	  /// </summary>
		public Position CreateUpdateObject()
		{
			// Converts the base writable copy back to Position.
			return PalPlusObjectsExtensions.ToModelObject<Position>(base.CreateUpdateObject());
		}

		/// <summary>
		/// Reflects over Position's ModelObject attribute. Indexing [0] depends on it.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				return (ModelObjectAttribute)typeof(Position)
					.GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
			}
		}
	}
}
