using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Enables the Motors
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "EnablePalDriveUtility" )]
	public class EnablePalDriveUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal constructor that re-types an existing activity record.
		/// </summary>
		internal EnablePalDriveUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="EnablePalDriveUtility"/> class.
		/// </summary>
		public EnablePalDriveUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The attribute name, unaffected by renaming the class.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Only this class's own attributes are read, so a missing attribute throws at [0].
			get { return typeof( EnablePalDriveUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// Machine
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// Fresh accessor on each get, keyed by the lower-case "machineObject" string.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}
		#endregion
	}
}
