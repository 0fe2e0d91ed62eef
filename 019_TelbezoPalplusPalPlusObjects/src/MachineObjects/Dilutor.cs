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
    public class Dilutor : MachineObjectData, IDilutor, IChangeableParamSet, IComposite
    {
        /// <summary>
        /// Type name of the parameter model desciption object
        /// </summary>
        public const string TypeName = "DilutorDescription";

        /// <summary>
        /// Used by PalPlusApi, shouldn’t be used by application
        /// </summary>
        /// <param name="dataObject"></param>
        internal Dilutor(MachineObjectData dataObject) : base(dataObject) { }


        /// <summary>
        /// Create a deep copy to update
        /// </summary>
        /// <returns>A connected object of a deep copy of the description object</returns>
        public new Dilutor CreateUpdateObject()
        {
            // Returns a typed Dilutor over a deep copy so syringe, valve and port edits do not
            // touch the live dilutor.
            return base.CreateUpdateObject().ToModelObject<Dilutor>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reads the single ModelObject attribute declared on this class.
                return (ModelObjectAttribute)typeof(Dilutor).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        // -- PARAMETERS -- 
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> SyringeType
        {
            // SyringeType and ValveType are references to other machine objects, not inline
            // values.
            get { return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "SyringeType"); }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> ValveType
        {
            get { return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "ValveType"); }
        }

        public ParameterAccessor<string> FluidPort1
        {
            // Eight fixed fluid port names are exposed as separate strings; there is no indexed
            // access, so adding a port needs a new accessor with a matching name.
            get { return new ParameterAccessor<string>(this, "FluidPort1"); }
        }

        public ParameterAccessor<string> FluidPort2
        {
            get { return new ParameterAccessor<string>(this, "FluidPort2"); }
        }

        public ParameterAccessor<string> FluidPort3
        {
            get { return new ParameterAccessor<string>(this, "FluidPort3"); }
        }

        public ParameterAccessor<string> FluidPort4
        {
            get { return new ParameterAccessor<string>(this, "FluidPort4"); }
        }

        public ParameterAccessor<string> FluidPort5
        {
            get { return new ParameterAccessor<string>(this, "FluidPort5"); }
        }

        public ParameterAccessor<string> FluidPort6
        {
            get { return new ParameterAccessor<string>(this, "FluidPort6"); }
        }

        public ParameterAccessor<string> FluidPort7
        {
            get { return new ParameterAccessor<string>(this, "FluidPort7"); }
        }

        public ParameterAccessor<string> FluidPort8
        {
            get { return new ParameterAccessor<string>(this, "FluidPort8"); }
        }

    }
}
