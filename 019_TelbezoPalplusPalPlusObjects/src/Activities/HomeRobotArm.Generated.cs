using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Activity to home the right robot arm. Calibrates the axes if they are not calibrated, moves the arm the end position and to home
	/// position and stays at home position.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "HomeRobotArm" )]
	public class HomeRobotArm : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Wraps an existing activity record through the base constructor. It is internal, so only
		/// this assembly can re-type a generic activity as this class.
		/// </summary>
		internal HomeRobotArm( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="HomeRobotArm"/> class.
		/// </summary>
		public HomeRobotArm()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The value is the name given in the ModelObject attribute above, so renaming the
			// class does not change it.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection runs again on every read. The [0] index throws if the ModelObject
			// attribute is removed, and the false argument means the attribute is not taken from a
			// base class.
			get { return typeof( HomeRobotArm ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}

		#endregion
	}
}
