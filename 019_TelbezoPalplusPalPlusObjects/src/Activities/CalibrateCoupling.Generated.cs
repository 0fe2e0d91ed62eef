using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Calibrates the plunger coupling positions.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "CalibrateCoupling" )]
	public class CalibrateCoupling : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal re-typing of an existing activity record.
		/// </summary>
		internal CalibrateCoupling( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="CalibrateCoupling"/> class.
		/// </summary>
		public CalibrateCoupling()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the attribute and is independent of the class name.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Throws when this exact type has no ModelObject attribute.
			get { return typeof( CalibrateCoupling ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "CalibrationMode".<br/>
		/// CalibrationMode. 0 = upper coupling position, 1 = lower coupling position.
		/// </summary>
		public ParameterAccessor<int> CalibrationMode
		{
			// Typed as int. Per the summary, 0 selects the upper coupling position and 1 the
			// lower. No range check happens here, so other values pass through.
			get { return new ParameterAccessor<int>( this, "CalibrationMode" ); }
		}
		#endregion
	}
}
