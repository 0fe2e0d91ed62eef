using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Resets the temperature control state of an instrument
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "ResetTemperatureControl" )]
	public class ResetTemperatureControl : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal constructor that re-types an existing activity record through the base.
		/// </summary>
		internal ResetTemperatureControl( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="ResetTemperatureControl"/> class.
		/// </summary>
		public ResetTemperatureControl()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the attribute, so renaming the class leaves it unchanged.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Only attributes declared on this class count, so the lookup throws if the attribute
			// moves to a base class.
			get { return typeof( ResetTemperatureControl ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}

		#endregion
	}
}
