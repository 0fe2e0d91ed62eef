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
		[ModelObject(ModelObjectType.Activity, "VortexVial")]
		public class VortexVial : ActivityData
		{
			internal VortexVial(ActivityData dataObject) : base(dataObject) { }
			/// <summary>Instantiates a new VortexVial.</summary>
			public VortexVial() : base() { }


			/// <summary>
			/// Gets the name of the underlying type that this model object represents.
			/// </summary>
			public static string TypeName { get { return Metadata.Name; } }

			
			/// <summary>
			/// Reflection runs on each access; index 0 throws if the ModelObject attribute is
			/// removed.
			/// </summary>
			private static ModelObjectAttribute Metadata
			{ get { return (ModelObjectAttribute)(typeof(VortexVial).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }


			#region Parameter Accessors

			/// <summary>
			/// Provides access to the Source parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> Source
			{
				get
				{
					// Source and VortexMixer are two separate machine object references, read
					// under distinct keys.
					return new ParameterAccessor<MachineObjectReference>(this, "Source");
				}
			}
			/// <summary>
			/// Provides access to the VortexMixerSpeed parameter of this object.
			/// </summary>
			public ParameterAccessor<double> VortexMixerSpeed
			{
				get
				{
					// VortexMixerSpeed and Time are doubles; the accessor type must match how each
					// parameter is stored.
					return new ParameterAccessor<double>(this, "VortexMixerSpeed");
				}
			}
			/// <summary>
			/// Provides access to the VortexMixer parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> VortexMixer
			{
				get
				{
					return new ParameterAccessor<MachineObjectReference>(this, "VortexMixer");
				}
			}
			/// <summary>
			/// Provides access to the Time parameter of this object.
			/// </summary>
			public ParameterAccessor<double> Time
			{
				get
				{
					return new ParameterAccessor<double>(this, "Time");
				}
			}
			/// <summary>
			/// Provides access to the LeaveDrawerOpen parameter of this object.
			/// </summary>
			public ParameterAccessor<bool> LeaveDrawerOpen
			{
				get
				{
					// LeaveDrawerOpen is a bool; each get returns a fresh accessor bound to this
					// object and this exact key.
					return new ParameterAccessor<bool>(this, "LeaveDrawerOpen");
				}
			}

			#endregion
		}
	}
}
