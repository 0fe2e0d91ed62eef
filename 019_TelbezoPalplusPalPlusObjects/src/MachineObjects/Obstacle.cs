// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'ObstacleDescription'.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "ObstacleDescription")]
	public partial class Obstacle : MachineObjectData, ICopyable, ICreatable, IObstacle, ITeachTarget, ITeachable, IMachineObjectData, IParameterContainer, IXmlSerializable
	{
		/// <summary>
		/// Internal constructor: wraps existing data and is not built directly by outside code.
		/// </summary>
		internal Obstacle(MachineObjectData dataObject)
			: base(dataObject)
	{}
	
	/// <summary>
	  /// Creates a writable object to update this object.
	  /// </summary>
		public Obstacle CreateUpdateObject()
		{
			// Returns the base writable copy converted to Obstacle, keeping the typed accessors.
			return PalPlusObjectsExtensions.ToModelObject<Obstacle>(base.CreateUpdateObject());
		}

		/// <summary>
		/// Reads the ModelObject attribute by reflection. Indexing [0] assumes it is present.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				return (ModelObjectAttribute)typeof(Obstacle)
					.GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
			}
		}
	}
}
