using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Log statistics for TAM device
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "LogTamDeviceStatistics" )]
	public class LogTamDeviceStatistics : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record.
		/// </summary>
		internal LogTamDeviceStatistics( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="LogTamDeviceStatistics"/> class.
		/// </summary>
		public LogTamDeviceStatistics()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Returns the attribute name, so a class rename leaves it unchanged.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection on every call. Index 0 throws if the attribute is absent.
			get { return typeof( LogTamDeviceStatistics ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// TAM 5200
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// A fresh accessor on each read over the "machineObject" parameter.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}
		#endregion
	}
}
