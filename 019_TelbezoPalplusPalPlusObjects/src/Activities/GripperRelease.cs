using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// opens the gripper
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "GripperRelease")]
	public class GripperRelease : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists as GripperRelease. It is internal, so only
		/// this assembly can convert.
		/// </summary>
		internal GripperRelease(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new GripperRelease activity instance.
		/// </summary>
		public GripperRelease() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the ModelObject attribute. Keep it matched with the name the
			// control layer expects.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Not cached, so each access repeats the reflection. The attribute must stay on this
			// exact class.
			get { return typeof(GripperRelease).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}
	}
}
