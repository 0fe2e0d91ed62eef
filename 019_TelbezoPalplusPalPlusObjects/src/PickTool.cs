using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects
{
	namespace Activities
	{
		/// <summary>
		/// The attribute's name string is what TypeName returns, so it must stay in step with the
		/// activity type name.
		/// </summary>
		[ModelObject(ModelObjectType.Activity, "PickTool")]
		public class PickTool : ActivityData
		{
			internal PickTool(ActivityData dataObject) : base(dataObject) { }
			/// <summary>Instantiates a new PickTool.</summary>
			public PickTool() : base() { }


			/// <summary>
			/// Gets the name of the underlying type that this model object represents.
			/// </summary>
			public static string TypeName { get { return Metadata.Name; } }

			
			/// <summary>
			/// Reflection runs on each access; index 0 throws if the ModelObject attribute is
			/// removed.
			/// </summary>
			private static ModelObjectAttribute Metadata
			{ get { return (ModelObjectAttribute)(typeof(PickTool).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }


			#region Parameter Accessors

			/// <summary>
			/// Provides access to the Slot parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> Slot
			{
				get
				{
					// The key "Slot" must match the stored parameter name exactly.
					return new ParameterAccessor<MachineObjectReference>(this, "Slot");
				}
			}

			#endregion
		}
	}
}
