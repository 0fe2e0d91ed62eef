using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Resets the right robot arm.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "ResetRobotArm" )]
	public class ResetRobotArm : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record with no extra state.
		/// </summary>
		internal ResetRobotArm( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="ResetRobotArm"/> class.
		/// </summary>
		public ResetRobotArm()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Returns the attribute's name string, which is separate from the class identifier.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Uses reflection on each call. Index 0 requires the ModelObject attribute to stay on
			// this type.
			get { return typeof( ResetRobotArm ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}

		#endregion
	}
}
