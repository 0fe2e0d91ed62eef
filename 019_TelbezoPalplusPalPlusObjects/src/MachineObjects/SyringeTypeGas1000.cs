/*
 * Wraps an existing MachineObjectData record as a typed syringe description and exposes each of
 * its settings as a ParameterAccessor keyed by a fixed string. The internal constructor passes the
 * data object to the base class. The class declares no fields: every getter builds a new accessor
 * over this instance, so all values stay with the base class and the container this instance is
 * declared as. CreateUpdateObject hands back the base class's update copy retyped to this class.
 * The ModelObject attribute registers the class under the same name that TypeName holds.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {

    /// <summary>
    /// Represents the Syringe configuration of an AOC-5000(Gas) robot
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeGas1000Description")]
    public class SyringeTypeGas1000 : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject, IMachineObjectData, IParameterContainer, IXmlSerializable {

        /// <summary>
        /// Holds the same literal as the ModelObject attribute above. Metadata reads the attribute
        /// while code using this constant gets the literal, so the two must be changed together.
        /// </summary>
        public const string TypeName = "SyringeTypeGas1000Description";

        /// <summary>
        /// Creates a new instance of the SyringeTypeGas1000 class based on the dataObject instance.
        /// </summary>
        /// <param name="dataObject">The dataObject instance this new instance is based on</param>
        internal SyringeTypeGas1000(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates a shallow copy of this MachineObjectData, suitable for read/write operations
        /// against the database.
        /// </summary>
        public new SyringeTypeGas1000 CreateUpdateObject() {
            // Declared with new rather than override, so this version runs only through a
            // SyringeTypeGas1000 reference. Through a MachineObjectData reference, the base method
            // runs and the caller gets the base type. Here the base copy is passed through
            // ToModelObject so the caller gets this type back.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeGas1000>();
        }

        /// <summary>
        /// Runs reflection on every access and looks only at attributes declared directly on this
        /// class, because inherit is false. The [0] index assumes the attribute is present; without
        /// it the returned array is empty and the lookup throws IndexOutOfRangeException. The
        /// property is private and static, and new hides the inherited Metadata member.
        /// </summary>
        static new ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(SyringeTypeGas1000).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];


        /// <summary>
        /// Each get allocates a new accessor bound to this instance and the key. Two reads
        /// therefore return different accessor objects over the same parameter, and holding one
        /// costs nothing beyond that object.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable {
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }
        public ParameterAccessor<bool> IsEmbeddedResource {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        /// <summary>
        /// Each key string repeats its property name exactly, but the compiler does not tie them
        /// together. Renaming one without the other silently points the property at a different
        /// parameter.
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
        /// This is the only int-typed parameter here; every other FillStrokes setting uses double.
        /// </summary>
        public ParameterAccessor<int> FillStrokesCountDef {
            get { return new ParameterAccessor<int>(this, "FillStrokesCountDef"); }
        }

        public ParameterAccessor<double> FillStrokesVolDef {
            get { return new ParameterAccessor<double>(this, "FillStrokesVolDef"); }
        }

        /// <summary>
        /// This is the one parameter the gas syringe types carry that SyringeTypeLiquidD18_57
        /// lacks.
        /// </summary>
        public ParameterAccessor<double> GasInletPos {
            get { return new ParameterAccessor<double>(this, "GasInletPos"); }
        }
    }
}
