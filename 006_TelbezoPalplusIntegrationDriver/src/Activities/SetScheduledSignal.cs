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
	/// Schedules future set of a specified driver signal to specified time.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "SetScheduledSignal")]
	public class SetScheduledSignal : Activity
	{
		/// <summary>
		/// Creates a new direct execution activity SetScheduledSignal.
		/// </summary>
		public SetScheduledSignal(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}
		
		/// <summary>
		/// Creates a new SetScheduledSignal from a transboundary serializable data object.
		/// </summary>
		internal SetScheduledSignal(ActivityData dataObject) : base(dataObject)
		{
		}
		
		/// <summary>
		/// Creates a new SetScheduledSignal.
		/// </summary>
		public SetScheduledSignal() : base()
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
			return "SetScheduledSignal";
		    } 
		}
		
		/// <summary>
		/// Returns the metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Throws if the attribute is removed, because element [0] is read without a length
				// check.
				return (typeof(SetScheduledSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
			}
		}
		
		/// <summary>
		/// Signal to set.
		/// </summary>
		public IModuleReference Signal
		{
			get
			{
				IModuleReference value;
				// Signal is a module reference stored under this key. Null means unset.
				if (this.TryGetValue("Signal", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["Signal"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter Signal.
		/// </summary>
		public IParameterDefinition Signal_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Signal");
			}
		}
		
		/// <summary>
		/// Defines the time when to set the signal.
		/// </summary>
		public Quantity Time
		{
			get
			{
				Quantity value;
				// Time is a Quantity under the key "Time". Null means no schedule time has been
				// set.
				if (this.TryGetValue("Time", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["Time"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter Time.
		/// </summary>
		public IParameterDefinition Time_Definition
		{
			get
			{
				// The key must match the Time getter and setter so that the definition describes
				// the same parameter.
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Time");
			}
		}
	}
}
