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
	/// Starts adsorption.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "StartSpmeAdsorb")]
	public class StartSpmeAdsorb : Activity
	{
		/// <summary>
		/// Creates a new direct execution activity StartSpmeAdsorb.
		/// </summary>
		public StartSpmeAdsorb(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}
		
		/// <summary>
		/// Creates a new StartSpmeAdsorb from a transboundary serializable data object.
		/// </summary>
		internal StartSpmeAdsorb(ActivityData dataObject) : base(dataObject)
		{
		}
		
		/// <summary>
		/// Creates a new StartSpmeAdsorb.
		/// </summary>
		public StartSpmeAdsorb() : base()
		{
		}
		
		/// <summary>
		/// Returns the driver model type name of this activity type.
		/// </summary>
		public static string TypeName 
		{ 
		    get
		    {
			// This string must match the name in the DriverModelObject attribute on this class,
			// since both identify the same driver type.
			return "StartSpmeAdsorb";
		    } 
		}
		
		/// <summary>
		/// Returns the metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Indexing [0] throws if the DriverModelObject attribute is removed from the
				// class. The false argument means an attribute on a base class is not found here.
				return (typeof(StartSpmeAdsorb).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
			}
		}
		
		/// <summary>
		/// The target.
		/// </summary>
		public IModuleReference Target
		{
			get
			{
				IModuleReference value;
				// The key string must match the one used by the setter and by Target_Definition. A
				// misspelling would read and write a different parameter.
				if (this.TryGetValue("Target", out value))
				{
					return value;
				}
				// Null means no value is stored under this key, so callers can tell an unset
				// target from a set one.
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
				// This is a direct cast, so it throws InvalidCastException when Definition does
				// not implement IParameterDefinitionContainer.
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Target");
			}
		}
		
		/// <summary>
		/// The index.
		/// </summary>
		public Nullable<int> Index
		{
			get
			{
				int value;
				// The out type is int, so a stored 0 is returned as 0. Only an absent entry gives
				// null.
				if (this.TryGetValue("Index", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["Index"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter Index.
		/// </summary>
		public IParameterDefinition Index_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Index");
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
				// The returned Quantity is the stored value itself. Null again means unset.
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
		/// The depth to which the fiber penetrates.
		/// </summary>
		public Quantity FiberPenetrationDepth
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("FiberPenetrationDepth", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["FiberPenetrationDepth"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter FiberPenetrationDepth.
		/// </summary>
		public IParameterDefinition FiberPenetrationDepth_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("FiberPenetrationDepth");
			}
		}
		
		/// <summary>
		/// Specifies whether to agitate.
		/// </summary>
		public Nullable<bool> DoAgitation
		{
			get
			{
				bool value;
				// A nullable bool keeps three states: true, false, and unset (null).
				if (this.TryGetValue("DoAgitation", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				// Assigning null passes null to the indexer rather than the unset state that the
				// getter reports.
				this["DoAgitation"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter DoAgitation.
		/// </summary>
		public IParameterDefinition DoAgitation_Definition
		{
			get
			{
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("DoAgitation");
			}
		}
	}
}
