using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Waits for a specific time in seconds with tenth of miliseconds resolution.<br/>
	/// Waits for the specific time even if the state of the activity is paused.<br/>
	/// The activity can stay BUSY a little longer if its Abort event happens in the middle of execution (abort event is used in forced stop mechanism).
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "Wait" )]
	public class Wait : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record.
		/// </summary>
		internal Wait( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="Wait"/> class.
		/// </summary>
		public Wait()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Returns the attribute name.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection each call. Index 0 throws without the attribute on this exact type.
			get { return typeof( Wait ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion

		#region Parameter Accessors
		/// <summary>
		/// Gets an accessor for the parameter "Time".<br/>
		/// The wait time of the activity.
		/// </summary>
		public ParameterAccessor<double> Time
		{
			// A double, per the summary in seconds, so 1.5 waits one and a half seconds. Nothing
			// here checks for zero or a negative value.
			get { return new ParameterAccessor<double>( this, "Time" ); }
		}
		#endregion
	}
}
