using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for GSTPrepareSpeStationForTransport. It takes a target and an Int32 index.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTPrepareSpeStationForTransport")]
    public class GSTPrepareSpeStationForTransport : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GSTPrepareSpeStationForTransport(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GSTPrepareSpeStationForTransport()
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
            // The attribute string is the lookup key for the activity description.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Element zero is required, so the getter throws without the attribute.
            get { return (typeof(GSTPrepareSpeStationForTransport).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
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
        /// Maps to the 'Index' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Int32> Index
        {
            // Index is a plain Int32. Its range is not checked in this class.
            get { return new ParameterAccessor<Int32>(this, "Index"); }
        }
        #endregion Activity Mapping
    }
}
