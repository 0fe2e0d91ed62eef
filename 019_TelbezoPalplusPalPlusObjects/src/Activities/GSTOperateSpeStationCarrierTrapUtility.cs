using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for GSTOperateSpeStationCarrierTrapUtility. It mixes the lower-case "machineObject"
    /// key with a capitalised "Position" key.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTOperateSpeStationCarrierTrapUtility")]
    public class GSTOperateSpeStationCarrierTrapUtility : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GSTOperateSpeStationCarrierTrapUtility(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GSTOperateSpeStationCarrierTrapUtility()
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
            // Element zero is required, so this getter throws if the attribute is missing.
            get { return (typeof(GSTOperateSpeStationCarrierTrapUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'machineObject' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // Lower-case key, unlike the "Target" key used by the non-utility SPE activities.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        /// <summary>
        /// Maps to the 'Position' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Int32> Position
        {
            // Capitalised key despite the lower-case "machineObject" beside it. Keep each key
            // exactly as spelled.
            get { return new ParameterAccessor<Int32>(this, "Position"); }
        }
        #endregion Activity Mapping
    }
}
