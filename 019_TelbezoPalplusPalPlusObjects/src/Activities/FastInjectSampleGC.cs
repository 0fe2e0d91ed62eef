/*
 * Wraps the FastInjectSampleGC activity as typed parameter accessors over ActivityData. Two
 * machine references, two int timer values and nine doubles are each reached by a getter that
 * builds a ParameterAccessor for a fixed key on this instance. No values are cached or validated
 * here, so any range rules belong to the accessor or the base data. TypeName gives the Name of the
 * class's ModelObject attribute, looked up through Metadata.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "FastInjectSampleGC")]
    public class FastInjectSampleGC : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        /// <summary>
        /// Wraps an existing ActivityData for use inside the assembly; the public constructor below
        /// starts from an empty one.
        /// </summary>
        internal FastInjectSampleGC(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public FastInjectSampleGC()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Reflection runs on every access; callers in tight loops pay that cost each time.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        #endregion

        #region Accessors

        #region PARAMETERS

        /// <summary>
        /// Injector and InjectedSignal are both MachineObjectReference values, addressed by their
        /// quoted keys.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Injector
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Injector");
            }
        }
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> InjectedSignal
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "InjectedSignal");
            }
        }
        /// <summary>
        /// WaitTime and TimerTolerance are doubles, while WaitTimer and Timer below are ints; the
        /// type argument has to match how each parameter is stored.
        /// </summary>
        public ParameterAccessor<double> WaitTime
        {
            get
            {
                return new ParameterAccessor<double>(this, "WaitTime");
            }
        }
        public ParameterAccessor<double> TimerTolerance
        {
            get
            {
                return new ParameterAccessor<double>(this, "TimerTolerance");
            }
        }
        /// <summary>
        /// WaitTimer and Timer are separate keys even though both are ints.
        /// </summary>
        public ParameterAccessor<int> WaitTimer
        {
            get
            {
                return new ParameterAccessor<int>(this, "WaitTimer");
            }
        }
        public ParameterAccessor<int> Timer
        {
            get
            {
                return new ParameterAccessor<int>(this, "Timer");
            }
        }
        public ParameterAccessor<double> PenetrationDepth
        {
            get
            {
                return new ParameterAccessor<double>(this, "PenetrationDepth");
            }
        }
        public ParameterAccessor<double> Volume
        {
            get
            {
                return new ParameterAccessor<double>(this, "Volume");
            }
        }
        /// <summary>
        /// The acceleration and overlap distances are three independent doubles; this class does
        /// not relate them to PenetrationDepth.
        /// </summary>
        public ParameterAccessor<double> AccelerationDistance
        {
            get
            {
                return new ParameterAccessor<double>(this, "AccelerationDistance");
            }
        }
        public ParameterAccessor<double> PenetrateOverlapDistance
        {
            get
            {
                return new ParameterAccessor<double>(this, "PenetrateOverlapDistance");
            }
        }
        public ParameterAccessor<double> DepenetrateOverlapDistance
        {
            get
            {
                return new ParameterAccessor<double>(this, "DepenetrateOverlapDistance");
            }
        }
        /// <summary>
        /// The two delays are separate keys, PlungerRetractDelay and DepenetrationDelay.
        /// </summary>
        public ParameterAccessor<double> PlungerRetractDelay
        {
            get
            {
                return new ParameterAccessor<double>(this, "PlungerRetractDelay");
            }
        }
        public ParameterAccessor<double> DepenetrationDelay
        {
            get
            {
                return new ParameterAccessor<double>(this, "DepenetrationDelay");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Takes only attributes declared on FastInjectSampleGC itself and picks the first;
        /// IndexOutOfRangeException results if none exists.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(FastInjectSampleGC).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
