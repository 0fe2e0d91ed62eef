using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Primes the syringe with solvent.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "PrimeDilutor")]
	public class PrimeDilutor : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists as PrimeDilutor. The five accessors below each
		/// address one parameter by its string name.
		/// </summary>
		internal PrimeDilutor(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new PrimeDilutor activity instance.
		/// </summary>
		public PrimeDilutor() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The registration name comes from the attribute. Keep it matched with the name the
			// control layer expects.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reflection runs on every access. If the attribute is missing, index 0 throws. If it
			// is of another type, the cast yields null.
			get { return typeof(PrimeDilutor).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Dilutor parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Dilutor { get { return new ParameterAccessor<MachineObjectReference>(this, "Dilutor"); } }
		/// <summary>
		/// Access to WastePosition parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> WastePosition { get { return new ParameterAccessor<MachineObjectReference>(this, "WastePosition"); } }
		/// <summary>
		/// Access to SolventPort parameter.
		/// </summary>
		public ParameterAccessor<Int32> SolventPort { get { return new ParameterAccessor<Int32>(this, "SolventPort"); } }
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
