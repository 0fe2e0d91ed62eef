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
	/// Moves the syringe so that it has a defined air volume in the syringe.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "PreFillSyringe")]
	public class PreFillSyringe : Activity
	{
		/// <summary>
		/// Creates a new direct execution activity PreFillSyringe.
		/// </summary>
		public PreFillSyringe(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}
		
		/// <summary>
		/// Creates a new PreFillSyringe from a transboundary serializable data object.
		/// </summary>
		internal PreFillSyringe(ActivityData dataObject) : base(dataObject)
		{
		}
		
		/// <summary>
		/// Creates a new PreFillSyringe.
		/// </summary>
		public PreFillSyringe() : base()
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
			return "PreFillSyringe";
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
				return (typeof(PreFillSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
			}
		}
		
		/// <summary>
		/// Volume of fluid in the syringe.
		/// </summary>
		public Quantity Volume
		{
			get
			{
				Quantity value;
				// Null means no volume is stored. The key must match the setter and
				// Volume_Definition.
				if (this.TryGetValue("Volume", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["Volume"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter Volume.
		/// </summary>
		public IParameterDefinition Volume_Definition
		{
			get
			{
				// Throws InvalidCastException when Definition is not a parameter definition
				// container.
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Volume");
			}
		}
	}
}
