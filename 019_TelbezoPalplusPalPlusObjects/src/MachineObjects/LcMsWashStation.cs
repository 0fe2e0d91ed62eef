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
    public class LcMsWashStation : MachineObjectData, ICreatable, IEditChildrenProhibited, ILcMsWashStation, IWashStation, IIndexableComposite, IComposite, IMoveTarget, IWashSource, IWasteTarget, ITeachTarget, ITeachable, IObstacle
    {
        /// <summary>
        /// Type name of the parameter model desciption object
        /// </summary>
        public const string TypeName = "LcMsWashStationDescription";

        /// <summary>
        /// Used by PalPlusApi, shouldn’t be used by application
        /// </summary>
        /// <param name="dataObject"></param>
        internal LcMsWashStation(MachineObjectData dataObject) : base(dataObject) { }


        /// <summary>
        /// Create a deep copy to update
        /// </summary>
        /// <returns>A connected object of a deep copy of the description object</returns>
        public new LcMsWashStation CreateUpdateObject()
        {
            // Wraps the base deep copy as an LcMsWashStation, so the edited copy stays typed and
            // the original stays untouched until the copy is applied.
            return base.CreateUpdateObject().ToModelObject<LcMsWashStation>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Only the attribute declared on this class is read; the indexer relies on the
                // single ModelObject attribute above and would throw IndexOutOfRangeException if
                // it were removed.
                return (ModelObjectAttribute)typeof(LcMsWashStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        // -- PARAMETERS -- 
        public ParameterAccessor<int> MaxIndex
        {
            // This station exposes only MaxIndex and WashVialCount; it has no device status
            // parameters, matching that it does not implement IPalBusObject.
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }

        public ParameterAccessor<int> WashVialCount
        {
            get { return new ParameterAccessor<int>(this, "WashVialCount"); }
        }

    }
}
