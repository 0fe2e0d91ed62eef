using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// grabs the specified tool
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "GrabObject")]
	public class GrabObject : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists as GrabObject. The class declares no parameter
		/// accessors.
		/// </summary>
		internal GrabObject(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new GrabObject activity instance.
		/// </summary>
		public GrabObject() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The name is taken from the attribute, so it is independent of the class identifier.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reflection runs on every call. The cast yields null if the attribute type differs.
			get { return typeof(GrabObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}
	}
}
