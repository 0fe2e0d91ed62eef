using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for GSTMoveSpeStationCarrier. Direction and Position are plain Int32 values that are
    /// not validated here.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTMoveSpeStationCarrier")]
    public class GSTMoveSpeStationCarrier : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GSTMoveSpeStationCarrier(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GSTMoveSpeStationCarrier()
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
            // Lookup name comes from the attribute, not from the class name.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Throws if the attribute is removed from this class.
            get { return (typeof(GSTMoveSpeStationCarrier).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'Target' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
            // Capitalised "Target" key.
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Maps to the 'Direction' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Int32> Direction
        {
            // Direction is an untyped Int32, so nothing here restricts which values are passed.
            get { return new ParameterAccessor<Int32>(this, "Direction"); }
        }

        /// <summary>
        /// Maps to the 'Position' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Int32> Position
        {
            // Position is an Int32. Its range is left to the activity description.
            get { return new ParameterAccessor<Int32>(this, "Position"); }
        }
        #endregion Activity Mapping
    }
}
