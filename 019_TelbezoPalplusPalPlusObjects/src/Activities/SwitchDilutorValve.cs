using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Switches the Dilutor valve.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "SwitchDilutorValve")]
	public class SwitchDilutorValve : ActivityData
	{
		/// <summary>
		/// Typed view over an ActivityData that already exists. Dilutor and ValvePosition are
		/// looked up by string key.
		/// </summary>
		internal SwitchDilutorValve(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new SwitchDilutorValve activity instance.
		/// </summary>
		public SwitchDilutorValve() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// Returns "SwitchDilutorValve" from the attribute. Renaming the class does not change
			// it.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Inherited attributes are excluded, so the attribute must stay on this class or index
			// 0 throws.
			get { return typeof(SwitchDilutorValve).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Dilutor parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Dilutor { get { return new ParameterAccessor<MachineObjectReference>(this, "Dilutor"); } }
		/// <summary>
		/// Access to ValvePosition parameter.
		/// </summary>
		public ParameterAccessor<Int32> ValvePosition { get { return new ParameterAccessor<Int32>(this, "ValvePosition"); } }
	}
}
