using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// ResetToFactoryTemperatureCalibrationUtility
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "ResetToFactoryTemperatureCalibrationUtility" )]
	public class ResetToFactoryTemperatureCalibrationUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record.
		/// </summary>
		internal ResetToFactoryTemperatureCalibrationUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="ResetToFactoryTemperatureCalibrationUtility"/> class.
		/// </summary>
		public ResetToFactoryTemperatureCalibrationUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Returns the attribute name string, unchanged by a class rename.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection each call. It throws when the attribute is not declared directly on this
			// class.
			get { return typeof( ResetToFactoryTemperatureCalibrationUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// The palplus instrument.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The "machineObject" key must match the stored parameter, while the property name can
			// change.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}
		#endregion
	}
}
