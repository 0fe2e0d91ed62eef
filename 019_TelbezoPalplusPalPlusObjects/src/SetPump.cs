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
		[ModelObject(ModelObjectType.Activity, "SetPump")]
		public class SetPump : ActivityData
		{
			internal SetPump(ActivityData dataObject) : base(dataObject) { }
			/// <summary>Instantiates a new SetPump.</summary>
			public SetPump() : base() { }


			/// <summary>
			/// Gets the name of the underlying type that this model object represents.
			/// </summary>
			public static string TypeName { get { return Metadata.Name; } }

			
			/// <summary>
			/// Reflection runs on each access; index 0 throws if the ModelObject attribute is
			/// removed.
			/// </summary>
			private static ModelObjectAttribute Metadata
			{ get { return (ModelObjectAttribute)(typeof(SetPump).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }


			#region Parameter Accessors

			/// <summary>
			/// Provides access to the Target parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> Target
			{
				get
				{
					// This activity names its machine object "Target", not "machineObject" as most
					// others do.
					return new ParameterAccessor<MachineObjectReference>(this, "Target");
				}
			}
			/// <summary>
			/// Provides access to the PumpIndex parameter of this object.
			/// </summary>
			public ParameterAccessor<int> PumpIndex
			{
				get
				{
					return new ParameterAccessor<int>(this, "PumpIndex");
				}
			}
			/// <summary>
			/// Provides access to the FlowRate parameter of this object.
			/// </summary>
			public ParameterAccessor<double> FlowRate
			{
				get
				{
					return new ParameterAccessor<double>(this, "FlowRate");
				}
			}
			/// <summary>
			/// Provides access to the State parameter of this object.
			/// </summary>
			public ParameterAccessor<bool> State
			{
				get
				{
					// State is a bool and is kept apart from FlowRate; the accessor type must
					// match how the parameter is stored.
					return new ParameterAccessor<bool>(this, "State");
				}
			}

			#endregion
		}
	}
}
