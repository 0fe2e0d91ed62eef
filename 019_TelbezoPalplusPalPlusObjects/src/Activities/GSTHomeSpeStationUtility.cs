using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for GSTHomeSpeStationUtility. It names its object parameter "machineObject", not
    /// "Target".
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTHomeSpeStationUtility")]
    public class GSTHomeSpeStationUtility : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GSTHomeSpeStationUtility(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GSTHomeSpeStationUtility()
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
            // Descriptor name from the attribute.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Element zero must exist, so the getter throws without the attribute.
            get { return (typeof(GSTHomeSpeStationUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'machineObject' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // Lower-case key that must match the descriptor.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
        #endregion Activity Mapping
    }
}
