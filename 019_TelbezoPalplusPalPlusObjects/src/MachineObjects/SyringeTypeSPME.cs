/*
 * Defines three typed views over MachineObjectData for syringe descriptions with fiber settings,
 * each registered under its own ModelObject name. SyringeTypeSPME and SyringeTypeSPME2 expose the
 * same eleven parameters, and SyringeTypeSPMEArrow adds Thickness as a twelfth. None of the
 * classes declares fields. The internal constructors pass an existing data object to the base
 * class, getters build a new accessor over this instance on each call, and CreateUpdateObject
 * retypes the base update copy. Unlike SyringeTypeLiquidD18_57 and the gas types, these classes
 * have no volume, aspirate, dispense or fill-stroke parameters.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {


    /// <summary>
    /// Represents the Syringe configuration of an AOC-5000(SPME) robot
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeSPMEDescription")]
    public class SyringeTypeSPME : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject, IMachineObjectData, IParameterContainer, IXmlSerializable {

        /// <summary>
        /// Equal to the name in this class's ModelObject attribute. Each of the three classes
        /// carries its own pair of literals, which must be kept in step.
        /// </summary>
        public const string TypeName = "SyringeTypeSPMEDescription";

        /// <summary>
        /// Creates a new instance of the SyringeTypeSPME class based on the dataObject instance.
        /// </summary>
        /// <param name="dataObject">The dataObject instance this new instance is based on</param>
        internal SyringeTypeSPME(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates a shallow copy of this MachineObjectData, suitable for read/write operations
        /// against the database.
        /// </summary>
        public new SyringeTypeSPME CreateUpdateObject() {
            // Marked new, not override, so only calls through a SyringeTypeSPME reference return
            // this type. A MachineObjectData reference reaches the base method.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeSPME>();
        }

        /// <summary>
        /// Reflects over this type only, ignoring inherited attributes, and repeats the lookup on
        /// every read. Indexing [0] throws IndexOutOfRangeException if the attribute is absent.
        /// </summary>
        static new ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(SyringeTypeSPME).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        /// <summary>
        /// A new accessor bound to this instance and the key is allocated on each read. The same
        /// pattern holds for every property in all three classes.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable {
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }

        public ParameterAccessor<bool> IsEmbeddedResource {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        /// <summary>
        /// The key string is the only link to the stored parameter. Renaming the property leaves
        /// the key unchanged, and a mistyped key still compiles.
        /// </summary>
        public ParameterAccessor<double> FiberLength {
            get { return new ParameterAccessor<double>(this, "FiberLength"); }
        }

        public ParameterAccessor<double> NeedleLength {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        public ParameterAccessor<string> Gauge {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        /// <summary>
        /// FiberType and Gauge are the string parameters in these classes; the rest apart from the
        /// two flags are double.
        /// </summary>
        public ParameterAccessor<string> FiberType {
            get { return new ParameterAccessor<string>(this, "FiberType"); }
        }

        public ParameterAccessor<double> NeedleOutDia {
            get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
        }

        public ParameterAccessor<double> PenDepthMax {
            get { return new ParameterAccessor<double>(this, "PenDepthMax"); }
        }

        public ParameterAccessor<double> PenVelMax {
            get { return new ParameterAccessor<double>(this, "PenVelMax"); }
        }

        public ParameterAccessor<double> PenVelDef {
            get { return new ParameterAccessor<double>(this, "PenVelDef"); }
        }

        public ParameterAccessor<double> PenForceMax {
            get { return new ParameterAccessor<double>(this, "PenForceMax"); }
        }
    }



    /// <summary>
    /// Represents the Syringe configuration of an AOC-5000(SPME) robot
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeSPME2Description")]
    public class SyringeTypeSPME2 : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject, IMachineObjectData, IParameterContainer, IXmlSerializable {

        /// <summary>
        /// Must equal the attribute's name. It differs from SyringeTypeSPME's name even though the
        /// two classes expose the same parameters, so the registered name is what tells them apart.
        /// </summary>
        public const string TypeName = "SyringeTypeSPME2Description";

        /// <summary>
        /// Creates a new instance of the SyringeTypeSPME2 class based on the dataObject instance.
        /// </summary>
        /// <param name="dataObject">The dataObject instance this new instance is based on</param>
        internal SyringeTypeSPME2(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates a shallow copy of this MachineObjectData, suitable for read/write operations
        /// against the database.
        /// </summary>
        public new SyringeTypeSPME2 CreateUpdateObject() {
            // Retyping happens only when called through SyringeTypeSPME2, because new hides the
            // base method instead of overriding it.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeSPME2>();
        }

        /// <summary>
        /// The [0] index relies on the ModelObject attribute declared directly on this class;
        /// without it the empty array throws IndexOutOfRangeException.
        /// </summary>
        static new ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(SyringeTypeSPME2).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];


        /// <summary>
        /// The keys from here to PenForceMax are the same as in SyringeTypeSPME, one accessor per
        /// read over this instance.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable {
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }

        public ParameterAccessor<bool> IsEmbeddedResource {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        public ParameterAccessor<double> FiberLength {
            get { return new ParameterAccessor<double>(this, "FiberLength"); }
        }

        public ParameterAccessor<double> NeedleLength {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        public ParameterAccessor<string> Gauge {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        public ParameterAccessor<string> FiberType {
            get { return new ParameterAccessor<string>(this, "FiberType"); }
        }

        public ParameterAccessor<double> NeedleOutDia {
            get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
        }

        public ParameterAccessor<double> PenDepthMax {
            get { return new ParameterAccessor<double>(this, "PenDepthMax"); }
        }

        public ParameterAccessor<double> PenVelMax {
            get { return new ParameterAccessor<double>(this, "PenVelMax"); }
        }

        public ParameterAccessor<double> PenVelDef {
            get { return new ParameterAccessor<double>(this, "PenVelDef"); }
        }

        public ParameterAccessor<double> PenForceMax {
            get { return new ParameterAccessor<double>(this, "PenForceMax"); }
        }
    }



    /// <summary>
    /// Represents the Syringe configuration of an AOC-5000(SPME) robot
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeSPMEArrowDescription")]
    public class SyringeTypeSPMEArrow : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject, IMachineObjectData, IParameterContainer, IXmlSerializable {

        /// <summary>
        /// Kept equal to the ModelObject attribute string for this class.
        /// </summary>
        public const string TypeName = "SyringeTypeSPMEArrowDescription";

        /// <summary>
        /// Creates a new instance of the SyringeTypeSPMEArrow class based on the dataObject instance.
        /// </summary>
        /// <param name="dataObject">The dataObject instance this new instance is based on</param>
        internal SyringeTypeSPMEArrow(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates a shallow copy of this MachineObjectData, suitable for read/write operations
        /// against the database.
        /// </summary>
        public new SyringeTypeSPMEArrow CreateUpdateObject() {
            // A call through a MachineObjectData reference bypasses this method and returns the
            // base type, since it is declared with new.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeSPMEArrow>();
        }

        /// <summary>
        /// Reflection lookup on this exact type per access. It fails with IndexOutOfRangeException
        /// if the attribute is removed.
        /// </summary>
        static new ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(SyringeTypeSPMEArrow).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];


        /// <summary>
        /// Each read creates a separate accessor over this instance, so holding or comparing
        /// accessor objects tells nothing about the parameter's value.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable {
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }

        public ParameterAccessor<bool> IsEmbeddedResource {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        public ParameterAccessor<double> FiberLength {
            get { return new ParameterAccessor<double>(this, "FiberLength"); }
        }

        public ParameterAccessor<double> NeedleLength {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        public ParameterAccessor<string> Gauge {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        public ParameterAccessor<string> FiberType {
            get { return new ParameterAccessor<string>(this, "FiberType"); }
        }

        public ParameterAccessor<double> NeedleOutDia {
            get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
        }

        public ParameterAccessor<double> PenDepthMax {
            get { return new ParameterAccessor<double>(this, "PenDepthMax"); }
        }

        public ParameterAccessor<double> PenVelMax {
            get { return new ParameterAccessor<double>(this, "PenVelMax"); }
        }

        public ParameterAccessor<double> PenVelDef {
            get { return new ParameterAccessor<double>(this, "PenVelDef"); }
        }

        public ParameterAccessor<double> PenForceMax {
            get { return new ParameterAccessor<double>(this, "PenForceMax"); }
        }

        /// <summary>
        /// This is the one parameter SyringeTypeSPMEArrow has beyond the eleven shared with
        /// SyringeTypeSPME and SyringeTypeSPME2.
        /// </summary>
        public ParameterAccessor<double> Thickness {
            get { return new ParameterAccessor<double>(this, "Thickness"); }
        }
    }
}
