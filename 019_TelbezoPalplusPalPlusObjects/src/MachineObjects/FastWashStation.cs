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
    public class FastWashStation : MachineObjectData, IEditChildrenProhibited, IFastWashStation, IWashStation, IIndexableComposite, IComposite, IMoveTarget, IWashSource, IWasteTarget, IPumpModule, ITeachTarget, ITeachable, IObstacle, IPalBusObject
    {
        /// <summary>
        /// Type name of the parameter model desciption object
        /// </summary>
        public const string TypeName = "FastWashStationDescription";

        /// <summary>
        /// Used by PalPlusApi, shouldn’t be used by application
        /// </summary>
        /// <param name="dataObject"></param>
        internal FastWashStation(MachineObjectData dataObject) : base(dataObject) { }


        /// <summary>
        /// Create a deep copy to update
        /// </summary>
        /// <returns>A connected object of a deep copy of the description object</returns>
        public new FastWashStation CreateUpdateObject()
        {
            // CreateUpdateObject on the base yields the copied data, and ToModelObject rewraps it
            // as this type, so callers edit the copy rather than the live object and receive a
            // FastWashStation instead of the base type.
            return base.CreateUpdateObject().ToModelObject<FastWashStation>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Index zero cannot fail here because this class carries exactly one ModelObject
                // attribute, and inherit is false so only attributes declared on this class count.
                return (ModelObjectAttribute)typeof(FastWashStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        // -- PARAMETERS -- 
        public ParameterAccessor<int> DeviceWriteMapId
        {
            // Each get builds a fresh accessor bound to this instance and the parameter name, so
            // the string must match the parameter name in the model exactly; a typo is caught only
            // at run time.
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }

        /// <summary>
        /// DeviceError, DeviceState and DeviceWriteMapId recur with identical names on every PalBus
        /// object in this folder, so keep the strings the same across classes.
        /// </summary>
        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }

        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }

        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }

        /// <summary>
        /// WashVialCount is an int like MaxIndex; both are read by name from the description, not
        /// computed here.
        /// </summary>
        public ParameterAccessor<int> WashVialCount
        {
            get { return new ParameterAccessor<int>(this, "WashVialCount"); }
        }

    }
}
