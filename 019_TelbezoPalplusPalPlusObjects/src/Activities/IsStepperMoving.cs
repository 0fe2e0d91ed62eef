using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Returns true if positioning system is moving.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "IsStepperMoving")]
	public class IsStepperMoving : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists as IsStepperMoving. Only Target is exposed.
		/// </summary>
		internal IsStepperMoving(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new IsStepperMoving activity instance.
		/// </summary>
		public IsStepperMoving() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// Returns the attribute name "IsStepperMoving". Renaming the class does not change it.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Not cached. A missing attribute makes index 0 throw.
			get { return typeof(IsStepperMoving).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Target parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
	}
}
