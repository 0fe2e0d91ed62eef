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
		[ModelObject(ModelObjectType.Activity, "CheckOcAlignmentUtility")]
		public class CheckOcAlignmentUtility : ActivityData
		{
			internal CheckOcAlignmentUtility(ActivityData dataObject) : base(dataObject) { }
			/// <summary>Instantiates a new CheckOcAlignmentUtility.</summary>
			public CheckOcAlignmentUtility() : base() { }


			/// <summary>
			/// Gets the name of the underlying type that this model object represents.
			/// </summary>
			public static string TypeName { get { return Metadata.Name; } }

			
			/// <summary>
			/// Reads the ModelObject attribute by reflection on every access; index 0 assumes the
			/// attribute is present, otherwise this throws.
			/// </summary>
			private static ModelObjectAttribute Metadata
			{ get { return (ModelObjectAttribute)(typeof(CheckOcAlignmentUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }


			#region Parameter Accessors

			/// <summary>
			/// Provides access to the machineObject parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> MachineObject
			{
				get
				{
					// Each get builds a new accessor; the key "machineObject" must match the
					// parameter name exactly, including its lower-case first letter.
					return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
				}
			}
			/// <summary>
			/// Provides access to the robotArm parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> RobotArm
			{
				get
				{
					return new ParameterAccessor<MachineObjectReference>(this, "robotArm");
				}
			}
			/// <summary>
			/// Provides access to the PenetrationDepth parameter of this object.
			/// </summary>
			public ParameterAccessor<double> PenetrationDepth
			{
				get
				{
					return new ParameterAccessor<double>(this, "PenetrationDepth");
				}
			}

			#endregion
		}
	}
}
