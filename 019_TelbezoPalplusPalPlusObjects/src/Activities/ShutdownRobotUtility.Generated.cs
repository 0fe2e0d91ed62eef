using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Shutdown robot.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "ShutdownRobotUtility" )]
	public class ShutdownRobotUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record.
		/// </summary>
		internal ShutdownRobotUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="ShutdownRobotUtility"/> class.
		/// </summary>
		public ShutdownRobotUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Returns the attribute's name, not the C# identifier.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection on each read. A missing attribute makes [0] throw.
			get { return typeof( ShutdownRobotUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}

		#endregion
	}
}
