using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Returns current position of positioning system.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "GetStepperPosition")]
	public class GetStepperPosition : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists as GetStepperPosition. Only Target is exposed.
		/// </summary>
		internal GetStepperPosition(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new GetStepperPosition activity instance.
		/// </summary>
		public GetStepperPosition() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The name is taken from the attribute, independent of the class identifier.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Each call repeats the reflection lookup. A missing attribute makes index 0 throw.
			get { return typeof(GetStepperPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Target parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
	}
}
