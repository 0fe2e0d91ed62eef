using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Empties a dilutor into waste.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "EmptyDilutor")]
	public class EmptyDilutor : ActivityData
	{
		/// <summary>
		/// Typed view over an ActivityData that already exists. It exposes only Dilutor and
		/// FlowRate.
		/// </summary>
		internal EmptyDilutor(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new EmptyDilutor activity instance.
		/// </summary>
		public EmptyDilutor() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the attribute argument "EmptyDilutor", not from the class name.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Not cached. If the attribute is absent, index 0 throws.
			get { return typeof(EmptyDilutor).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Dilutor parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Dilutor { get { return new ParameterAccessor<MachineObjectReference>(this, "Dilutor"); } }
		/// <summary>
		/// Access to FlowRate parameter.
		/// </summary>
		public ParameterAccessor<Double> FlowRate { get { return new ParameterAccessor<Double>(this, "FlowRate"); } }
	}
}
