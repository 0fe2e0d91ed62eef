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
	/// Stops desorption.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "StopSpmeDesorb")]
	public class StopSpmeDesorb : Activity
	{
		/// <summary>
		/// Creates a new direct execution activity StopSpmeDesorb.
		/// </summary>
		public StopSpmeDesorb(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}
		
		/// <summary>
		/// Creates a new StopSpmeDesorb from a transboundary serializable data object.
		/// </summary>
		internal StopSpmeDesorb(ActivityData dataObject) : base(dataObject)
		{
		}
		
		/// <summary>
		/// Creates a new StopSpmeDesorb.
		/// </summary>
		public StopSpmeDesorb() : base()
		{
		}
		
		/// <summary>
		/// Returns the driver model type name of this activity type.
		/// </summary>
		public static string TypeName 
		{ 
		    get
		    {
			// This must equal the attribute name above. Renaming only one of the two splits the
			// type name from its metadata.
			return "StopSpmeDesorb";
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
				return (typeof(StopSpmeDesorb).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
			}
		}
	}
}
