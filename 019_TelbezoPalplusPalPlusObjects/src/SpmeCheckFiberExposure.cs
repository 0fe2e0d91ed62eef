using System;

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
		[ModelObject(ModelObjectType.Activity, "SpmeCheckFiberExposure")]
		public class SpmeCheckFiberExposure : ActivityData
		{
			internal SpmeCheckFiberExposure(ActivityData dataObject) : base(dataObject) { }
			/// <summary>Instantiates a new SpmeCheckFiberExposure.</summary>
			public SpmeCheckFiberExposure() : base() { }


			/// <summary>
			/// Gets the name of the underlying type that this model object represents.
			/// </summary>
			public static string TypeName { get { return Metadata.Name; } }

			
			/// <summary>
			/// Reflection runs on each access; index 0 throws if the ModelObject attribute is
			/// removed.
			/// </summary>
			private static ModelObjectAttribute Metadata
			{ get { return (ModelObjectAttribute)(typeof(SpmeCheckFiberExposure).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }


			#region Parameter Accessors

			/// <summary>
			/// Provides access to the Target parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> Target
			{
				get
				{
					// This activity names its machine object "Target", not "machineObject".
					return new ParameterAccessor<MachineObjectReference>(this, "Target");
				}
			}
			/// <summary>
			/// Provides access to the Index parameter of this object.
			/// </summary>
			public ParameterAccessor<int> Index
			{
				get
				{
					// Index is an int and FiberPenetrationDepth a double; the accessor type must
					// match how each parameter is stored.
					return new ParameterAccessor<int>(this, "Index");
				}
			}
			/// <summary>
			/// Provides access to the FiberPenetrationDepth parameter of this object.
			/// </summary>
			public ParameterAccessor<double> FiberPenetrationDepth
			{
				get
				{
					return new ParameterAccessor<double>(this, "FiberPenetrationDepth");
				}
			}

			#endregion
		}
	}
}
