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
		[ModelObject(ModelObjectType.Activity, "PrimeDilutorUtility")]
		public class PrimeDilutorUtility : ActivityData
		{
			internal PrimeDilutorUtility(ActivityData dataObject) : base(dataObject) { }
			/// <summary>Instantiates a new PrimeDilutorUtility.</summary>
			public PrimeDilutorUtility() : base() { }


			/// <summary>
			/// Gets the name of the underlying type that this model object represents.
			/// </summary>
			public static string TypeName { get { return Metadata.Name; } }

			
			/// <summary>
			/// Reflection runs on each access; index 0 throws if the ModelObject attribute is
			/// removed.
			/// </summary>
			private static ModelObjectAttribute Metadata
			{ get { return (ModelObjectAttribute)(typeof(PrimeDilutorUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }


			#region Parameter Accessors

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
			/// <summary>
			/// Provides access to the SolventPort parameter of this object.
			/// </summary>
			public ParameterAccessor<int> SolventPort
			{
				get
				{
					// SolventPort is an int while Volume is a double; the accessor type must match
					// how the parameter is stored.
					return new ParameterAccessor<int>(this, "SolventPort");
				}
			}
			/// <summary>
			/// Provides access to the Volume parameter of this object.
			/// </summary>
			public ParameterAccessor<double> Volume
			{
				get
				{
					return new ParameterAccessor<double>(this, "Volume");
				}
			}
			/// <summary>
			/// Provides access to the robotArm parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> RobotArm
			{
				get
				{
					// The key "robotArm" starts lower-case, unlike the upper-case keys of this
					// class; keys are matched exactly.
					return new ParameterAccessor<MachineObjectReference>(this, "robotArm");
				}
			}

			#endregion
		}
	}
}
