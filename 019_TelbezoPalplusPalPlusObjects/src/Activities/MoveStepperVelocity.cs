using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Moves carrier with given velocity until stopped.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "MoveStepperVelocity")]
	public class MoveStepperVelocity : ActivityData
	{
		/// <summary>
		/// Typed view over an ActivityData that already exists. Direction is an Int32 key, while
		/// Velocity and Acceleration are Double keys.
		/// </summary>
		internal MoveStepperVelocity(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new MoveStepperVelocity activity instance.
		/// </summary>
		public MoveStepperVelocity() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The registration name is read from the attribute on this class, not derived from the
			// class name.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Inherited attributes are ignored. Without the attribute here, index 0 throws and
			// TypeName fails.
			get { return typeof(MoveStepperVelocity).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Target parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
		/// <summary>
		/// Access to Direction parameter.
		/// </summary>
		public ParameterAccessor<Int32> Direction { get { return new ParameterAccessor<Int32>(this, "Direction"); } }
		/// <summary>
		/// Access to Velocity parameter.
		/// </summary>
		public ParameterAccessor<Double> Velocity { get { return new ParameterAccessor<Double>(this, "Velocity"); } }
		/// <summary>
		/// Access to Acceleration parameter.
		/// </summary>
		public ParameterAccessor<Double> Acceleration { get { return new ParameterAccessor<Double>(this, "Acceleration"); } }
	}
}
