using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Disables the robot arm.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "DisableRobotArmUtility" )]
	public class DisableRobotArmUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal re-typing of an existing activity record through the base.
		/// </summary>
		internal DisableRobotArmUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="DisableRobotArmUtility"/> class.
		/// </summary>
		public DisableRobotArmUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The attribute name, kept separate from the C# identifier.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection on every read. It fails if the attribute is absent from this class.
			get { return typeof( DisableRobotArmUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// TAM 5200
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// A new accessor is made on each get, keyed by the exact "machineObject" string.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}
		#endregion
	}
}
