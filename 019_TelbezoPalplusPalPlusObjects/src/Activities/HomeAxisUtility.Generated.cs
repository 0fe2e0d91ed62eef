using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Home axis utility.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "HomeAxisUtility" )]
	public class HomeAxisUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal constructor that re-types an existing activity record.
		/// </summary>
		internal HomeAxisUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="HomeAxisUtility"/> class.
		/// </summary>
		public HomeAxisUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// Comes from the attribute rather than from the class name.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Reflection runs each call. A missing attribute makes the [0] index throw.
			get { return typeof( HomeAxisUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// The Machineobject to move home
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// Each read builds a fresh accessor over the "machineObject" parameter.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}
		#endregion
	}
}
