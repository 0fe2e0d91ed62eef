using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Attaches / detaches a tool to a probehead
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "SetToolState")]
	public class SetToolState : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists. Attachable and AttachmentState below read and
		/// write its parameters by string key.
		/// </summary>
		internal SetToolState(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new SetToolState activity instance.
		/// </summary>
		public SetToolState() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The registered name comes from the attribute argument, so renaming the class does
			// not change it.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Inherited attributes are ignored. This class must carry its own ModelObject
			// attribute or index 0 throws.
			get { return typeof(SetToolState).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Attachable parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Attachable { get { return new ParameterAccessor<MachineObjectReference>(this, "Attachable"); } }
		/// <summary>
		/// Access to AttachmentState parameter.
		/// </summary>
		public ParameterAccessor<Boolean> AttachmentState { get { return new ParameterAccessor<Boolean>(this, "AttachmentState"); } }
	}
}
