using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Generate Beep
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "BeepUtility" )]
	public class BeepUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal re-typing of an existing activity record.
		/// </summary>
		internal BeepUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="BeepUtility"/> class.
		/// </summary>
		public BeepUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Returns the attribute name, not the class identifier.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Index 0 throws if the ModelObject attribute is removed from this type.
			get { return typeof( BeepUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// Machine
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// Keyed "machineObject". Beep, the other beep activity, has no such parameter.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "Duration".<br/>
		/// Duration Time in seconds
		/// </summary>
		public ParameterAccessor<double> Duration
		{
			// A double in seconds, so 0.5 means half a second. Nothing here rejects negative
			// values or zero.
			get { return new ParameterAccessor<double>( this, "Duration" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "Frequency".<br/>
		/// Frequency of the beep in Hz
		/// </summary>
		public ParameterAccessor<double> Frequency
		{
			// In hertz, so 440 means 440 cycles per second. No range is enforced here.
			get { return new ParameterAccessor<double>( this, "Frequency" ); }
		}
		#endregion
	}
}
