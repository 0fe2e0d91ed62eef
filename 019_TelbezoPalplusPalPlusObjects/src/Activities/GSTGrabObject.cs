using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for GSTGrabObject. All its parameters are doubles, and no range is checked in this
    /// class.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTGrabObject")]
    public class GSTGrabObject : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GSTGrabObject(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GSTGrabObject()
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
            // The descriptor lookup name comes from the attribute above.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Throws if the attribute is missing from the class.
            get { return (typeof(GSTGrabObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'GrabDistance' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> GrabDistance
        {
            // Both double and Double are used in this class. They are the same System.Double, so
            // the accessor type is identical.
            get { return new ParameterAccessor<double>(this, "GrabDistance"); }
        }

        /// <summary>
        /// Maps to the 'GrabSpeed' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Double> GrabSpeed
        {
            // No units or limits are enforced here; the values pass to the activity as given.
            get { return new ParameterAccessor<Double>(this, "GrabSpeed"); }
        }

        /// <summary>
        /// Maps to the 'RetractDistanceBefore' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> RetractDistanceBefore
        {
            // This retract distance is separate from RetractDistanceAfter. Each key must match its
            // own descriptor parameter.
            get { return new ParameterAccessor<double>(this, "RetractDistanceBefore"); }
        }

        /// <summary>
        /// Maps to the 'RetractDistanceAfter' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Double> RetractDistanceAfter
        {
            // This key is shared in spelling with GSTReleaseObject, but the two belong to
            // different descriptors.
            get { return new ParameterAccessor<Double>(this, "RetractDistanceAfter"); }
        }

        /// <summary>
        /// Maps to the 'MagnetDelay' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<double> MagnetDelay
        {
            // MagnetDelay is a double. Any bounds on it are left to the machine.
            get { return new ParameterAccessor<double>(this, "MagnetDelay"); }
        }
        #endregion Activity Mapping
    }
}
