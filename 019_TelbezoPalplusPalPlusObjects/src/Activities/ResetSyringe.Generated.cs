using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Resets the syringe
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "ResetSyringe" )]
	public class ResetSyringe : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal constructor that passes an existing activity record to the base.
		/// </summary>
		internal ResetSyringe( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="ResetSyringe"/> class.
		/// </summary>
		public ResetSyringe()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The attribute string is the name, so a class rename does not alter it.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// The [0] lookup throws if the attribute is removed or is only inherited.
			get { return typeof( ResetSyringe ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}

		#endregion
	}
}
