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
	/// Pressurizes the selected target vial. Used to purge syringe/needle.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "PurgeVial")]
	public class PurgeVial : Activity
	{
		/// <summary>
		/// Creates a new direct execution activity PurgeVial.
		/// </summary>
		public PurgeVial(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}
		
		/// <summary>
		/// Creates a new PurgeVial from a transboundary serializable data object.
		/// </summary>
		internal PurgeVial(ActivityData dataObject) : base(dataObject)
		{
		}
		
		/// <summary>
		/// Creates a new PurgeVial.
		/// </summary>
		public PurgeVial() : base()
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
			return "PurgeVial";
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
				return (typeof(PurgeVial).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
			}
		}
		
		/// <summary>
		/// The target vial.
		/// </summary>
		public IModuleReference Target
		{
			get
			{
				IModuleReference value;
				// Null means no target vial has been stored under this key.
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
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Target");
			}
		}
		
		/// <summary>
		/// Time of vial and sample pressurization.
		/// </summary>
		public Quantity PurgeTime
		{
			get
			{
				Quantity value;
				// PurgeTime is kept as a Quantity, so its unit travels with the value.
				if (this.TryGetValue("PurgeTime", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["PurgeTime"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter PurgeTime.
		/// </summary>
		public IParameterDefinition PurgeTime_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("PurgeTime");
			}
		}
		
		/// <summary>
		/// Defines depth of needle in target vial.
		/// </summary>
		public Quantity PenetrationDepth
		{
			get
			{
				Quantity value;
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
				// The key passed here must match the one used by the PenetrationDepth getter and
				// setter.
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("PenetrationDepth");
			}
		}
	}
}
