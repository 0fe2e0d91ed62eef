/*
 * Wraps an activity's data as a typed model object whose ModelObject attribute registers it as an
 * Activity. It exposes one parameter, a reference to a machine object, through a string-keyed
 * accessor.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "ForceParkToolUtility")]
	public class ForceParkToolUtility : ActivityData
	{
		/// <summary>
		/// Wraps an existing activity data object. The public parameterless constructor below lets
		/// code outside the assembly create an empty one.
		/// </summary>
		internal ForceParkToolUtility(ActivityData dataObject) : base(dataObject)
		{
		}

		public ForceParkToolUtility() : base()
		{
		}

		public static string TypeName
		{
			get
			{
				return Metadata.Name;
			}
		}

		private static ModelObjectAttribute Metadata
		{
			get
			{
				return typeof(ForceParkToolUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}

		}

		public ParameterAccessor<MachineObjectReference> MachineObject
		{
			get
			{
				// The key is the lowercase string "machineObject", not the property name, and this
				// string decides which parameter the accessor addresses.
				return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
			}
		}

	}
}
