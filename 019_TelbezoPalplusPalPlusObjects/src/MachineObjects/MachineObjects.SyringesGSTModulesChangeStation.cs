/*
 * Typed wrappers over MachineObjectData for two liquid syringe types, two needle guide types, a
 * GSTSpeStation2 station, two injectors implementing ILinerInjector, a stirred agitator, a change
 * station and a change slot. Each wrapper can be built only from inside this assembly, through an
 * internal constructor that hands an existing data object to the base class. The classes declare
 * no fields. Each public parameter property builds a new ParameterAccessor bound to the wrapper
 * and a string key. CreateUpdateObject takes the base class's update object and converts it back
 * to the same wrapper type, and each class's ModelObject attribute repeats its TypeName string.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects {
    using System;
    using System.Runtime.CompilerServices;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using System.Windows.Forms;
    
    /// <summary>
    /// The name given here is the same literal as TypeName below, and Metadata reads this attribute
    /// back by reflection. Without the attribute, Metadata would index into an empty array and
    /// throw IndexOutOfRangeException. Changing only one of the two strings would leave TypeName
    /// and the attribute's Name disagreeing.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeLiquidD7_65Description")]
    public class SyringeTypeLiquidD7_65 : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ISyringeTypeLiquid {
        
        /// <summary>
        /// Because this is a const, the string is copied into every assembly that references it at
        /// compile time. A change only reaches those assemblies when they are rebuilt.
        /// </summary>
        public const string TypeName = "SyringeTypeLiquidD7_65Description";
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly can wrap a data object as
        /// this type. It adds no checks or state of its own, and everything the class exposes is
        /// reached through the object handed to the base class.
        /// </summary>
        internal SyringeTypeLiquidD7_65(MachineObjectData dataObject) : 
                base(dataObject) {
        }
        
        /// <summary>
        /// Calls the base-class CreateUpdateObject first, then converts its result with
        /// ToModelObject typed to this class. The caller therefore keeps the syringe-specific
        /// accessors below instead of getting the base type back. The type argument must name the
        /// enclosing class: copied into another wrapper unchanged, this method would return the
        /// wrong wrapper type.
        /// </summary>
        public SyringeTypeLiquidD7_65 CreateUpdateObject() {
            return base.CreateUpdateObject().ToModelObject<SyringeTypeLiquidD7_65>();
        }
        
        /// <summary>
        /// The attribute is looked up on every read, with no caching. Passing false limits the
        /// search to attributes declared on this exact class rather than inherited ones, and the
        /// [0] index assumes the attribute is present. ModelObjectAttribute declares no
        /// AttributeUsage, so the default single use applies and the array holds at most one entry.
        /// </summary>
        private static ModelObjectAttribute Metadata {
            get {
                return ((ModelObjectAttribute)(typeof(SyringeTypeLiquidD7_65).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        
        /// <summary>
        /// Every parameter property in the file follows this pattern: each get builds a new
        /// ParameterAccessor over this object and a key string that equals the property name, so
        /// nothing is cached between reads. The compiler does not check the key. Renaming the
        /// property leaves the key untouched, while editing the string changes which stored
        /// parameter the property addresses. The type argument fixes the value type the accessor
        /// works with, here bool.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable {
            get {
                return new ParameterAccessor<bool>(this, "IsImmutable");
            }
        }
        
        public ParameterAccessor<bool> IsEmbeddedResource {
            get {
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
            }
        }
        
        /// <summary>
        /// System.Double is the same type as the double keyword used in the injector and agitator
        /// classes below; the spelling makes no difference to the accessor.
        /// </summary>
        public ParameterAccessor<System.Double> SyringeVolume {
            get {
                return new ParameterAccessor<System.Double>(this, "SyringeVolume");
            }
        }
        
        public ParameterAccessor<System.Double> NeedleLength {
            get {
                return new ParameterAccessor<System.Double>(this, "NeedleLength");
            }
        }
        
        /// <summary>
        /// PointStyle, PlungerTip and Gauge are held as strings. No set of allowed values is
        /// enforced by the type, and this class checks none.
        /// </summary>
        public ParameterAccessor<string> PointStyle {
            get {
                return new ParameterAccessor<string>(this, "PointStyle");
            }
        }
        
        public ParameterAccessor<string> PlungerTip {
            get {
                return new ParameterAccessor<string>(this, "PlungerTip");
            }
        }
        
        public ParameterAccessor<System.Double> ScaleLength {
            get {
                return new ParameterAccessor<System.Double>(this, "ScaleLength");
            }
        }
        
        public ParameterAccessor<string> Gauge {
            get {
                return new ParameterAccessor<string>(this, "Gauge");
            }
        }
        
        public ParameterAccessor<System.Double> NeedleOutDia {
            get {
                return new ParameterAccessor<System.Double>(this, "NeedleOutDia");
            }
        }
        
        public ParameterAccessor<System.Double> NeedleInnerDia {
            get {
                return new ParameterAccessor<System.Double>(this, "NeedleInnerDia");
            }
        }
        
        /// <summary>
        /// The Pen, Aspirate, Dispense and FillStrokes groups each come as separate Max and Def
        /// keys. Each value is read through its own accessor, and nothing in this class relates a
        /// default to its maximum.
        /// </summary>
        public ParameterAccessor<System.Double> PenDepthMax {
            get {
                return new ParameterAccessor<System.Double>(this, "PenDepthMax");
            }
        }
        
        public ParameterAccessor<System.Double> PenVelMax {
            get {
                return new ParameterAccessor<System.Double>(this, "PenVelMax");
            }
        }
        
        public ParameterAccessor<System.Double> PenVelDef {
            get {
                return new ParameterAccessor<System.Double>(this, "PenVelDef");
            }
        }
        
        public ParameterAccessor<System.Double> PenForceMax {
            get {
                return new ParameterAccessor<System.Double>(this, "PenForceMax");
            }
        }
        
        public ParameterAccessor<bool> BottomSense {
            get {
                return new ParameterAccessor<bool>(this, "BottomSense");
            }
        }
        
        public ParameterAccessor<System.Double> AspirateMax {
            get {
                return new ParameterAccessor<System.Double>(this, "AspirateMax");
            }
        }
        
        public ParameterAccessor<System.Double> AspirateDef {
            get {
                return new ParameterAccessor<System.Double>(this, "AspirateDef");
            }
        }
        
        public ParameterAccessor<System.Double> AspirateAccDef {
            get {
                return new ParameterAccessor<System.Double>(this, "AspirateAccDef");
            }
        }
        
        public ParameterAccessor<System.Double> AspirateDelayDef {
            get {
                return new ParameterAccessor<System.Double>(this, "AspirateDelayDef");
            }
        }
        
        public ParameterAccessor<System.Double> DispenseMax {
            get {
                return new ParameterAccessor<System.Double>(this, "DispenseMax");
            }
        }
        
        public ParameterAccessor<System.Double> DispenseDef {
            get {
                return new ParameterAccessor<System.Double>(this, "DispenseDef");
            }
        }
        
        public ParameterAccessor<System.Double> DispenseAccDef {
            get {
                return new ParameterAccessor<System.Double>(this, "DispenseAccDef");
            }
        }
        
        public ParameterAccessor<System.Double> DispenseDelayDef {
            get {
                return new ParameterAccessor<System.Double>(this, "DispenseDelayDef");
            }
        }
        
        public ParameterAccessor<System.Double> FillStrokesAspMax {
            get {
                return new ParameterAccessor<System.Double>(this, "FillStrokesAspMax");
            }
        }
        
        public ParameterAccessor<System.Double> FillStrokesAspDef {
            get {
                return new ParameterAccessor<System.Double>(this, "FillStrokesAspDef");
            }
        }
        
        public ParameterAccessor<System.Double> FillStrokesDispMax {
            get {
                return new ParameterAccessor<System.Double>(this, "FillStrokesDispMax");
            }
        }
        
        public ParameterAccessor<System.Double> FillStrokesDispDef {
            get {
                return new ParameterAccessor<System.Double>(this, "FillStrokesDispDef");
            }
        }
        
        /// <summary>
        /// FillStrokesCountDef is the only int among the syringe's numeric parameters; the rest are
        /// Double. Changing the type argument changes the value type the accessor uses for this
        /// key.
        /// </summary>
        public ParameterAccessor<int> FillStrokesCountDef {
            get {
                return new ParameterAccessor<int>(this, "FillStrokesCountDef");
            }
        }
        
        public ParameterAccessor<System.Double> FillStrokesVolDef {
            get {
                return new ParameterAccessor<System.Double>(this, "FillStrokesVolDef");
            }
        }
    }
    
    /// <summary>
    /// Declares the same interfaces, parameter keys and accessor types as SyringeTypeLiquidD7_65;
    /// only the class name, TypeName and attribute name differ. A parameter added to one syringe
    /// class is not added to the other automatically.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeLiquidD8_65Description")]
    public class SyringeTypeLiquidD8_65 : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ISyringeTypeLiquid {
        
        public const string TypeName = "SyringeTypeLiquidD8_65Description";
        
        internal SyringeTypeLiquidD8_65(MachineObjectData dataObject) : 
                base(dataObject) {
        }
        
        /// <summary>
        /// Performs the same conversion as the D7_65 version, with the type argument naming this
        /// class so the update object comes back as a SyringeTypeLiquidD8_65.
        /// </summary>
        public SyringeTypeLiquidD8_65 CreateUpdateObject() {
            return base.CreateUpdateObject().ToModelObject<SyringeTypeLiquidD8_65>();
        }
        
        private static ModelObjectAttribute Metadata {
            get {
                return ((ModelObjectAttribute)(typeof(SyringeTypeLiquidD8_65).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        
        public ParameterAccessor<bool> IsImmutable {
            get {
                return new ParameterAccessor<bool>(this, "IsImmutable");
            }
        }
        
        public ParameterAccessor<bool> IsEmbeddedResource {
            get {
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
            }
        }
        
        public ParameterAccessor<System.Double> SyringeVolume {
            get {
                return new ParameterAccessor<System.Double>(this, "SyringeVolume");
            }
        }
        
        public ParameterAccessor<System.Double> NeedleLength {
            get {
                return new ParameterAccessor<System.Double>(this, "NeedleLength");
            }
        }
        
        public ParameterAccessor<string> PointStyle {
            get {
                return new ParameterAccessor<string>(this, "PointStyle");
            }
        }
        
        public ParameterAccessor<string> PlungerTip {
            get {
                return new ParameterAccessor<string>(this, "PlungerTip");
            }
        }
        
        public ParameterAccessor<System.Double> ScaleLength {
            get {
                return new ParameterAccessor<System.Double>(this, "ScaleLength");
            }
        }
        
        public ParameterAccessor<string> Gauge {
            get {
                return new ParameterAccessor<string>(this, "Gauge");
            }
        }
        
        public ParameterAccessor<System.Double> NeedleOutDia {
            get {
                return new ParameterAccessor<System.Double>(this, "NeedleOutDia");
            }
        }
        
        public ParameterAccessor<System.Double> NeedleInnerDia {
            get {
                return new ParameterAccessor<System.Double>(this, "NeedleInnerDia");
            }
        }
        
        public ParameterAccessor<System.Double> PenDepthMax {
            get {
                return new ParameterAccessor<System.Double>(this, "PenDepthMax");
            }
        }
        
        public ParameterAccessor<System.Double> PenVelMax {
            get {
                return new ParameterAccessor<System.Double>(this, "PenVelMax");
            }
        }
        
        public ParameterAccessor<System.Double> PenVelDef {
            get {
                return new ParameterAccessor<System.Double>(this, "PenVelDef");
            }
        }
        
        public ParameterAccessor<System.Double> PenForceMax {
            get {
                return new ParameterAccessor<System.Double>(this, "PenForceMax");
            }
        }
        
        public ParameterAccessor<bool> BottomSense {
            get {
                return new ParameterAccessor<bool>(this, "BottomSense");
            }
        }
        
        public ParameterAccessor<System.Double> AspirateMax {
            get {
                return new ParameterAccessor<System.Double>(this, "AspirateMax");
            }
        }
        
        public ParameterAccessor<System.Double> AspirateDef {
            get {
                return new ParameterAccessor<System.Double>(this, "AspirateDef");
            }
        }
        
        public ParameterAccessor<System.Double> AspirateAccDef {
            get {
                return new ParameterAccessor<System.Double>(this, "AspirateAccDef");
            }
        }
        
        public ParameterAccessor<System.Double> AspirateDelayDef {
            get {
                return new ParameterAccessor<System.Double>(this, "AspirateDelayDef");
            }
        }
        
        public ParameterAccessor<System.Double> DispenseMax {
            get {
                return new ParameterAccessor<System.Double>(this, "DispenseMax");
            }
        }
        
        public ParameterAccessor<System.Double> DispenseDef {
            get {
                return new ParameterAccessor<System.Double>(this, "DispenseDef");
            }
        }
        
        public ParameterAccessor<System.Double> DispenseAccDef {
            get {
                return new ParameterAccessor<System.Double>(this, "DispenseAccDef");
            }
        }
        
        public ParameterAccessor<System.Double> DispenseDelayDef {
            get {
                return new ParameterAccessor<System.Double>(this, "DispenseDelayDef");
            }
        }
        
        public ParameterAccessor<System.Double> FillStrokesAspMax {
            get {
                return new ParameterAccessor<System.Double>(this, "FillStrokesAspMax");
            }
        }
        
        public ParameterAccessor<System.Double> FillStrokesAspDef {
            get {
                return new ParameterAccessor<System.Double>(this, "FillStrokesAspDef");
            }
        }
        
        public ParameterAccessor<System.Double> FillStrokesDispMax {
            get {
                return new ParameterAccessor<System.Double>(this, "FillStrokesDispMax");
            }
        }
        
        public ParameterAccessor<System.Double> FillStrokesDispDef {
            get {
                return new ParameterAccessor<System.Double>(this, "FillStrokesDispDef");
            }
        }
        
        /// <summary>
        /// As in its D7_65 counterpart, this key is read as int, while the other numeric syringe
        /// parameters are Double.
        /// </summary>
        public ParameterAccessor<int> FillStrokesCountDef {
            get {
                return new ParameterAccessor<int>(this, "FillStrokesCountDef");
            }
        }
        
        public ParameterAccessor<System.Double> FillStrokesVolDef {
            get {
                return new ParameterAccessor<System.Double>(this, "FillStrokesVolDef");
            }
        }
    }
    
    /// <summary>
    /// Unlike the syringe types, this class lists IUnique, IPermanent and IAutomaticallyCreated
    /// rather than ICopyable and ICreatable. It exposes only an integer Id and a Vector Offset,
    /// both through string-keyed accessors.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "NeedleGuideTypeGSTGripper6mmDescription")]
    public class NeedleGuideTypeGSTGripper6mm : MachineObjectData, IUnique, IPermanent, IAutomaticallyCreated, INeedleGuideType {
        
        public const string TypeName = "NeedleGuideTypeGSTGripper6mmDescription";
        
        internal NeedleGuideTypeGSTGripper6mm(MachineObjectData dataObject) : 
                base(dataObject) {
        }
        
        public NeedleGuideTypeGSTGripper6mm CreateUpdateObject() {
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeGSTGripper6mm>();
        }
        
        private static ModelObjectAttribute Metadata {
            get {
                return ((ModelObjectAttribute)(typeof(NeedleGuideTypeGSTGripper6mm).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        
        /// <summary>
        /// Id is a stored parameter reached by its key like the others; the wrapper holds no Id of
        /// its own.
        /// </summary>
        public ParameterAccessor<int> Id {
            get {
                return new ParameterAccessor<int>(this, "Id");
            }
        }
        
        /// <summary>
        /// Offset uses the Vector type from Telbezo.Palplus.Base.Mathematics, so the whole vector
        /// is handled under one key rather than as separate coordinate keys.
        /// </summary>
        public ParameterAccessor<Vector> Offset {
            get {
                return new ParameterAccessor<Vector>(this, "Offset");
            }
        }
    }
    
    /// <summary>
    /// Matches NeedleGuideTypeGSTGripper6mm in interfaces, keys and accessor types; only the class
    /// name, TypeName and attribute name differ.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "NeedleGuideTypeGSTGripper9mmDescription")]
    public class NeedleGuideTypeGSTGripper9mm : MachineObjectData, IUnique, IPermanent, IAutomaticallyCreated, INeedleGuideType {
        
        public const string TypeName = "NeedleGuideTypeGSTGripper9mmDescription";
        
        internal NeedleGuideTypeGSTGripper9mm(MachineObjectData dataObject) : 
                base(dataObject) {
        }
        
        /// <summary>
        /// The type argument names this class, so the 9mm wrapper comes back rather than the 6mm
        /// one.
        /// </summary>
        public NeedleGuideTypeGSTGripper9mm CreateUpdateObject() {
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeGSTGripper9mm>();
        }
        
        private static ModelObjectAttribute Metadata {
            get {
                return ((ModelObjectAttribute)(typeof(NeedleGuideTypeGSTGripper9mm).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        
        public ParameterAccessor<int> Id {
            get {
                return new ParameterAccessor<int>(this, "Id");
            }
        }
        
        public ParameterAccessor<Vector> Offset {
            get {
                return new ParameterAccessor<Vector>(this, "Offset");
            }
        }
    }
    
    /// <summary>
    /// This wrapper carries the longest interface list in the file and combines integer device
    /// status keys with three vial-type references. Its positions are fixed at three by the Pos1 to
    /// Pos3 properties, so a further position would need another property with its own key.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "GSTSpeStation2Description")]
    public class GSTSpeStation2 : MachineObjectData, IEditChildrenProhibited, IObstacle, ITeachTarget, ITeachable, IVolatileObjectFactory, IObjectContainer, IMoveTarget, IPalBusObject, IComposite {
        
        public const string TypeName = "GSTSpeStation2Description";
        
        internal GSTSpeStation2(MachineObjectData dataObject) : 
                base(dataObject) {
        }
        
        /// <summary>
        /// Converts the base update object back to GSTSpeStation2 so the station accessors stay
        /// available on the result.
        /// </summary>
        public GSTSpeStation2 CreateUpdateObject() {
            return base.CreateUpdateObject().ToModelObject<GSTSpeStation2>();
        }
        
        private static ModelObjectAttribute Metadata {
            get {
                return ((ModelObjectAttribute)(typeof(GSTSpeStation2).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        
        /// <summary>
        /// DeviceWriteMapId, DeviceError and DeviceState use the same key strings and int type as
        /// the matching properties on GSTStirredAgitator, so both wrappers address these values
        /// under identical names.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId {
            get {
                return new ParameterAccessor<int>(this, "DeviceWriteMapId");
            }
        }
        
        public ParameterAccessor<int> DeviceError {
            get {
                return new ParameterAccessor<int>(this, "DeviceError");
            }
        }
        
        public ParameterAccessor<int> DeviceState {
            get {
                return new ParameterAccessor<int>(this, "DeviceState");
            }
        }
        
        /// <summary>
        /// LifterPosition, CarrierPosition and CartridgeSize are plain int values; this class gives
        /// no meaning to particular numbers and checks no range.
        /// </summary>
        public ParameterAccessor<int> LifterPosition {
            get {
                return new ParameterAccessor<int>(this, "LifterPosition");
            }
        }
        
        public ParameterAccessor<int> CarrierPosition {
            get {
                return new ParameterAccessor<int>(this, "CarrierPosition");
            }
        }
        
        public ParameterAccessor<int> CartridgeSize {
            get {
                return new ParameterAccessor<int>(this, "CartridgeSize");
            }
        }
        
        /// <summary>
        /// MaxIndex is a stored parameter of its own and is not derived from the three PosN
        /// properties below.
        /// </summary>
        public ParameterAccessor<int> MaxIndex {
            get {
                return new ParameterAccessor<int>(this, "MaxIndex");
            }
        }
        
        /// <summary>
        /// Each PosN vial type is a MachineObjectReference, so the parameter points at another
        /// machine object instead of holding vial data itself. The position number is part of the
        /// key string, Pos1 to Pos3.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Pos1VialType {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Pos1VialType");
            }
        }
        
        public ParameterAccessor<MachineObjectReference> Pos2VialType {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Pos2VialType");
            }
        }
        
        public ParameterAccessor<MachineObjectReference> Pos3VialType {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Pos3VialType");
            }
        }
    }
    
    /// <summary>
    /// Lists ICopyable and ICreatable together with IObstacle and ILinerInjector. It exposes two
    /// double values, an index limit and a liner type reference.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "GSTTduInjectorDescription")]
    public class GSTTduInjector : MachineObjectData, ICopyable, ICreatable, IObstacle, ILinerInjector {
        
        public const string TypeName = "GSTTduInjectorDescription";
        
        internal GSTTduInjector(MachineObjectData dataObject) : 
                base(dataObject) {
        }
        
        public GSTTduInjector CreateUpdateObject() {
            return base.CreateUpdateObject().ToModelObject<GSTTduInjector>();
        }
        
        private static ModelObjectAttribute Metadata {
            get {
                return ((ModelObjectAttribute)(typeof(GSTTduInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        
        /// <summary>
        /// Written with the double keyword, which is the same type as System.Double in the syringe
        /// classes.
        /// </summary>
        public ParameterAccessor<double> PositionTolerance {
            get {
                return new ParameterAccessor<double>(this, "PositionTolerance");
            }
        }
        
        public ParameterAccessor<double> MinNdlPenetrDepth {
            get {
                return new ParameterAccessor<double>(this, "MinNdlPenetrDepth");
            }
        }
        
        public ParameterAccessor<int> MaxIndex {
            get {
                return new ParameterAccessor<int>(this, "MaxIndex");
            }
        }
        
        /// <summary>
        /// LinerType refers to another machine object by reference rather than naming a liner in a
        /// string.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> LinerType {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "LinerType");
            }
        }
    }
    
    /// <summary>
    /// Matches GSTTduInjector in interfaces, keys and accessor types; only the class name, TypeName
    /// and attribute name differ.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "GSTAlexInjectorDescription")]
    public class GSTAlexInjector : MachineObjectData, ICopyable, ICreatable, IObstacle, ILinerInjector {
        
        public const string TypeName = "GSTAlexInjectorDescription";
        
        internal GSTAlexInjector(MachineObjectData dataObject) : 
                base(dataObject) {
        }
        
        /// <summary>
        /// The type argument names this class, so the result is a GSTAlexInjector and not a
        /// GSTTduInjector.
        /// </summary>
        public GSTAlexInjector CreateUpdateObject() {
            return base.CreateUpdateObject().ToModelObject<GSTAlexInjector>();
        }
        
        private static ModelObjectAttribute Metadata {
            get {
                return ((ModelObjectAttribute)(typeof(GSTAlexInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        
        public ParameterAccessor<double> PositionTolerance {
            get {
                return new ParameterAccessor<double>(this, "PositionTolerance");
            }
        }
        
        public ParameterAccessor<double> MinNdlPenetrDepth {
            get {
                return new ParameterAccessor<double>(this, "MinNdlPenetrDepth");
            }
        }
        
        public ParameterAccessor<int> MaxIndex {
            get {
                return new ParameterAccessor<int>(this, "MaxIndex");
            }
        }
        
        public ParameterAccessor<MachineObjectReference> LinerType {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "LinerType");
            }
        }
    }
    
    /// <summary>
    /// Implements only IAgitator, yet exposes the most parameters in the file: device status,
    /// homing and position, temperature limits, setpoint and calibration, conversion factors, belt
    /// and cover plate values. It also has six positions, each with a configuration string, a vial
    /// type reference and a reserved flag.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "GSTStirredAgitatorDescription")]
    public class GSTStirredAgitator : MachineObjectData, IAgitator {
        
        public const string TypeName = "GSTStirredAgitatorDescription";
        
        internal GSTStirredAgitator(MachineObjectData dataObject) : 
                base(dataObject) {
        }
        
        /// <summary>
        /// Converts the base update object back to GSTStirredAgitator, keeping all the agitator
        /// accessors on the result.
        /// </summary>
        public GSTStirredAgitator CreateUpdateObject() {
            return base.CreateUpdateObject().ToModelObject<GSTStirredAgitator>();
        }
        
        private static ModelObjectAttribute Metadata {
            get {
                return ((ModelObjectAttribute)(typeof(GSTStirredAgitator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        
        public ParameterAccessor<int> DeviceWriteMapId {
            get {
                return new ParameterAccessor<int>(this, "DeviceWriteMapId");
            }
        }
        
        public ParameterAccessor<int> DeviceError {
            get {
                return new ParameterAccessor<int>(this, "DeviceError");
            }
        }
        
        public ParameterAccessor<int> DeviceState {
            get {
                return new ParameterAccessor<int>(this, "DeviceState");
            }
        }
        
        public ParameterAccessor<double> DynRedFactor {
            get {
                return new ParameterAccessor<double>(this, "DynRedFactor");
            }
        }
        
        /// <summary>
        /// IsHomed and ActualPosition are separate keys; this class does not tie the position value
        /// to the homed flag.
        /// </summary>
        public ParameterAccessor<bool> IsHomed {
            get {
                return new ParameterAccessor<bool>(this, "IsHomed");
            }
        }
        
        public ParameterAccessor<double> ActualPosition {
            get {
                return new ParameterAccessor<double>(this, "ActualPosition");
            }
        }
        
        /// <summary>
        /// MaxTemperature, MinTemperature, StandbyTemperature, TemperatureSetpoint and
        /// ActualTemperature are separate keys. Nothing here checks that the setpoint or standby
        /// value lies between the minimum and maximum.
        /// </summary>
        public ParameterAccessor<double> MaxTemperature {
            get {
                return new ParameterAccessor<double>(this, "MaxTemperature");
            }
        }
        
        public ParameterAccessor<double> MinTemperature {
            get {
                return new ParameterAccessor<double>(this, "MinTemperature");
            }
        }
        
        public ParameterAccessor<double> StandbyTemperature {
            get {
                return new ParameterAccessor<double>(this, "StandbyTemperature");
            }
        }
        
        public ParameterAccessor<double> TemperatureSetpoint {
            get {
                return new ParameterAccessor<double>(this, "TemperatureSetpoint");
            }
        }
        
        public ParameterAccessor<double> ActualTemperature {
            get {
                return new ParameterAccessor<double>(this, "ActualTemperature");
            }
        }
        
        /// <summary>
        /// PositionCount and MaxIndex are stored values of their own. The class exposes six
        /// position triples, Pos1 to Pos6, regardless of what these two hold, and nothing here
        /// links them.
        /// </summary>
        public ParameterAccessor<int> PositionCount {
            get {
                return new ParameterAccessor<int>(this, "PositionCount");
            }
        }
        
        public ParameterAccessor<int> MaxIndex {
            get {
                return new ParameterAccessor<int>(this, "MaxIndex");
            }
        }
        
        /// <summary>
        /// Two calibration temperatures plus a sensor offset and gain are each read under their own
        /// key. The class applies none of them to ActualTemperature or to any other value.
        /// </summary>
        public ParameterAccessor<double> CalibrationTemperature1 {
            get {
                return new ParameterAccessor<double>(this, "CalibrationTemperature1");
            }
        }
        
        public ParameterAccessor<double> CalibrationTemperature2 {
            get {
                return new ParameterAccessor<double>(this, "CalibrationTemperature2");
            }
        }
        
        public ParameterAccessor<double> TemperatureSensorOffset {
            get {
                return new ParameterAccessor<double>(this, "TemperatureSensorOffset");
            }
        }
        
        public ParameterAccessor<double> TemperatureSensorGain {
            get {
                return new ParameterAccessor<double>(this, "TemperatureSensorGain");
            }
        }
        
        public ParameterAccessor<bool> StandbyTempControl {
            get {
                return new ParameterAccessor<bool>(this, "StandbyTempControl");
            }
        }
        
        /// <summary>
        /// GearTransmissionRatio and the length, velocity, acceleration and stirrer velocity
        /// conversion factors are stored doubles. None of them is applied to ActualPosition,
        /// HomeSpd or any other value in this class.
        /// </summary>
        public ParameterAccessor<double> GearTransmissionRatio {
            get {
                return new ParameterAccessor<double>(this, "GearTransmissionRatio");
            }
        }
        
        public ParameterAccessor<double> LengthConversionFactor {
            get {
                return new ParameterAccessor<double>(this, "LengthConversionFactor");
            }
        }
        
        public ParameterAccessor<double> VelocityConversionFactor {
            get {
                return new ParameterAccessor<double>(this, "VelocityConversionFactor");
            }
        }
        
        public ParameterAccessor<double> AccelerationConversionFactor {
            get {
                return new ParameterAccessor<double>(this, "AccelerationConversionFactor");
            }
        }
        
        public ParameterAccessor<double> StirrerVelocityConversionFactor {
            get {
                return new ParameterAccessor<double>(this, "StirrerVelocityConversionFactor");
            }
        }
        
        public ParameterAccessor<double> HomeSpd {
            get {
                return new ParameterAccessor<double>(this, "HomeSpd");
            }
        }
        
        /// <summary>
        /// BeltState, CoverPlateType and CoverPlateOpenStrategy are ints whose values get no names
        /// or checks here.
        /// </summary>
        public ParameterAccessor<int> BeltState {
            get {
                return new ParameterAccessor<int>(this, "BeltState");
            }
        }
        
        public ParameterAccessor<double> ActualBeltSlip {
            get {
                return new ParameterAccessor<double>(this, "ActualBeltSlip");
            }
        }
        
        public ParameterAccessor<int> CoverPlateType {
            get {
                return new ParameterAccessor<int>(this, "CoverPlateType");
            }
        }
        
        public ParameterAccessor<int> CoverPlateOpenStrategy {
            get {
                return new ParameterAccessor<int>(this, "CoverPlateOpenStrategy");
            }
        }
        
        /// <summary>
        /// Positions 1 to 6 each repeat the same triple of keys: PosNConfig as a string,
        /// PosNVialType as a reference to another machine object and PosNReserved as a bool. The
        /// number in the key selects the position, so a seventh position would need three more
        /// properties with matching keys.
        /// </summary>
        public ParameterAccessor<string> Pos1Config {
            get {
                return new ParameterAccessor<string>(this, "Pos1Config");
            }
        }
        
        public ParameterAccessor<MachineObjectReference> Pos1VialType {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Pos1VialType");
            }
        }
        
        public ParameterAccessor<bool> Pos1Reserved {
            get {
                return new ParameterAccessor<bool>(this, "Pos1Reserved");
            }
        }
        
        public ParameterAccessor<string> Pos2Config {
            get {
                return new ParameterAccessor<string>(this, "Pos2Config");
            }
        }
        
        public ParameterAccessor<MachineObjectReference> Pos2VialType {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Pos2VialType");
            }
        }
        
        public ParameterAccessor<bool> Pos2Reserved {
            get {
                return new ParameterAccessor<bool>(this, "Pos2Reserved");
            }
        }
        
        public ParameterAccessor<string> Pos3Config {
            get {
                return new ParameterAccessor<string>(this, "Pos3Config");
            }
        }
        
        public ParameterAccessor<MachineObjectReference> Pos3VialType {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Pos3VialType");
            }
        }
        
        public ParameterAccessor<bool> Pos3Reserved {
            get {
                return new ParameterAccessor<bool>(this, "Pos3Reserved");
            }
        }
        
        public ParameterAccessor<string> Pos4Config {
            get {
                return new ParameterAccessor<string>(this, "Pos4Config");
            }
        }
        
        public ParameterAccessor<MachineObjectReference> Pos4VialType {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Pos4VialType");
            }
        }
        
        public ParameterAccessor<bool> Pos4Reserved {
            get {
                return new ParameterAccessor<bool>(this, "Pos4Reserved");
            }
        }
        
        public ParameterAccessor<string> Pos5Config {
            get {
                return new ParameterAccessor<string>(this, "Pos5Config");
            }
        }
        
        public ParameterAccessor<MachineObjectReference> Pos5VialType {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Pos5VialType");
            }
        }
        
        public ParameterAccessor<bool> Pos5Reserved {
            get {
                return new ParameterAccessor<bool>(this, "Pos5Reserved");
            }
        }
        
        public ParameterAccessor<string> Pos6Config {
            get {
                return new ParameterAccessor<string>(this, "Pos6Config");
            }
        }
        
        public ParameterAccessor<MachineObjectReference> Pos6VialType {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Pos6VialType");
            }
        }
        
        public ParameterAccessor<bool> Pos6Reserved {
            get {
                return new ParameterAccessor<bool>(this, "Pos6Reserved");
            }
        }
    }
    
    /// <summary>
    /// Unlike the other wrappers, this class defines no parameter accessors. It provides only the
    /// typed wrapper, the update conversion and the attribute lookup, alongside ICopyable,
    /// ICreatable, IUnique, IObstacle, IParkStation and IComposite.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "ChangeStationDescription")]
    public class ChangeStation : MachineObjectData, ICopyable, ICreatable, IUnique, IObstacle, IParkStation, IComposite {
        
        public const string TypeName = "ChangeStationDescription";
        
        internal ChangeStation(MachineObjectData dataObject) : 
                base(dataObject) {
        }
        
        /// <summary>
        /// Converts the base update object back to ChangeStation; since the class has no accessors,
        /// the typed result adds only its interfaces.
        /// </summary>
        public ChangeStation CreateUpdateObject() {
            return base.CreateUpdateObject().ToModelObject<ChangeStation>();
        }
        
        private static ModelObjectAttribute Metadata {
            get {
                return ((ModelObjectAttribute)(typeof(ChangeStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
    }
    
    /// <summary>
    /// Implements IParkSlot and stores a slot index and one docking position for each head.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "ChangeSlotDescription")]
    public class ChangeSlot : MachineObjectData, IParkSlot {
        
        public const string TypeName = "ChangeSlotDescription";
        
        internal ChangeSlot(MachineObjectData dataObject) : 
                base(dataObject) {
        }
        
        public ChangeSlot CreateUpdateObject() {
            return base.CreateUpdateObject().ToModelObject<ChangeSlot>();
        }
        
        private static ModelObjectAttribute Metadata {
            get {
                return ((ModelObjectAttribute)(typeof(ChangeSlot).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        
        /// <summary>
        /// ChangeSlotIndex is an int read under its own key; the class does not compute it from
        /// anything else.
        /// </summary>
        public ParameterAccessor<int> ChangeSlotIndex {
            get {
                return new ParameterAccessor<int>(this, "ChangeSlotIndex");
            }
        }
        
        /// <summary>
        /// The left and right head docking positions are two separate Vector keys, so each head's
        /// position is stored and read on its own rather than as one value plus an offset.
        /// </summary>
        public ParameterAccessor<Vector> DockingPositionLeftHead {
            get {
                return new ParameterAccessor<Vector>(this, "DockingPositionLeftHead");
            }
        }
        
        public ParameterAccessor<Vector> DockingPositionRightHead {
            get {
                return new ParameterAccessor<Vector>(this, "DockingPositionRightHead");
            }
        }
    }
}
