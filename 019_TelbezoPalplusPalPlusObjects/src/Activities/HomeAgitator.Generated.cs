using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Home the agitator unit. Stops target agitator unit at Z0 position.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "HomeAgitator" )]
	public class HomeAgitator : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Re-types an existing activity record as this class without copying anything in this
		/// constructor.
		/// </summary>
		internal HomeAgitator( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="HomeAgitator"/> class.
		/// </summary>
		public HomeAgitator()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Comes from the attribute string, so it stays the same if the class is renamed.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Index 0 assumes exactly one ModelObject attribute sits directly on this class.
			// Without it, every TypeName read throws.
			get { return typeof( HomeAgitator ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "Target".<br/>
		/// Target
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			// A new accessor is made on each read. The "Target" string is the stored parameter key
			// and has to match it exactly.
			get { return new ParameterAccessor<MachineObjectReference>( this, "Target" ); }
		}
		#endregion
	}
}
