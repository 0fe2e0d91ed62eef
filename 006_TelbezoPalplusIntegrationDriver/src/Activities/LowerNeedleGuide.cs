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
	/// Lowers a needle guide.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "LowerNeedleGuide")]
	public class LowerNeedleGuide : Activity
	{
		/// <summary>
		/// Creates a new direct execution activity LowerNeedleGuide.
		/// </summary>
		public LowerNeedleGuide(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
		{
		}
		
		/// <summary>
		/// Creates a new LowerNeedleGuide from a transboundary serializable data object.
		/// </summary>
		internal LowerNeedleGuide(ActivityData dataObject) : base(dataObject)
		{
		}
		
		/// <summary>
		/// Creates a new LowerNeedleGuide.
		/// </summary>
		public LowerNeedleGuide() : base()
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
			return "LowerNeedleGuide";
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
				return (typeof(LowerNeedleGuide).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
			}
		}
	}
}
