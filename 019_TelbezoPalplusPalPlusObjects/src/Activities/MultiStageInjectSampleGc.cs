using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for MultiStageInjectSampleGc, a staged gas-chromatography injection. Phase 2 has
    /// only a flow rate, with no volume or depth, so do not add phase 2 keys unless the descriptor
    /// has them.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MultiStageInjectSampleGc")]
    public class MultiStageInjectSampleGc : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal MultiStageInjectSampleGc(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public MultiStageInjectSampleGc()
        {
        }
        #endregion Constructors and Destructor

        #region Model Object Mapping

        /// <summary>
        /// Points to the 'Instruction' value defined on this class public type declaration.
        ///
        /// This is the name required in your activity descriptor.
        /// </summary>
        public static string TypeName
        {
            // The descriptor lookup name comes from the attribute.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Throws if the class loses its ModelObject attribute.
            get { return (typeof(MultiStageInjectSampleGc).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'Injector' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Injector
        {
            // The injector machine object. The key "Injector" is case-sensitive.
            get { return new ParameterAccessor<MachineObjectReference>(this, "Injector"); }
        }

        /// <summary>
        /// Maps to the 'InjectedSignal' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> InjectedSignal
        {
            // A signal is passed as a machine object reference. How it is used depends on
            // InjectedSignalMode below.
            get { return new ParameterAccessor<MachineObjectReference>(this, "InjectedSignal"); }
        }

        /// <summary>
        /// Maps to the 'Phase1Volume' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> Phase1Volume
        {
            // Phase volumes and rates are doubles. No units or limits are checked in this class.
            get { return new ParameterAccessor<double>(this, "Phase1Volume"); }
        }

        /// <summary>
        /// Maps to the 'Phase1FlowRate' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> Phase1FlowRate
        {
            // Phase 1 flow rate. The key must match the descriptor exactly.
            get { return new ParameterAccessor<double>(this, "Phase1FlowRate"); }
        }

        /// <summary>
        /// Maps to the 'Phase1PenetrationDepth' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> Phase1PenetrationDepth
        {
            // Phase 1 has both a depth and a speed, while phase 3 has a depth only.
            get { return new ParameterAccessor<double>(this, "Phase1PenetrationDepth"); }
        }

        /// <summary>
        /// Maps to the 'Phase1PenetrationSpeed' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> Phase1PenetrationSpeed
        {
            // Phase 1 penetration speed. Phase 3 has no speed parameter.
            get { return new ParameterAccessor<double>(this, "Phase1PenetrationSpeed"); }
        }

        /// <summary>
        /// Maps to the 'Phase2FlowRate' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> Phase2FlowRate
        {
            // Phase 2 flow rate, which is the only phase 2 parameter mapped.
            get { return new ParameterAccessor<double>(this, "Phase2FlowRate"); }
        }

        /// <summary>
        /// Maps to the 'Phase3Volume' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> Phase3Volume
        {
            // Phase 3 volume. Each phase volume is mapped separately, and nothing here checks that
            // they add up to any total.
            get { return new ParameterAccessor<double>(this, "Phase3Volume"); }
        }

        /// <summary>
        /// Maps to the 'Phase3FlowRate' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> Phase3FlowRate
        {
            // Phase 3 flow rate.
            get { return new ParameterAccessor<double>(this, "Phase3FlowRate"); }
        }

        /// <summary>
        /// Maps to the 'Phase3PenetrationDepth' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> Phase3PenetrationDepth
        {
            // Phase 3 penetration depth, which has no matching speed parameter.
            get { return new ParameterAccessor<double>(this, "Phase3PenetrationDepth"); }
        }

        /// <summary>
        /// Maps to the 'PreDelay' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> PreDelay
        {
            // PreDelay and PostDelay are doubles. Their units are set by the activity description,
            // not here.
            get { return new ParameterAccessor<double>(this, "PreDelay"); }
        }

        /// <summary>
        /// Maps to the 'PostDelay' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> PostDelay
        {
            // Delay after injection. Its value is not validated in this class.
            get { return new ParameterAccessor<double>(this, "PostDelay"); }
        }

        /// <summary>
        /// Maps to the 'WaitTime' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> WaitTime
        {
            // WaitTime is a double, whereas WaitTimer below is an Int32. They are distinct
            // parameters that must not be swapped.
            get { return new ParameterAccessor<double>(this, "WaitTime"); }
        }

        /// <summary>
        /// Maps to the 'TimerTolerance' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> TimerTolerance
        {
            // Tolerance for the timer. This class does not relate it to Timer or WaitTime.
            get { return new ParameterAccessor<double>(this, "TimerTolerance"); }
        }

        /// <summary>
        /// Maps to the 'Timer' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Int32> Timer
        {
            // Timer is an Int32 value passed through unchanged.
            get { return new ParameterAccessor<Int32>(this, "Timer"); }
        }

        /// <summary>
        /// Maps to the 'WaitTimer' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Int32> WaitTimer
        {
            // WaitTimer is an Int32, unlike the double WaitTime.
            get { return new ParameterAccessor<Int32>(this, "WaitTimer"); }
        }

        /// <summary>
        /// Maps to the 'InjectedSignalMode' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Int32> InjectedSignalMode
        {
            // The mode is an Int32 whose values are interpreted only by the machine.
            get { return new ParameterAccessor<Int32>(this, "InjectedSignalMode"); }
        }
        #endregion Activity Mapping
    }
}
