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
    public class WasteContainer : MachineObjectData, ICreatable, ITeachTarget, ITeachable, IVialContainer, IObjectContainer, IMoveTarget
    {
        /// <summary>
        /// Type name of the parameter model desciption object
        /// </summary>
        public const string TypeName = "WasteContainerDescription";

        /// <summary>
        /// Used by PalPlusApi, shouldn’t be used by application
        /// </summary>
        /// <param name="dataObject"></param>
        internal WasteContainer(MachineObjectData dataObject) : base(dataObject) { }


        /// <summary>
        /// Create a deep copy to update
        /// </summary>
        /// <returns>A connected object of a deep copy of the description object</returns>
        public new WasteContainer CreateUpdateObject()
        {
            // Gives back a WasteContainer over a deep copy, so changes are made on the copy and
            // not on the live container.
            return base.CreateUpdateObject().ToModelObject<WasteContainer>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Throws IndexOutOfRangeException if the ModelObject attribute is ever dropped
                // from this class.
                return (ModelObjectAttribute)typeof(WasteContainer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        // -- PARAMETERS -- 
        public ParameterAccessor<int> MaxIndex
        {
            // MaxIndex is the only parameter this container exposes.
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }

    }
}
