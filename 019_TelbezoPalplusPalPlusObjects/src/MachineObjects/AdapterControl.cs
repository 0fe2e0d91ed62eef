/*
 * Wraps a MachineObjectData as the model object registered under the "AdapterControlDescription"
 * type name. It adds only a typed CreateUpdateObject and the reflected ModelObject metadata, and
 * declares IEditChildrenProhibited besides its base; its parameter regions hold no accessors.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>Adapter Control Unit</summary>
    [ModelObject(ModelObjectType.MachineObject, "AdapterControlDescription")]
    public class AdapterControl : MachineObjectData, IEditChildrenProhibited
    {
        /// <summary>
        /// Same string as the second argument of the ModelObject attribute on the class; keep the
        /// two equal when renaming.
        /// </summary>
        public const string TypeName = "AdapterControlDescription";

        /// <summary>
        /// Internal, so only code in this assembly can wrap a data object; the given object goes
        /// unchanged to the MachineObjectData base.
        /// </summary>
        internal AdapterControl(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Hides the base method with new: the base result is passed through ToModelObject so
        /// callers get an AdapterControl, while a call through a MachineObjectData reference still
        /// reaches the base version.
        /// </summary>
        public new AdapterControl CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<AdapterControl>();
        }

        #region ModelObject attribute

        private static ModelObjectAttribute Metadata
        {
            // Reads attributes by reflection without inheritance; index 0 exists because the class
            // itself carries the ModelObject attribute, and removing it would make this throw.
            get { return typeof(AdapterControl).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion ModelObject attribute


        #region Parameters in Foundation

        #region String parameters

        #region IMachineObject
        #endregion IMachineObject

        #region IDevice
        #endregion IDevice

        #region IPalBusObject
        #endregion IPalBusObject

        #region AdapterControlDescription
        #endregion AdapterControlDescription

        #endregion String parameters


        #region Mapped parameters

        #region IMachineObject
        #endregion IMachineObject

        #region IDevice
        #endregion IDevice

        #region IPalBusObject
        #endregion IPalBusObject

        #region AdapterControlDescription
        #endregion AdapterControlDescription

        #endregion Mapped parameters


        #endregion Parameters in Foundation
    }
}
