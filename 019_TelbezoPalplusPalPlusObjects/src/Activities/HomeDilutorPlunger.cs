using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Homes the syringe plunger
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "HomeDilutorPlunger")]
	public class HomeDilutorPlunger : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists. Its single parameter key is lowercase
		/// "machineObject", unlike the property name.
		/// </summary>
		internal HomeDilutorPlunger(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new HomeDilutorPlunger activity instance.
		/// </summary>
		public HomeDilutorPlunger() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The registered name is read from the attribute on this class.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reflection runs on every call. Removing the attribute makes index 0 throw.
			get { return typeof(HomeDilutorPlunger).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to machineObject parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> MachineObject { get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); } }
	}
}
