using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// continuously grips in order to hold a plate securely
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "GripperGrip")]
	public class GripperGrip : ActivityData
	{
		/// <summary>
		/// Typed view over an ActivityData that already exists. GripperGrip declares no parameters
		/// of its own.
		/// </summary>
		internal GripperGrip(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new GripperGrip activity instance.
		/// </summary>
		public GripperGrip() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The registered name comes from the attribute argument "GripperGrip", not from the
			// class identifier.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reads the attribute on every call. Removing the attribute makes index 0 throw.
			get { return typeof(GripperGrip).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}
	}
}
