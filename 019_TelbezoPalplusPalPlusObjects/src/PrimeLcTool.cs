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
		[ModelObject(ModelObjectType.Activity, "PrimeLcTool")]
		public class PrimeLcTool : ActivityData
		{
			internal PrimeLcTool(ActivityData dataObject) : base(dataObject) { }
			/// <summary>Instantiates a new PrimeLcTool.</summary>
			public PrimeLcTool() : base() { }


			/// <summary>
			/// Gets the name of the underlying type that this model object represents.
			/// </summary>
			public static string TypeName { get { return Metadata.Name; } }

			
			/// <summary>
			/// Reflection runs on each access; index 0 throws if the ModelObject attribute is
			/// removed.
			/// </summary>
			private static ModelObjectAttribute Metadata
			{ get { return (ModelObjectAttribute)(typeof(PrimeLcTool).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }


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
			/// Provides access to the robotArm parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> RobotArm
			{
				get
				{
					// The key "robotArm" starts lower-case like "machineObject"; keys are matched
					// exactly.
					return new ParameterAccessor<MachineObjectReference>(this, "robotArm");
				}
			}
			/// <summary>
			/// Provides access to the FillingStrokes parameter of this object.
			/// </summary>
			public ParameterAccessor<int> FillingStrokes
			{
				get
				{
					// FillingStrokes and WashSource are ints; the accessor type must match how the
					// parameter is stored.
					return new ParameterAccessor<int>(this, "FillingStrokes");
				}
			}
			/// <summary>
			/// Provides access to the WashSource parameter of this object.
			/// </summary>
			public ParameterAccessor<int> WashSource
			{
				get
				{
					return new ParameterAccessor<int>(this, "WashSource");
				}
			}

			#endregion
		}
	}
}
