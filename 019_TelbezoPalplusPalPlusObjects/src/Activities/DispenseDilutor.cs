using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Dispenses liquid from a dilutor.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "DispenseDilutor")]
	public class DispenseDilutor : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists as DispenseDilutor. Its parameters are reached
		/// by string key.
		/// </summary>
		internal DispenseDilutor(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new DispenseDilutor activity instance.
		/// </summary>
		public DispenseDilutor() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// Returns the attribute name. Renaming the class alone does not change what is
			// registered.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reflection runs on every call. A missing attribute makes index 0 throw.
			get { return typeof(DispenseDilutor).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Dilutor parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Dilutor { get { return new ParameterAccessor<MachineObjectReference>(this, "Dilutor"); } }
		/// <summary>
		/// Access to Volume parameter.
		/// </summary>
		public ParameterAccessor<Double> Volume { get { return new ParameterAccessor<Double>(this, "Volume"); } }
		/// <summary>
		/// Access to FlowRate parameter.
		/// </summary>
		public ParameterAccessor<Double> FlowRate { get { return new ParameterAccessor<Double>(this, "FlowRate"); } }
	}
}
