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
	/// Stops injection.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "StopSpmeInject")]
	public class StopSpmeInject : Activity
	{
		/// <summary>
		/// Creates a new direct execution activity StopSpmeInject.
		/// </summary>
		public StopSpmeInject(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}
		
		/// <summary>
		/// Creates a new StopSpmeInject from a transboundary serializable data object.
		/// </summary>
		internal StopSpmeInject(ActivityData dataObject) : base(dataObject)
		{
		}
		
		/// <summary>
		/// Creates a new StopSpmeInject.
		/// </summary>
		public StopSpmeInject() : base()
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
			return "StopSpmeInject";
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
				return (typeof(StopSpmeInject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
			}
		}
	}
}
