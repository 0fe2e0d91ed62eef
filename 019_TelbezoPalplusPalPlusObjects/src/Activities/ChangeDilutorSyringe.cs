using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Changes the dilutor syringe size.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "ChangeDilutorSyringe")]
	public class ChangeDilutorSyringe : ActivityData
	{
		/// <summary>
		/// Wraps an ActivityData that already exists as ChangeDilutorSyringe. Only the Dilutor
		/// parameter is exposed.
		/// </summary>
		internal ChangeDilutorSyringe(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new ChangeDilutorSyringe activity instance.
		/// </summary>
		public ChangeDilutorSyringe() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The name comes from the attribute, so a class rename does not change the
			// registration key.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Each call repeats the attribute lookup. Removing the attribute breaks TypeName with
			// IndexOutOfRangeException.
			get { return typeof(ChangeDilutorSyringe).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Dilutor parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Dilutor { get { return new ParameterAccessor<MachineObjectReference>(this, "Dilutor"); } }
	}
}
