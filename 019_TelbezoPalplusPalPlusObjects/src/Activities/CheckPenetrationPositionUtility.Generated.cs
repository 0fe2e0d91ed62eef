using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Check whether the calibration mark is in front of the penetration position of the robot arm. If this returns false the arm should be rotated at home position until the penetration position marks align.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "CheckPenetrationPositionUtility" )]
	public class CheckPenetrationPositionUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record.
		/// </summary>
		internal CheckPenetrationPositionUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="CheckPenetrationPositionUtility"/> class.
		/// </summary>
		public CheckPenetrationPositionUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the attribute, independent of the class name.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection on each read. Index 0 throws if the attribute is missing.
			get { return typeof( CheckPenetrationPositionUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// The machine object.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The key "machineObject" differs in case from the property name, and only the string
			// must match.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "robotArm".<br/>
		/// The parameter of this activity is going to be ignored. It exist for historical reasons only.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> RobotArm
		{
			// Still keyed "robotArm" and exposed, although documented as ignored.
			get { return new ParameterAccessor<MachineObjectReference>( this, "robotArm" ); }
		}
		#endregion
	}
}
