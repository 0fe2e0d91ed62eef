using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// This Activity will open the Linex CDCS for loading and wait for either the manual loading of the needed consumables until a "ready" signal or a default time. then it will close the CDCS lid.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSLinexCDCSCapUtility")]
    public class GLSLinexCDCSCapUtility : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GLSLinexCDCSCapUtility(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GLSLinexCDCSCapUtility()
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
            // The attribute name given here is what the factory looks up on the machine, so it
            // must not drift from the descriptor.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Indexing fails with an exception if the class loses its ModelObject attribute.
            get { return (typeof(GLSLinexCDCSCapUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'machineObject' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // Key is lower-case "machineObject". The property name differs in case from the key,
            // so rename one only together with the descriptor.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
        #endregion Activity Mapping
    }
}
