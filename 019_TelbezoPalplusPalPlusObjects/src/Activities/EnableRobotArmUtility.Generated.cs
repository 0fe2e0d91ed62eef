using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Enables the robot arm.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "EnableRobotArmUtility" )]
	public class EnableRobotArmUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record.
		/// </summary>
		internal EnableRobotArmUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="EnableRobotArmUtility"/> class.
		/// </summary>
		public EnableRobotArmUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Returns the attribute name, so a class rename has no effect on it.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Only attributes declared on this type are searched, and index 0 throws when there
			// are none.
			get { return typeof( EnableRobotArmUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// TAM 5200
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The "machineObject" key must match the stored parameter name, while the property
			// name is free to change.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}
		#endregion
	}
}
