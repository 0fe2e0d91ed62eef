using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Disables the Motors
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "DisablePalDriveUtility" )]
	public class DisablePalDriveUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal wrap of an existing activity record.
		/// </summary>
		internal DisablePalDriveUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="DisablePalDriveUtility"/> class.
		/// </summary>
		public DisablePalDriveUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the attribute string.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection on every call. It throws without the attribute declared here.
			get { return typeof( DisablePalDriveUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// Machine
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// The "machineObject" key must match the stored parameter exactly.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}
		#endregion
	}
}
