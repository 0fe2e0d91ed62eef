using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Start fine temperature control and set standby temperature
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "SetStandbyTemperatureUtility" )]
	public class SetStandbyTemperatureUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal re-typing of an existing activity record.
		/// </summary>
		internal SetStandbyTemperatureUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="SetStandbyTemperatureUtility"/> class.
		/// </summary>
		public SetStandbyTemperatureUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the attribute.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Index 0 requires the attribute on this exact type, otherwise it throws.
			get { return typeof( SetStandbyTemperatureUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// The palplus instrument.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// A fresh accessor on each get, keyed "machineObject".
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}
		#endregion
	}
}
