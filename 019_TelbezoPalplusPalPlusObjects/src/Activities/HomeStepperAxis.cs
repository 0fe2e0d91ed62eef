using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Moves negative in order to move to a reference position.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "HomeStepperAxis")]
	public class HomeStepperAxis : ActivityData
	{
		/// <summary>
		/// Typed view over an ActivityData that already exists. Only Target is exposed.
		/// </summary>
		internal HomeStepperAxis(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new HomeStepperAxis activity instance.
		/// </summary>
		public HomeStepperAxis() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the attribute argument "HomeStepperAxis", not from the class
			// name.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Only attributes declared on this class are searched. If none is present, index 0
			// throws.
			get { return typeof(HomeStepperAxis).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Target parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
	}
}
