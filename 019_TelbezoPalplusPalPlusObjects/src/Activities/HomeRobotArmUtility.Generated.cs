using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Moves the robot arm to home position
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "HomeRobotArmUtility" )]
	public class HomeRobotArmUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record.
		/// </summary>
		internal HomeRobotArmUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="HomeRobotArmUtility"/> class.
		/// </summary>
		public HomeRobotArmUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Taken from the attribute string, not from the class name.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Index 0 throws if this exact class loses its ModelObject attribute.
			get { return typeof( HomeRobotArmUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// TAM 5200
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The property name and the "machineObject" key differ in case. Only the string has to
			// match the stored parameter.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}
		#endregion
	}
}
