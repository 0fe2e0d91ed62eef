/*
 * Gives a typed view of a MachineObjectData record as a syringe description, with the same
 * parameter set as SyringeTypeGas1000; only the class name and its registered ModelObject name
 * differ. The internal constructor hands an existing data object to the base class, and each
 * property getter returns a fresh ParameterAccessor over this instance and a fixed key. No state
 * is kept in the class itself. CreateUpdateObject takes the base class's update copy and retypes
 * it, so callers keep working with SyringeTypeGas2500.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {

    /// <summary>
    /// Represents the Syringe configuration of an AOC-5000(Gas) robot
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeGas2500Description")]
    public class SyringeTypeGas2500 : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject, IMachineObjectData, IParameterContainer, IXmlSerializable {

        /// <summary>
        /// Must stay equal to the string in the ModelObject attribute. Metadata returns the
        /// attribute, not this constant, so a mismatch leaves two different names for one class.
        /// </summary>
        public const string TypeName = "SyringeTypeGas2500Description";

        /// <summary>
        /// Creates a new instance of the SyringeTypeGas2500 class based on the dataObject instance.
        /// </summary>
        /// <param name="dataObject">The dataObject instance this new instance is based on</param>
        internal SyringeTypeGas2500(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates a shallow copy of this MachineObjectData, suitable for read/write operations
        /// against the database.
        /// </summary>
        public new SyringeTypeGas2500 CreateUpdateObject() {
            // Because of new, callers holding a MachineObjectData reference reach the base method
            // instead and receive an untyped copy. The cast to this type happens only on this
            // path, through ToModelObject.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeGas2500>();
        }

        /// <summary>
        /// Fetches the first ModelObject attribute declared on this exact type, ignoring inherited
        /// ones, and repeats the reflection call on every read. If the attribute is removed, the
        /// empty result makes [0] throw IndexOutOfRangeException.
        /// </summary>
        static new ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(SyringeTypeGas2500).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];


        /// <summary>
        /// The getter builds a new accessor on each call, passing this instance and the key. No
        /// accessor is cached, so every property in the class costs one allocation per read.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable {
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }
        public ParameterAccessor<bool> IsEmbeddedResource {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        /// <summary>
        /// Key strings match the property names letter for letter. The link is only the literal
        /// text, so a typo compiles and refers to another parameter.
        /// </summary>
        public ParameterAccessor<double> SyringeVolume {
            get { return new ParameterAccessor<double>(this, "SyringeVolume"); }
        }

        public ParameterAccessor<double> NeedleLength {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        public ParameterAccessor<string> PointStyle {
            get { return new ParameterAccessor<string>(this, "PointStyle"); }
        }

        public ParameterAccessor<string> PlungerTip {
            get { return new ParameterAccessor<string>(this, "PlungerTip"); }
        }

        public ParameterAccessor<double> ScaleLength {
            get { return new ParameterAccessor<double>(this, "ScaleLength"); }
        }

        public ParameterAccessor<string> Gauge {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        public ParameterAccessor<double> NeedleOutDia {
            get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
        }

        public ParameterAccessor<double> NeedleInnerDia {
            get { return new ParameterAccessor<double>(this, "NeedleInnerDia"); }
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

        public ParameterAccessor<bool> BottomSense {
            get { return new ParameterAccessor<bool>(this, "BottomSense"); }
        }

        public ParameterAccessor<double> AspirateMax {
            get { return new ParameterAccessor<double>(this, "AspirateMax"); }
        }

        public ParameterAccessor<double> AspirateDef {
            get { return new ParameterAccessor<double>(this, "AspirateDef"); }
        }

        public ParameterAccessor<double> AspirateAccDef {
            get { return new ParameterAccessor<double>(this, "AspirateAccDef"); }
        }

        public ParameterAccessor<double> AspirateDelayDef {
            get { return new ParameterAccessor<double>(this, "AspirateDelayDef"); }
        }

        public ParameterAccessor<double> DispenseMax {
            get { return new ParameterAccessor<double>(this, "DispenseMax"); }
        }

        public ParameterAccessor<double> DispenseDef {
            get { return new ParameterAccessor<double>(this, "DispenseDef"); }
        }

        public ParameterAccessor<double> DispenseAccDef {
            get { return new ParameterAccessor<double>(this, "DispenseAccDef"); }
        }

        public ParameterAccessor<double> DispenseDelayDef {
            get { return new ParameterAccessor<double>(this, "DispenseDelayDef"); }
        }

        public ParameterAccessor<double> FillStrokesAspMax {
            get { return new ParameterAccessor<double>(this, "FillStrokesAspMax"); }
        }

        public ParameterAccessor<double> FillStrokesAspDef {
            get { return new ParameterAccessor<double>(this, "FillStrokesAspDef"); }
        }

        public ParameterAccessor<double> FillStrokesDispMax {
            get { return new ParameterAccessor<double>(this, "FillStrokesDispMax"); }
        }

        public ParameterAccessor<double> FillStrokesDispDef {
            get { return new ParameterAccessor<double>(this, "FillStrokesDispDef"); }
        }

        /// <summary>
        /// Declared as int, unlike the double-typed FillStrokes settings around it. The accessor's
        /// type argument decides the value type callers see.
        /// </summary>
        public ParameterAccessor<int> FillStrokesCountDef {
            get { return new ParameterAccessor<int>(this, "FillStrokesCountDef"); }
        }

        public ParameterAccessor<double> FillStrokesVolDef {
            get { return new ParameterAccessor<double>(this, "FillStrokesVolDef"); }
        }

        /// <summary>
        /// This parameter is not present in SyringeTypeLiquidD18_57; the remaining parameters match
        /// that class.
        /// </summary>
        public ParameterAccessor<double> GasInletPos {
            get { return new ParameterAccessor<double>(this, "GasInletPos"); }
        }
    }
}
