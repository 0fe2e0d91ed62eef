using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// releases the specified tool
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "ReleaseObject")]
	public class ReleaseObject : ActivityData
	{
		/// <summary>
		/// Typed view over an ActivityData that already exists. This class declares no parameters.
		/// </summary>
		internal ReleaseObject(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new ReleaseObject activity instance.
		/// </summary>
		public ReleaseObject() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// Returns "ReleaseObject" from the attribute. Renaming the class leaves the registered
			// name unchanged.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Not cached. A missing attribute makes index 0 throw.
			get { return typeof(ReleaseObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}
	}
}
