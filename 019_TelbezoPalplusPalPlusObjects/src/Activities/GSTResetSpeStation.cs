using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for GSTResetSpeStation. It maps no parameters.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTResetSpeStation")]
    public class GSTResetSpeStation : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GSTResetSpeStation(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GSTResetSpeStation()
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
            // Throws if the ModelObject attribute is missing.
            get { return (typeof(GSTResetSpeStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping
    }
}
