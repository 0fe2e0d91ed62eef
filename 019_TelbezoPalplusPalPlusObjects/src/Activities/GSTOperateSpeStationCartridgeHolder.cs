using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for GSTOperateSpeStationCartridgeHolder. It takes a target and an Int32 position.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTOperateSpeStationCartridgeHolder")]
    public class GSTOperateSpeStationCartridgeHolder : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GSTOperateSpeStationCartridgeHolder(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GSTOperateSpeStationCartridgeHolder()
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
            // The attribute name must match the machine descriptor.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Throws without the ModelObject attribute.
            get { return (typeof(GSTOperateSpeStationCartridgeHolder).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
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
        /// Maps to the 'Position' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Int32> Position
        {
            // Position is an Int32 that is not validated here.
            get { return new ParameterAccessor<Int32>(this, "Position"); }
        }
        #endregion Activity Mapping
    }
}
