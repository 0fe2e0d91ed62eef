using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Check if the current activity is executed at the given teach position
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "CheckTeachPosition" )]
	public class CheckTeachPosition : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal re-typing of an existing activity record.
		/// </summary>
		internal CheckTeachPosition( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="CheckTeachPosition"/> class.
		/// </summary>
		public CheckTeachPosition()
		{
		}
	
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the name of this type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the attribute, independent of the class.
			get { return Metadata.Name; }
		}
	
		#endregion
		
		#region Implementation
		
		private static ModelObjectAttribute Metadata
		{
			// Only attributes on this exact class are read, and index 0 throws if there are none.
			get { return typeof( CheckTeachPosition ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "Target".<br/>
		/// The syringe
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			// Keyed "Target" with a capital letter, unlike the "machineObject" key used by the
			// utility activities.
			get { return new ParameterAccessor<MachineObjectReference>( this, "Target" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "TeachPosition".<br/>
		/// Teach Position
		/// </summary>
		public ParameterAccessor<int> TeachPosition
		{
			// An int position index with no range check here.
			get { return new ParameterAccessor<int>( this, "TeachPosition" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "OpenCoverPlate".<br/>
		/// OpenCoverPlate
		/// </summary>
		public ParameterAccessor<bool> OpenCoverPlate
		{
			// A bool parameter. Each read wraps the same stored "OpenCoverPlate" key.
			get { return new ParameterAccessor<bool>( this, "OpenCoverPlate" ); }
		}
		#endregion
	}
}
