using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Resets all modules of an instrument
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "ResetModules" )]
	public class ResetModules : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal path that views an existing activity record as this type.
		/// </summary>
		internal ResetModules( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="ResetModules"/> class.
		/// </summary>
		public ResetModules()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The attribute string is the name other code sees, not the C# class name.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Repeated reflection on each read. A missing attribute makes the [0] index throw.
			get { return typeof( ResetModules ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}

		#endregion
	}
}
