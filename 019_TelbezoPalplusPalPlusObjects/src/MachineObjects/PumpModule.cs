using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// The description object contains configuration items, to describe the physical inner setup of the represented machine.
    /// A new description object represents a connected physical "special" machine, like... 
    ///     TELBEZO part names:     HTC, PurgeStation, DirectInjPistonPump...
    ///     PAL part names:     passive wash chamber, active wash chamber, syringe pump 5 CHF, micro jet ...
    /// A serial number of an obejct could be the unique identifier for the description object.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class PumpModule : MachineObjectData, IEditChildrenProhibited, IPumpModule, IPalBusObject, IComposite
    {
        /// <summary>
        /// Type name of the parameter model desciption object
        /// </summary>
        public const string TypeName = "PumpModuleDescription";

        /// <summary>
        /// Used by PalPlusApi, shouldn’t be used by application
        /// </summary>
        /// <param name="dataObject"></param>
        internal PumpModule(MachineObjectData dataObject) : base(dataObject) { }


        /// <summary>
        /// Create a deep copy to update
        /// </summary>
        /// <returns>A connected object of a deep copy of the description object</returns>
        public new PumpModule CreateUpdateObject()
        {
            // Rewraps the deep copy as a PumpModule so edits stay on the copy.
            return base.CreateUpdateObject().ToModelObject<PumpModule>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Depends on exactly one ModelObject attribute declared on this class.
                return (ModelObjectAttribute)typeof(PumpModule).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        // -- PARAMETERS -- 
        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }

        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }

        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }

        public ParameterAccessor<double> MaxFlowRate
        {
            // MaxFlowRate is a double, stored under the same name as on WashLiner.
            get { return new ParameterAccessor<double>(this, "MaxFlowRate"); }
        }

    }
}
