using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// utility move to ejectposition
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "MoveToEjectPositionUtility" )]
	public class MoveToEjectPositionUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record.
		/// </summary>
		internal MoveToEjectPositionUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="MoveToEjectPositionUtility"/> class.
		/// </summary>
		public MoveToEjectPositionUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The attribute name, which survives a class rename.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection on every call. The [0] index fails without the attribute.
			get { return typeof( MoveToEjectPositionUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// The syringe machine object e.g. TAM5200
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The "machineObject" string is the parameter key and must stay exact.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}
		#endregion
	}
}
