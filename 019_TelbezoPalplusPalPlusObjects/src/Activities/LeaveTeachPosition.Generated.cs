using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Leaves the current teach position.
	/// </summary>
	[ModelObject( ModelObjectType.Activity, "LeaveTeachPosition" )]
	public class LeaveTeachPosition : ActivityData
	{
		#region Construction and Initialization
		
		/// <summary>
		/// Internal re-typing of an existing activity record.
		/// </summary>
		internal LeaveTeachPosition( ActivityData dataObject )
			: base( dataObject )
		{
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="LeaveTeachPosition"/> class.
		/// </summary>
		public LeaveTeachPosition()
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
			// Index 0 throws if this class loses its ModelObject attribute.
			get { return typeof( LeaveTeachPosition ).GetCustomAttributes ( typeof ( ModelObjectAttribute ), false )[ 0 ] as ModelObjectAttribute; }
		}
		
		#endregion
		
		#region Parameter Accessors

		/// <summary>
		/// Gets an accessor for the parameter "Target".<br/>
		/// The target
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			// A capitalised "Target" key. It must match the stored parameter name exactly.
			get { return new ParameterAccessor<MachineObjectReference>( this, "Target" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "MoveHome".<br/>
		/// indicates if arm should only move plunger and syringe home
		/// </summary>
		public ParameterAccessor<bool> MoveHome
		{
			// Per its description, when true only the plunger and syringe are sent home.
			get { return new ParameterAccessor<bool>( this, "MoveHome" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "NegativeDirection".<br/>
		/// indicates if arm should only rotate clockwise instead of taking the shortest way around.
		/// </summary>
		public ParameterAccessor<bool> NegativeDirection
		{
			// Per its description, when true the arm rotates clockwise only instead of taking the
			// shorter way.
			get { return new ParameterAccessor<bool>( this, "NegativeDirection" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "IsLastTeachPosition".<br/>
		/// indicate this is the last teach position
		/// </summary>
		public ParameterAccessor<bool> IsLastTeachPosition
		{
			// A bool flag. Each read builds a new accessor over the same key.
			get { return new ParameterAccessor<bool>( this, "IsLastTeachPosition" ); }
		}

		/// <summary>
		/// Gets an accessor for the parameter "Workflow".<br/>
		/// 1 =&gt; teachpipToMeasure, 2 =&gt; draw, 3 =&gt; syringealign
		/// </summary>
		public ParameterAccessor<int> Workflow
		{
			// Per the summary, 1 is teachpipToMeasure, 2 is draw and 3 is syringealign. Other ints
			// are not rejected here.
			get { return new ParameterAccessor<int>( this, "Workflow" ); }
		}
		#endregion
	}
}
