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
    public class WashLiner : MachineObjectData, IWashLiner, IPenetratable, IMoveTarget, IWashSource, ITeachTarget, ITeachable
    {
        /// <summary>
        /// Type name of the parameter model desciption object
        /// </summary>
        public const string TypeName = "WashLinerDescription";

        /// <summary>
        /// Used by PalPlusApi, shouldn’t be used by application
        /// </summary>
        /// <param name="dataObject"></param>
        internal WashLiner(MachineObjectData dataObject) : base(dataObject) { }


        /// <summary>
        /// Create a deep copy to update
        /// </summary>
        /// <returns>A connected object of a deep copy of the description object</returns>
        public new WashLiner CreateUpdateObject()
        {
            // Returns a typed WashLiner over a deep copy, so parameter edits through its accessors
            // do not reach the live description.
            return base.CreateUpdateObject().ToModelObject<WashLiner>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Relies on the ModelObject attribute with TypeName on this class; removing it
                // makes this getter throw on the zero index.
                return (ModelObjectAttribute)typeof(WashLiner).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        // -- PARAMETERS -- 
        public ParameterAccessor<double> MaxFlowRate
        {
            // Each accessor is created anew per get, so caching one is not needed and holds no
            // extra state beyond the owning object and name.
            get { return new ParameterAccessor<double>(this, "MaxFlowRate"); }
        }

        public ParameterAccessor<int> Index
        {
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

        /// <summary>
        /// PreRinseLiner and PostRinseLiner are typed int, not bool, so values other than zero and
        /// one pass through unchanged.
        /// </summary>
        public ParameterAccessor<int> PreRinseLiner
        {
            get { return new ParameterAccessor<int>(this, "PreRinseLiner"); }
        }

        public ParameterAccessor<int> PostRinseLiner
        {
            get { return new ParameterAccessor<int>(this, "PostRinseLiner"); }
        }

    }
}
