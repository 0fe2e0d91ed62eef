using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Calibrates the plunger and syringe hall sensor cutoff thresholds.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "CalibrateHallSensor" )]
	public class CalibrateHallSensor : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record.
		/// </summary>
		internal CalibrateHallSensor( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="CalibrateHallSensor"/> class.
		/// </summary>
		public CalibrateHallSensor()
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
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection on each read. Index 0 throws if the attribute is missing.
			get { return typeof( CalibrateHallSensor ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "CalibrationMode".<br/>
		/// CalibratioMode (0: Syringe, 1: Plunger)
		/// </summary>
		public ParameterAccessor<int> CalibrationMode
		{
			// Per the summary, 0 means syringe and 1 means plunger. Nothing here restricts the int
			// to those two values.
			get { return new ParameterAccessor<int>( this, "CalibrationMode" ); }
		}
		#endregion
	}
}
