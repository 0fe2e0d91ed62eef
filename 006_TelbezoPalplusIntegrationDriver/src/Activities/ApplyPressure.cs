using System;
using System.Diagnostics;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Applies pressure at the defined target in order to open the seat from inside.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "ApplyPressure")]
	public class ApplyPressure : Activity
	{
		/// <summary>
		/// Creates a new direct execution activity ApplyPressure.
		/// </summary>
		public ApplyPressure(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}
		
		/// <summary>
		/// Creates a new ApplyPressure from a transboundary serializable data object.
		/// </summary>
		internal ApplyPressure(ActivityData dataObject) : base(dataObject)
		{
		}
		
		/// <summary>
		/// Creates a new ApplyPressure.
		/// </summary>
		public ApplyPressure() : base()
		{
		}
		
		/// <summary>
		/// Returns the driver model type name of this activity type.
		/// </summary>
		public static string TypeName 
		{ 
		    get
		    {
			// This must equal the attribute name above, since both name the driver type.
			return "ApplyPressure";
		    } 
		}
		
		/// <summary>
		/// Returns the metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Reads the first DriverModelObject attribute declared on this class, ignoring
				// base classes. It throws if there is none.
				return (typeof(ApplyPressure).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
			}
		}
		
		/// <summary>
		/// The target where to apply pressure.
		/// </summary>
		public IModuleReference Target
		{
			get
			{
				IModuleReference value;
				// The key must match the setter and Target_Definition. Null is returned when no
				// target has been stored.
				if (this.TryGetValue("Target", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["Target"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter Target.
		/// </summary>
		public IParameterDefinition Target_Definition
		{
			get
			{
				// A direct cast, so it throws when Definition is not a parameter definition
				// container.
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Target");
			}
		}
		
		/// <summary>
		/// The amount of time for which to pressurize.
		/// </summary>
		public Quantity PressurizeTime
		{
			get
			{
				Quantity value;
				// The unit and range of the time come from the Quantity and its definition, not
				// from this property.
				if (this.TryGetValue("PressurizeTime", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["PressurizeTime"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter PressurizeTime.
		/// </summary>
		public IParameterDefinition PressurizeTime_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("PressurizeTime");
			}
		}
		
		/// <summary>
		/// The depth to which to move.
		/// </summary>
		public Quantity PenetrationDepth
		{
			get
			{
				Quantity value;
				// PenetrationDepth and PenetrationSpeed are separate keys. Swapping the strings
				// would silently exchange the two values.
				if (this.TryGetValue("PenetrationDepth", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["PenetrationDepth"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter PenetrationDepth.
		/// </summary>
		public IParameterDefinition PenetrationDepth_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("PenetrationDepth");
			}
		}
		
		/// <summary>
		/// Speed with which to penetrate the target.
		/// </summary>
		public Quantity PenetrationSpeed
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("PenetrationSpeed", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["PenetrationSpeed"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter PenetrationSpeed.
		/// </summary>
		public IParameterDefinition PenetrationSpeed_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("PenetrationSpeed");
			}
		}
		
		/// <summary>
		/// Specify you want to leave after move completion.
		/// </summary>
		public Nullable<bool> LeaveObject
		{
			get
			{
				bool value;
				// Null here means LeaveObject was never set, which is distinct from an explicit
				// false.
				if (this.TryGetValue("LeaveObject", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["LeaveObject"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter LeaveObject.
		/// </summary>
		public IParameterDefinition LeaveObject_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("LeaveObject");
			}
		}
	}
}
