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
	/// Retracts a needle guide to defined distance.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "RetractNeedleGuide")]
	public class RetractNeedleGuide : Activity
	{
		/// <summary>
		/// Creates a new direct execution activity RetractNeedleGuide.
		/// </summary>
		public RetractNeedleGuide(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}
		
		/// <summary>
		/// Creates a new RetractNeedleGuide from a transboundary serializable data object.
		/// </summary>
		internal RetractNeedleGuide(ActivityData dataObject) : base(dataObject)
		{
		}
		
		/// <summary>
		/// Creates a new RetractNeedleGuide.
		/// </summary>
		public RetractNeedleGuide() : base()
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
			return "RetractNeedleGuide";
		    } 
		}
		
		/// <summary>
		/// Returns the metadata of this activity.
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Only attributes declared on this class are searched. The cast yields null only
				// if the found attribute had another type.
				return (typeof(RetractNeedleGuide).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
			}
		}
		
		/// <summary>
		/// Distance to lift.
		/// </summary>
		public Quantity Distance
		{
			get
			{
				Quantity value;
				// Null means no distance is stored. The key must match the setter and
				// Distance_Definition.
				if (this.TryGetValue("Distance", out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				this["Distance"] = value;
			}
		}
		
		/// <summary>
		/// Returns the params specification of the parameter Distance.
		/// </summary>
		public IParameterDefinition Distance_Definition
		{
			get
			{
				// Throws InvalidCastException when Definition is not an
				// IParameterDefinitionContainer.
				return ((IParameterDefinitionContainer)(this.Definition)).GetParameterDefinition("Distance");
			}
		}
	}
}
