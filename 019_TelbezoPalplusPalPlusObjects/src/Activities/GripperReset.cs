using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// sets the gripper to unknown position which means
	/// that the random access gripper must be Referenced
	/// before further access to that gripper
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "GripperReset")]
	public class GripperReset : ActivityData
	{
		/// <summary>
		/// Typed view over an ActivityData that already exists. This activity has no parameters.
		/// </summary>
		internal GripperReset(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new GripperReset activity instance.
		/// </summary>
		public GripperReset() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// Returns the attribute name "GripperReset". Changing the attribute string changes the
			// registration key.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Only attributes declared on this class are searched. If none is present, index 0
			// throws IndexOutOfRangeException.
			get { return typeof(GripperReset).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}
	}
}
