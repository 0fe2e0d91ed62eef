using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Re-Homes stepper axis utility object such that all positions
	/// of the given device remain unchanged.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "HomeStepperAxisUtility")]
	public class HomeStepperAxisUtility : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists. Its only parameter key is lowercase
		/// "machineObject", not the property name.
		/// </summary>
		internal HomeStepperAxisUtility(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new HomeStepperAxisUtility activity instance.
		/// </summary>
		public HomeStepperAxisUtility() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The registration name is read from the attribute. Renaming the class does not change
			// it.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Not cached. A missing attribute makes index 0 throw IndexOutOfRangeException.
			get { return typeof(HomeStepperAxisUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to machineObject parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject { get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); } }
	}
}
