using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for GSTReleaseObject. It has only the after-retract distance and the magnet delay,
    /// with no grab parameters.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTReleaseObject")]
    public class GSTReleaseObject : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GSTReleaseObject(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GSTReleaseObject()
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
            // The attribute string is the descriptor name.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Element zero is required, so the getter throws without the ModelObject attribute.
            get { return (typeof(GSTReleaseObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'RetractDistanceAfter' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Double> RetractDistanceAfter
        {
            // Double and double are the same type. The key must match the descriptor.
            get { return new ParameterAccessor<Double>(this, "RetractDistanceAfter"); }
        }

        /// <summary>
        /// Maps to the 'MagnetDelay' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> MagnetDelay
        {
            // Case-sensitive "MagnetDelay" key.
            get { return new ParameterAccessor<double>(this, "MagnetDelay"); }
        }
        #endregion Activity Mapping
    }
}
