using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Check if plunger is inserted into syringe. If plunger is inserted into syringe should move.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "CheckPlunger" )]
	public class CheckPlunger : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record.
		/// </summary>
		internal CheckPlunger( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="CheckPlunger"/> class.
		/// </summary>
		public CheckPlunger()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Returns the attribute's name string.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		/// <summary>
		/// Reflection on every read. It throws without the attribute.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get { return typeof( CheckPlunger ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "PlungerMounted".<br/>
		/// parameter is filled if plunger is inserted
		/// </summary>
		public ParameterAccessor<bool> PlungerMounted
		{
			// Described as filled when a plunger is inserted, so it is a bool that the activity
			// reports rather than a setting.
			get { return new ParameterAccessor<bool>( this, "PlungerMounted" ); }
		}
		/// <summary>
		/// Gets an accessor for the parameter "TCouplingCompressed".
		/// </summary>
		public ParameterAccessor<bool> TCouplingCompressed
		{
			// The "TCouplingCompressed" key must match the stored parameter exactly.
			get { return new ParameterAccessor<bool>( this, "TCouplingCompressed" ); }
		}
		#endregion
	}
}
