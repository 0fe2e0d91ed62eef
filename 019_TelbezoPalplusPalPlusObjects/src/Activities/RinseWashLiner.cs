using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Moves liner in wash position to wash cell.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "RinseWashLiner")]
	public class RinseWashLiner : ActivityData
	{
		/// <summary>
		/// Used inside the assembly to view an existing ActivityData as a RinseWashLiner. The
		/// object is handed straight to the base constructor.
		/// </summary>
		internal RinseWashLiner(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new RinseWashLiner activity instance.
		/// </summary>
		public RinseWashLiner() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the ModelObject attribute, so renaming the class leaves the
			// registered name "RinseWashLiner" unchanged.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// The attribute is looked up by reflection on every call. Index 0 throws if the
			// attribute is removed.
			get { return typeof(RinseWashLiner).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Target parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
		/// <summary>
		/// Access to Cycles parameter.
		/// </summary>
		public ParameterAccessor<Int32> Cycles { get { return new ParameterAccessor<Int32>(this, "Cycles"); } }
	}
}
