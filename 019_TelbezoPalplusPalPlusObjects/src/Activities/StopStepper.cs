using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Stops carrier movement.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "StopStepper")]
	public class StopStepper : ActivityData
	{
		/// <summary>
		/// Typed view over an ActivityData that already exists. Target and WaitForTerm are looked
		/// up by string key.
		/// </summary>
		internal StopStepper(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new StopStepper activity instance.
		/// </summary>
		public StopStepper() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The registered name comes from the attribute, so a class rename leaves it unchanged.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reflection runs on every call. An absent attribute makes index 0 throw.
			get { return typeof(StopStepper).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Target parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
		/// <summary>
		/// Access to WaitForTerm parameter.
		/// </summary>
		public ParameterAccessor<Boolean> WaitForTerm { get { return new ParameterAccessor<Boolean>(this, "WaitForTerm"); } }
	}
}
