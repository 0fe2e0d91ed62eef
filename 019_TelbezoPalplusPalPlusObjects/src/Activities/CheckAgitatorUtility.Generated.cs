using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// check agitator utility
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "CheckAgitatorUtility" )]
	public class CheckAgitatorUtility : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal re-typing of an existing activity record.
		/// </summary>
		internal CheckAgitatorUtility( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="CheckAgitatorUtility"/> class.
		/// </summary>
		public CheckAgitatorUtility()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The attribute string is the activity name.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Only this class's own attributes count, so the lookup throws without one.
			get { return typeof( CheckAgitatorUtility ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "Option".
		/// </summary>
		public ParameterAccessor<string> Option
		{
			// A free-form string with no allowed values listed here, so any text is passed
			// through.
			get { return new ParameterAccessor<string>( this, "Option" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "Speed".<br/>
		/// Speed
		/// </summary>
		public ParameterAccessor<double> Speed
		{
			// A double with no unit or range given here.
			get { return new ParameterAccessor<double>( this, "Speed" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "machineObject".<br/>
		/// Machine
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			// Keyed by the exact lower-case "machineObject" string.
			get { return new ParameterAccessor<MachineObjectReference>( this, "machineObject" ); }
		}
		#endregion
	}
}
