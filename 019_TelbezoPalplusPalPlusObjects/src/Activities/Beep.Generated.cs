using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Telbezo.Palplus.Activities.Beep activity implementastion.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "Beep" )]
	public class Beep : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal re-typing of an existing activity record.
		/// </summary>
		internal Beep( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="Beep"/> class.
		/// </summary>
		public Beep()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the attribute, not from the class identifier.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Only this class's own attributes are read, and index 0 throws if there are none.
			get { return typeof( Beep ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}

		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "Duration".<br/>
		/// Duration Time in seconds
		/// </summary>
		public ParameterAccessor<double> Duration
		{
			// In seconds as a double. Unlike BeepUtility, this activity has no machine object
			// parameter.
			get { return new ParameterAccessor<double>( this, "Duration" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "Frequency".<br/>
		/// Frequency of the beep in Hz
		/// </summary>
		public ParameterAccessor<double> Frequency
		{
			// In hertz. No range is enforced here, so zero or negative values pass through.
			get { return new ParameterAccessor<double>( this, "Frequency" ); }
		}
		#endregion
	}
}
