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
    public class PassiveWashLiner : MachineObjectData, IPenetratable, IMoveTarget, IWashSource, ITeachable
    {
        /// <summary>
        /// Type name of the parameter model desciption object
        /// </summary>
        public const string TypeName = "PassiveWashLinerDescription";

        /// <summary>
        /// Used by PalPlusApi, shouldn’t be used by application
        /// </summary>
        /// <param name="dataObject"></param>
        internal PassiveWashLiner(MachineObjectData dataObject) : base(dataObject) { }


        /// <summary>
        /// Create a deep copy to update
        /// </summary>
        /// <returns>A connected object of a deep copy of the description object</returns>
        public new PassiveWashLiner CreateUpdateObject()
        {
            // Rewraps the base deep copy as a PassiveWashLiner so edits go to the copy.
            return base.CreateUpdateObject().ToModelObject<PassiveWashLiner>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reads only this class's own attribute; a second ModelObject attribute would make
                // the choice depend on reflection order.
                return (ModelObjectAttribute)typeof(PassiveWashLiner).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        // -- PARAMETERS -- 
        public ParameterAccessor<int> Index
        {
            // Same penetration parameters as WashLiner, minus MaxFlowRate and the rinse flags; the
            // names must match those in WashLiner if code treats both through IPenetratable.
            get { return new ParameterAccessor<int>(this, "Index"); }
        }

        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }

        public ParameterAccessor<double> VoidDistance
        {
            get { return new ParameterAccessor<double>(this, "VoidDistance"); }
        }

        public ParameterAccessor<double> Volume
        {
            get { return new ParameterAccessor<double>(this, "Volume"); }
        }

        public ParameterAccessor<double> ZTolerance
        {
            get { return new ParameterAccessor<double>(this, "ZTolerance"); }
        }

        public ParameterAccessor<double> PenetrationSpeed
        {
            get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); }
        }

        public ParameterAccessor<double> DepenetrationSpeed
        {
            get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); }
        }

        public ParameterAccessor<double> MaxNdlPenetrDepth
        {
            get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); }
        }

        public ParameterAccessor<double> DefNdlPenetrDepth
        {
            get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); }
        }

    }
}
