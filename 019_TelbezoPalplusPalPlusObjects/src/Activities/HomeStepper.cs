using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Moves Stepper axis to Home sensor.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "HomeStepper")]
	public class HomeStepper : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists as HomeStepper. Direction, Velocity and Target
		/// are reached through their string keys.
		/// </summary>
		internal HomeStepper(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new HomeStepper activity instance.
		/// </summary>
		public HomeStepper() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// Returns "HomeStepper" from the attribute. Code that looks activities up by name
			// depends on this string, not on the class identifier.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Each access repeats the lookup. If the attribute is missing, index 0 throws. If it
			// is of another type, "as" gives null.
			get { return typeof(HomeStepper).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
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
	}
}
