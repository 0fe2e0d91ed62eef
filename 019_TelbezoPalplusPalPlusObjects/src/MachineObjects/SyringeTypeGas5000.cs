/*
 * Binds a MachineObjectData record to a typed syringe description whose parameters are the same as
 * SyringeTypeGas1000 and SyringeTypeGas2500; only the class and registered name differ. The
 * internal constructor wraps an existing data object through the base class. Each property
 * produces a new ParameterAccessor over this instance and a fixed key, so the class holds nothing
 * itself. CreateUpdateObject retypes the base update copy, and a private Metadata property reads
 * back the ModelObject attribute.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {

    /// <summary>
    /// Represents the Syringe configuration of an AOC-5000(Gas) robot
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeGas5000Description")]
    public class SyringeTypeGas5000 : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject, IMachineObjectData, IParameterContainer, IXmlSerializable {

        /// <summary>
        /// Duplicates the name passed to the ModelObject attribute; keep both literals identical
        /// when either is edited.
        /// </summary>
        public const string TypeName = "SyringeTypeGas5000Description";

        /// <summary>
        /// Creates a new instance of the SyringeTypeGas5000 class based on the dataObject instance.
        /// </summary>
        /// <param name="dataObject">The dataObject instance this new instance is based on</param>
        internal SyringeTypeGas5000(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates a shallow copy of this MachineObjectData, suitable for read/write operations
        /// against the database.
        /// </summary>
        public new SyringeTypeGas5000 CreateUpdateObject() {
            // Hides, rather than overrides, the base method. Only calls made through this type get
            // the SyringeTypeGas5000 result that ToModelObject produces from the base copy.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeGas5000>();
        }

        /// <summary>
        /// Reflection runs on every access and skips inherited attributes. The [0] index throws
        /// IndexOutOfRangeException if the ModelObject attribute is ever missing from this class.
        /// </summary>
        static new ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(SyringeTypeGas5000).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];


        /// <summary>
        /// A fresh accessor is created per read, bound to this instance and the key, so repeated
        /// reads return separate but equivalent objects.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable {
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }
        public ParameterAccessor<bool> IsEmbeddedResource {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        /// <summary>
        /// The key string, not the property name, selects the parameter. The two are kept equal by
        /// hand only.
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
        /// The single int parameter; the other fill-stroke values are doubles.
        /// </summary>
        public ParameterAccessor<int> FillStrokesCountDef {
            get { return new ParameterAccessor<int>(this, "FillStrokesCountDef"); }
        }

        public ParameterAccessor<double> FillStrokesVolDef {
            get { return new ParameterAccessor<double>(this, "FillStrokesVolDef"); }
        }

        /// <summary>
        /// This parameter is absent from the liquid syringe type; every other parameter there has
        /// the same key and type as here.
        /// </summary>
        public ParameterAccessor<double> GasInletPos {
            get { return new ParameterAccessor<double>(this, "GasInletPos"); }
        }
    }
}
