using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects
{
	namespace Activities
	{
		/// <summary>
		/// The attribute's name string is what TypeName returns, so renaming it changes the
		/// activity type this class is bound to.
		/// </summary>
		[ModelObject(ModelObjectType.Activity, "CheckOcInjectorUtility")]
		public class CheckOcInjectorUtility : ActivityData
		{
			internal CheckOcInjectorUtility(ActivityData dataObject) : base(dataObject) { }
			/// <summary>Instantiates a new CheckOcInjectorUtility.</summary>
			public CheckOcInjectorUtility() : base() { }


			/// <summary>
			/// Gets the name of the underlying type that this model object represents.
			/// </summary>
			public static string TypeName { get { return Metadata.Name; } }

			
			/// <summary>
			/// Index 0 assumes the ModelObject attribute is present on this class; without it this
			/// throws.
			/// </summary>
			private static ModelObjectAttribute Metadata
			{ get { return (ModelObjectAttribute)(typeof(CheckOcInjectorUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }


			#region Parameter Accessors

			/// <summary>
			/// Provides access to the Option parameter of this object.
			/// </summary>
			public ParameterAccessor<string> Option
			{
				get
				{
					// The key "Option" must match the stored parameter name exactly, or the
					// accessor refers to a different parameter.
					return new ParameterAccessor<string>(this, "Option");
				}
			}
			/// <summary>
			/// Provides access to the machineObject parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> MachineObject
			{
				get
				{
					return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
				}
			}

			#endregion
		}
	}
}
