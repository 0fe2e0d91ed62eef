using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Zeroes the A/D value for the capacitive transducer.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "StartBubbleDetector")]
	public class StartBubbleDetector : ActivityData
	{
		/// <summary>
		/// Lets this assembly view a generic ActivityData as StartBubbleDetector without creating a
		/// new activity.
		/// </summary>
		internal StartBubbleDetector(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new StartBubbleDetector activity instance.
		/// </summary>
		public StartBubbleDetector() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// This is the key the activity is registered under, taken from the attribute on this
			// class.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reflection runs on every access and nothing is cached. If the attribute is missing,
			// the array is empty and index 0 throws.
			get { return typeof(StartBubbleDetector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Target parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
	}
}
