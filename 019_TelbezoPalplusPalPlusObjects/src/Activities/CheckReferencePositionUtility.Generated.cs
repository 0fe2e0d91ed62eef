using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Check whether the calibration mark is in front of the reference position of the robot arm. If this returns false the arm should be rotated at home position until the reference position marks align.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "CheckReferencePositionUtility" )]
	public class CheckReferencePositionUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal re-typing of an existing activity record as this check activity.
		/// </summary>
		internal CheckReferencePositionUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="CheckReferencePositionUtility"/> class.
		/// </summary>
		public CheckReferencePositionUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Uses the attribute name rather than the class identifier.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection on every call. It throws when no ModelObject attribute is declared
			// directly here.
			get { return typeof( CheckReferencePositionUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// The MachineObject.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The key is the lower-case "machineObject", unlike the capitalised property name.
			// Renaming the property is safe, but changing the string breaks the lookup.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "robotArm".<br/>
		/// The parameter of this activity is going to be ignored. It exist for historical reasons only.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> RobotArm
		{
			// The accessor is still exposed and keyed "robotArm" even though its own documentation
			// says the value is ignored.
			get { return new ParameterAccessor<MachineObjectReference>( this, "robotArm" ); }
		}
		#endregion
	}
}
