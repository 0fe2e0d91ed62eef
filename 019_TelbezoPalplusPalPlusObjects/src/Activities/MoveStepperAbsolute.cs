using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Moves carrier to absolute position.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "MoveStepperAbsolute")]
	public class MoveStepperAbsolute : ActivityData
	{
		/// <summary>
		/// Typed view over an ActivityData that already exists. The keys of the accessors below
		/// must match the parameter names exactly, including case.
		/// </summary>
		internal MoveStepperAbsolute(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new MoveStepperAbsolute activity instance.
		/// </summary>
		public MoveStepperAbsolute() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// Returns "MoveStepperAbsolute" from the attribute. Renaming the class does not change
			// the registered name.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Searches only this class's own attributes. If none is present, index 0 throws. If
			// the first is another attribute type, "as" returns null.
			get { return typeof(MoveStepperAbsolute).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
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
