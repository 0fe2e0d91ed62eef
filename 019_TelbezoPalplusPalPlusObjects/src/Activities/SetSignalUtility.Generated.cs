using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Sets all i/o signals.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "SetSignalUtility" )]
	public class SetSignalUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal re-typing of an existing activity record.
		/// </summary>
		internal SetSignalUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="SetSignalUtility"/> class.
		/// </summary>
		public SetSignalUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Taken from the attribute rather than from the class name.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Index 0 throws if this type loses its ModelObject attribute.
			get { return typeof( SetSignalUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// The Palplus instrument.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// Each read makes a fresh accessor over the "machineObject" parameter.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}
		#endregion
	}
}
