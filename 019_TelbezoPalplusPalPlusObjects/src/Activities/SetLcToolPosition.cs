using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Moves LC Tool to requested position.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "SetLcToolPosition")]
	public class SetLcToolPosition : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists in the typed SetLcToolPosition view. It is
		/// internal, so only this assembly can do that conversion.
		/// </summary>
		internal SetLcToolPosition(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new SetLcToolPosition activity instance.
		/// </summary>
		public SetLcToolPosition() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// Returns the string from the attribute, not the class name. Code that looks
			// activities up by name depends on the two staying in step.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Inherited attributes are excluded (false), so a subclass would need its own
			// ModelObject attribute. Without one, index 0 throws.
			get { return typeof(SetLcToolPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Target parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
		/// <summary>
		/// Access to WashSource parameter.
		/// </summary>
		public ParameterAccessor<Int32> WashSource { get { return new ParameterAccessor<Int32>(this, "WashSource"); } }
		/// <summary>
		/// Access to LcPosition parameter.
		/// </summary>
		public ParameterAccessor<Int32> LcPosition { get { return new ParameterAccessor<Int32>(this, "LcPosition"); } }
	}
}
