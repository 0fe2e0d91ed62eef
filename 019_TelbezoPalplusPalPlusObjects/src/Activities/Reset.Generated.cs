using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Checks if the syringe is above a vessel and move it down to dispense reagent if so. If the syringe is not above a vessel move axes home.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "Reset" )]
	public class Reset : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record, handed on to the base unchanged.
		/// </summary>
		internal Reset( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="Reset"/> class.
		/// </summary>
		public Reset()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Taken from the attribute, so the activity name stays the same if the class is
			// renamed.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection runs on every access. Index 0 fails when the attribute is absent because
			// inherited attributes are not searched.
			get { return typeof( Reset ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}

		#endregion
	}
}
