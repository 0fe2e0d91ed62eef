using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for GSTMoveSpeStationLifter. Unlike the carrier activity, it has a direction but no
    /// position.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTMoveSpeStationLifter")]
    public class GSTMoveSpeStationLifter : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GSTMoveSpeStationLifter(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GSTMoveSpeStationLifter()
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
            // Element zero is required, so the getter throws if the attribute is missing.
            get { return (typeof(GSTMoveSpeStationLifter).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'Target' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
            // Case-sensitive "Target" key.
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Maps to the 'Direction' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Int32> Direction
        {
            // Int32 direction with no validation in this class.
            get { return new ParameterAccessor<Int32>(this, "Direction"); }
        }
        #endregion Activity Mapping
    }
}
