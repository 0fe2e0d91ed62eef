using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Sets current real position of positioning system.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "SetStepperPosition")]
	public class SetStepperPosition : ActivityData
	{
		/// <summary>
		/// Typed view over an ActivityData that already exists. Target and Position are read and
		/// written by string key.
		/// </summary>
		internal SetStepperPosition(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new SetStepperPosition activity instance.
		/// </summary>
		public SetStepperPosition() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// Returns the attribute name. A class rename leaves "SetStepperPosition" unchanged.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Not cached. A missing attribute makes index 0 throw IndexOutOfRangeException.
			get { return typeof(SetStepperPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Target parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
		/// <summary>
		/// Access to Position parameter.
		/// </summary>
		public ParameterAccessor<Double> Position { get { return new ParameterAccessor<Double>(this, "Position"); } }
	}
}
