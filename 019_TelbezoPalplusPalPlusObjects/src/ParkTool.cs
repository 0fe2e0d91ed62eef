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
		[ModelObject(ModelObjectType.Activity, "ParkTool")]
		public class ParkTool : ActivityData
		{
			internal ParkTool(ActivityData dataObject) : base(dataObject) { }
			/// <summary>Instantiates a new ParkTool.</summary>
			public ParkTool() : base() { }


			/// <summary>
			/// Gets the name of the underlying type that this model object represents.
			/// </summary>
			public static string TypeName { get { return Metadata.Name; } }

			
			/// <summary>
			/// Reflection runs on each access; index 0 throws if the ModelObject attribute is
			/// removed.
			/// </summary>
			private static ModelObjectAttribute Metadata
			{ get { return (ModelObjectAttribute)(typeof(ParkTool).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }


			#region Parameter Accessors

			/// <summary>
			/// Provides access to the Slot parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> Slot
			{
				get
				{
					return new ParameterAccessor<MachineObjectReference>(this, "Slot");
				}
			}
			/// <summary>
			/// Provides access to the Safe parameter of this object.
			/// </summary>
			public ParameterAccessor<bool> Safe
			{
				get
				{
					// Safe and Shutdown are separate bool parameters, each read under its own
					// exact key.
					return new ParameterAccessor<bool>(this, "Safe");
				}
			}
			/// <summary>
			/// Provides access to the Shutdown parameter of this object.
			/// </summary>
			public ParameterAccessor<bool> Shutdown
			{
				get
				{
					return new ParameterAccessor<bool>(this, "Shutdown");
				}
			}

			#endregion
		}
	}
}
