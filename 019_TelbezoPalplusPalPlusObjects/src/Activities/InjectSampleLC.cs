/*
 * Wraps the InjectSampleLC activity with typed accessors for a target, two injected-signal
 * references, a volume, a flow rate and two delays. Each property creates a new ParameterAccessor
 * over this instance and a fixed key, so values live in the ActivityData base rather than in this
 * class. TypeName returns the ModelObject attribute's Name through the reflective Metadata
 * property.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "InjectSampleLC")]
    public class InjectSampleLC : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        /// <summary>
        /// Internal wrapping constructor; the base constructor determines how the given
        /// ActivityData is used.
        /// </summary>
        internal InjectSampleLC(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public InjectSampleLC()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// No caching, so every read reflects over the type again.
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

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
        /// <summary>
        /// InjectedSignal1 and InjectedSignal2 differ only by the digit in their keys; swapping the
        /// strings would silently swap the two signals.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> InjectedSignal1
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "InjectedSignal1");
            }
        }
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> InjectedSignal2
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "InjectedSignal2");
            }
        }
        public ParameterAccessor<double> Volume
        {
            get
            {
                return new ParameterAccessor<double>(this, "Volume");
            }
        }
        public ParameterAccessor<double> FlowRate
        {
            get
            {
                return new ParameterAccessor<double>(this, "FlowRate");
            }
        }
        /// <summary>
        /// PreDelay and PostDelay are both doubles; nothing here checks them against each other.
        /// </summary>
        public ParameterAccessor<double> PreDelay
        {
            get
            {
                return new ParameterAccessor<double>(this, "PreDelay");
            }
        }
        public ParameterAccessor<double> PostDelay
        {
            get
            {
                return new ParameterAccessor<double>(this, "PostDelay");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Reads only attributes declared on InjectSampleLC and takes element [0]; it fails if
        /// there are none.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(InjectSampleLC).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
