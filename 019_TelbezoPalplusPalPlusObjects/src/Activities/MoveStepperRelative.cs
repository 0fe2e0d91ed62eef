using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Moves carrier relative from its current position.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "MoveStepperRelative")]
	public class MoveStepperRelative : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists as MoveStepperRelative. It exposes the same
		/// parameter keys as MoveStepperAbsolute.
		/// </summary>
		internal MoveStepperRelative(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new MoveStepperRelative activity instance.
		/// </summary>
		public MoveStepperRelative() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the attribute argument, so it is independent of the class
			// identifier.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reflection runs on every call with no cache. A missing attribute makes index 0
			// throw, and a different attribute type makes the cast yield null.
			get { return typeof(MoveStepperRelative).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Target parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
		/// <summary>
		/// Access to Position parameter.
		/// </summary>
		public ParameterAccessor<Double> Position { get { return new ParameterAccessor<Double>(this, "Position"); } }
		/// <summary>
		/// Access to Velocity parameter.
		/// </summary>
		public ParameterAccessor<Double> Velocity { get { return new ParameterAccessor<Double>(this, "Velocity"); } }
		/// <summary>
		/// Access to Acceleration parameter.
		/// </summary>
		public ParameterAccessor<Double> Acceleration { get { return new ParameterAccessor<Double>(this, "Acceleration"); } }
		/// <summary>
		/// Access to WaitForTerm parameter.
		/// </summary>
		public ParameterAccessor<Boolean> WaitForTerm { get { return new ParameterAccessor<Boolean>(this, "WaitForTerm"); } }
	}
}
