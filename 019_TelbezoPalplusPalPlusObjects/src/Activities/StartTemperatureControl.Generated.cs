using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Starts fine temperature control of the TAM device
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "StartTemperatureControl" )]
	public class StartTemperatureControl : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record, passed unchanged to the base.
		/// </summary>
		internal StartTemperatureControl( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="StartTemperatureControl"/> class.
		/// </summary>
		public StartTemperatureControl()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// This name is the attribute's string, not the class name, even though the two are the
			// same here.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Looked up by reflection on each call. It throws if the ModelObject attribute is
			// missing from this exact type.
			get { return typeof( StartTemperatureControl ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}

		#endregion
	}
}
