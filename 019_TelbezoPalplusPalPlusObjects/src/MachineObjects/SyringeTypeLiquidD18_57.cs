/*
 * Wraps a MachineObjectData record as a typed liquid syringe description and, unlike the gas
 * types, also declares ISyringeTypeLiquid. Its parameters match the gas syringe types except that
 * GasInletPos is missing. The internal constructor passes an existing data object to the base
 * class. Each getter returns a new ParameterAccessor over this instance and a literal key, so no
 * values are cached here. CreateUpdateObject retypes the base class's update copy.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {

    /// <summary>
    /// Represents the Syringe configuration of an AOC-5000(Liquid) robot
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeLiquidD18_57Description")]
    public class SyringeTypeLiquidD18_57 : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ISyringeTypeLiquid, ITemplateBasedMachineObject, IMachineObjectData, IParameterContainer, IXmlSerializable {

        /// <summary>
        /// Matches the string in the ModelObject attribute. Metadata reads the attribute, so
        /// changing only one of the two literals gives the class two names.
        /// </summary>
        public const string TypeName = "SyringeTypeLiquidD18_57Description";

        /// <summary>
        /// Creates a new instance of the SyringeTypeLiquidD18_57 class based on the dataObject instance.
        /// </summary>
        /// <param name="dataObject">The dataObject instance this new instance is based on</param>
        internal SyringeTypeLiquidD18_57(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates a shallow copy of this MachineObjectData, suitable for read/write operations
        /// against the database.
        /// </summary>
        public new SyringeTypeLiquidD18_57 CreateUpdateObject() {
            // Because the method is marked new, a call through a MachineObjectData reference runs
            // the base method and skips the retyping done here by ToModelObject.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeLiquidD18_57>();
        }

        /// <summary>
        /// Looks up ModelObjectAttribute on this type alone, with inherit false, each time it is
        /// read. If the attribute were missing, the empty array would make [0] throw
        /// IndexOutOfRangeException.
        /// </summary>
        static new ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(SyringeTypeLiquidD18_57).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];


        /// <summary>
        /// Each read constructs a new accessor bound to this instance and the key, so no accessor
        /// state survives between reads.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable {
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }

        public ParameterAccessor<bool> IsEmbeddedResource {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        /// <summary>
        /// The literal key, not the property name, decides which parameter is reached. A mismatch
        /// still compiles.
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

        /// <summary>
        /// Same accessor construction as the other getters; only the layout differs.
        /// </summary>
        public ParameterAccessor<double> ScaleLength {
            get {
                return new ParameterAccessor<double>(this, "ScaleLength");
            }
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
        /// This is the only int-typed parameter; the other fill-stroke values are double.
        /// </summary>
        public ParameterAccessor<int> FillStrokesCountDef {
            get { return new ParameterAccessor<int>(this, "FillStrokesCountDef"); }
        }

        /// <summary>
        /// Last parameter of this class. The gas syringe types add GasInletPos after this one; here
        /// it is not declared.
        /// </summary>
        public ParameterAccessor<double> FillStrokesVolDef {
            get { return new ParameterAccessor<double>(this, "FillStrokesVolDef"); }
        }
    }
}
