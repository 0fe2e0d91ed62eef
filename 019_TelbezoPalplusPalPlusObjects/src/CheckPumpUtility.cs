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
		[ModelObject(ModelObjectType.Activity, "CheckPumpUtility")]
		public class CheckPumpUtility : ActivityData
		{
			internal CheckPumpUtility(ActivityData dataObject) : base(dataObject) { }
			/// <summary>Instantiates a new CheckPumpUtility.</summary>
			public CheckPumpUtility() : base() { }


			/// <summary>
			/// Gets the name of the underlying type that this model object represents.
			/// </summary>
			public static string TypeName { get { return Metadata.Name; } }

			
			/// <summary>
			/// Reflection runs on each access; index 0 throws if the ModelObject attribute is
			/// removed.
			/// </summary>
			private static ModelObjectAttribute Metadata
			{ get { return (ModelObjectAttribute)(typeof(CheckPumpUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }


			#region Parameter Accessors

			/// <summary>
			/// Provides access to the PumpIndex parameter of this object.
			/// </summary>
			public ParameterAccessor<int> PumpIndex
			{
				get
				{
					// PumpIndex is an int while FlowRate and Volume are doubles; the accessor type
					// must match how the parameter is stored.
					return new ParameterAccessor<int>(this, "PumpIndex");
				}
			}
			/// <summary>
			/// Provides access to the Option parameter of this object.
			/// </summary>
			public ParameterAccessor<string> Option
			{
				get
				{
					return new ParameterAccessor<string>(this, "Option");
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
			/// Provides access to the machineObject parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> MachineObject
			{
				get
				{
					// This key starts lower-case while the other keys of this class start
					// upper-case; each must match the stored name exactly.
					return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
				}
			}

			#endregion
		}
	}
}
