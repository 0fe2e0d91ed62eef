using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects
{
	namespace Activities
	{
		/// <summary>
		/// The attribute's name string is what TypeName returns, so renaming it changes the
		/// activity type this class is bound to; the trailing capitals are part of the name.
		/// </summary>
		[ModelObject(ModelObjectType.Activity, "InjectSampleGC")]
		public class InjectSampleGC : ActivityData
		{
			internal InjectSampleGC(ActivityData dataObject) : base(dataObject) { }
			/// <summary>Instantiates a new InjectSampleGC.</summary>
			public InjectSampleGC() : base() { }


			/// <summary>
			/// Gets the name of the underlying type that this model object represents.
			/// </summary>
			public static string TypeName { get { return Metadata.Name; } }

			
			/// <summary>
			/// Reflection runs on each access; index 0 throws if the ModelObject attribute is
			/// removed, so TypeName would throw too.
			/// </summary>
			private static ModelObjectAttribute Metadata
			{ get { return (ModelObjectAttribute)(typeof(InjectSampleGC).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }


			#region Parameter Accessors

			/// <summary>
			/// Provides access to the Injector parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> Injector
			{
				get
				{
					// Injector and InjectedSignal are both machine object references but are read
					// under distinct keys, so they can point at different objects.
					return new ParameterAccessor<MachineObjectReference>(this, "Injector");
				}
			}
			/// <summary>
			/// Provides access to the InjectedSignal parameter of this object.
			/// </summary>
			public ParameterAccessor<MachineObjectReference> InjectedSignal
			{
				get
				{
					return new ParameterAccessor<MachineObjectReference>(this, "InjectedSignal");
				}
			}
			/// <summary>
			/// Provides access to the PenetrationDepth parameter of this object.
			/// </summary>
			public ParameterAccessor<double> PenetrationDepth
			{
				get
				{
					// PenetrationDepth, PenetrationSpeed, Volume and FlowRate are doubles; the
					// accessor type must match how each parameter is stored, or reads go wrong.
					return new ParameterAccessor<double>(this, "PenetrationDepth");
				}
			}
			/// <summary>
			/// Provides access to the PenetrationSpeed parameter of this object.
			/// </summary>
			public ParameterAccessor<double> PenetrationSpeed
			{
				get
				{
					return new ParameterAccessor<double>(this, "PenetrationSpeed");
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
			/// Provides access to the PreDelay parameter of this object.
			/// </summary>
			public ParameterAccessor<double> PreDelay
			{
				get
				{
					// PreDelay, PostDelay and WaitTime are doubles, while Timer and WaitTimer
					// further down are ints; these are separate parameters with similar names, so
					// keep the keys distinct.
					return new ParameterAccessor<double>(this, "PreDelay");
				}
			}
			/// <summary>
			/// Provides access to the PostDelay parameter of this object.
			/// </summary>
			public ParameterAccessor<double> PostDelay
			{
				get
				{
					return new ParameterAccessor<double>(this, "PostDelay");
				}
			}
			/// <summary>
			/// Provides access to the WaitTime parameter of this object.
			/// </summary>
			public ParameterAccessor<double> WaitTime
			{
				get
				{
					return new ParameterAccessor<double>(this, "WaitTime");
				}
			}
			/// <summary>
			/// Provides access to the TimerTolerance parameter of this object.
			/// </summary>
			public ParameterAccessor<double> TimerTolerance
			{
				get
				{
					// TimerTolerance is a double, while the Timer parameter it sits beside is an
					// int.
					return new ParameterAccessor<double>(this, "TimerTolerance");
				}
			}
			/// <summary>
			/// Provides access to the Timer parameter of this object.
			/// </summary>
			public ParameterAccessor<int> Timer
			{
				get
				{
					// Timer and WaitTimer are ints, unlike the double time values above; changing
					// a type here changes how the stored value is read.
					return new ParameterAccessor<int>(this, "Timer");
				}
			}
			/// <summary>
			/// Provides access to the WaitTimer parameter of this object.
			/// </summary>
			public ParameterAccessor<int> WaitTimer
			{
				get
				{
					return new ParameterAccessor<int>(this, "WaitTimer");
				}
			}
			/// <summary>
			/// Provides access to the InjectedSignalMode parameter of this object.
			/// </summary>
			public ParameterAccessor<int> InjectedSignalMode
			{
				get
				{
					// InjectedSignalMode is an int kept apart from the InjectedSignal reference;
					// the two keys differ only by the suffix and both must match exactly.
					return new ParameterAccessor<int>(this, "InjectedSignalMode");
				}
			}

			#endregion
		}
	}
}
