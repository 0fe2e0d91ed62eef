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
		[ModelObject(ModelObjectType.Activity, "MountTool")]
		public class MountTool : ActivityData
		{
			internal MountTool(ActivityData dataObject) : base(dataObject) { }
			/// <summary>Instantiates a new MountTool.</summary>
			public MountTool() : base() { }


			/// <summary>
			/// Gets the name of the underlying type that this model object represents.
			/// </summary>
			public static string TypeName { get { return Metadata.Name; } }

			
			/// <summary>
			/// Reflection runs on each access; index 0 throws if the ModelObject attribute is
			/// removed.
			/// </summary>
			private static ModelObjectAttribute Metadata
			{ get { return (ModelObjectAttribute)(typeof(MountTool).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }


			#region Parameter Accessors

			/// <summary>
			/// Provides access to the ParkSlot parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> ParkSlot
			{
				get
				{
					// The key "ParkSlot" differs from the "Slot" key used by the park and pick
					// activities.
					return new ParameterAccessor<MachineObjectReference>(this, "ParkSlot");
				}
			}
			/// <summary>
			/// Provides access to the Tool parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> Tool
			{
				get
				{
					return new ParameterAccessor<MachineObjectReference>(this, "Tool");
				}
			}
			/// <summary>
			/// Provides access to the DisablePlungerCheck parameter of this object.
			/// </summary>
			public ParameterAccessor<bool> DisablePlungerCheck
			{
				get
				{
					// DisablePlungerCheck is a bool read under this exact key, the same key
					// UnmountTool uses.
					return new ParameterAccessor<bool>(this, "DisablePlungerCheck");
				}
			}

			#endregion
		}
	}
}
