/*
 * Holds the capability names as string constants, and each value is spelled exactly like its
 * constant's identifier. Many values, such as IAgitator, ITool or IRobotArm, match the names of
 * interfaces declared in this namespace. The class keeps no relations between capabilities;
 * inheritance among those interfaces expresses them. Because the members are const, their values
 * are compiled into every assembly that uses them, so changing a value requires rebuilding those
 * callers too.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Helper class that contains constant strings for supported capabilities
    /// </summary>
    public static class Capabilities
    {
        #region Constants
        /// <summary>
        /// Every value here is unique, so a string names exactly one capability; a new entry must
        /// not reuse an existing value.
        /// </summary>
        public const string ICartridge = "ICartridge";
        public const string ILiner = "ILiner";
        public const string IToolGLSGripper = "IToolGLSGripper";
        public const string IToolGSTGripper = "IToolGSTGripper";
        public const string IEditChildrenProhibited = "IEditChildrenProhibited";
        public const string IIdentifiableObject = "IIdentifiableObject";
        public const string IComposite = "IComposite";
        public const string ICreatable = "ICreatable";
        public const string ICopyable = "ICopyable";
        public const string IDataPublisher = "IDataPublisher";
        public const string IConditioningStation = "IConditioningStation";
        public const string IInjector = "IInjector";
        /// <summary>
        /// IValveDrive and ICalibratableValveDrive share a suffix, so only a whole-string
        /// comparison tells them apart.
        /// </summary>
        public const string IValveDrive = "IValveDrive";
        public const string ICalibratableValveDrive = "ICalibratableValveDrive";
        public const string IValveType = "IValveType";
        public const string ILcInjectorValve = "ILcInjectorValve";
        public const string ITwoPositionNPortValve = "ITwoPositionNPortValve";
        public const string ISelectorValve = "ISelectorValve";
        public const string IConstForceInjector = "IConstForceInjector";
        public const string IWashStation = "IWashStation";
        public const string ILcMsWashStation = "ILcMsWashStation";
        public const string IWashSource = "IWashSource";
        public const string IWasteTarget = "IWasteTarget";
        public const string IDrawer = "IDrawer";
        public const string IIncubator = "IIncubator";
        public const string IIndexableComposite = "IIndexableComposite";
        /// <summary>
        /// The IRobotArm interface in this namespace derives directly from IMachineObjectData,
        /// IParameterContainer and IXmlSerializable, not from another capability here.
        /// </summary>
        public const string IRobotArm = "IRobotArm";
        public const string IMoveTarget = "IMoveTarget";
        public const string IObstacle = "IObstacle";
        public const string IPalBusObject = "IPalBusObject";
        public const string IPlunger = "IPlunger";
        public const string IPenetratable = "IPenetratable";
        public const string IMinPenetrationDepthTarget = "IMinPenetrationDepthTarget";
        public const string IPermanent = "IPermanent";
        /// <summary>
        /// This is the only value without the leading "I"; it is still the exact text compared, so
        /// renaming it to fit the pattern would change the capability name.
        /// </summary>
        public const string TrayContainer = "TrayContainer";
        /// <summary>
        /// The IRack interface extends ITray and IVolatileObjectFactory, so the IRack, ITray and
        /// IVolatileObjectFactory names all apply to a rack object.
        /// </summary>
        public const string IRack = "IRack";
        public const string IWellPlate = "IWellPlate";
        /// <summary>
        /// The ITray interface extends ITeachTarget, ITeachable, IObstacle and IMoveTarget, whose
        /// names are all listed here separately.
        /// </summary>
        public const string ITray = "ITray";
        public const string IStack = "IStack";
        public const string ITeachable = "ITeachable";
        public const string ITeachTarget = "ITeachTarget";
        public const string INeedleGuideDependentTeachTarget = "INeedleGuideDependentTeachTarget";
        public const string ITemperatureControl = "ITemperatureControl";
        public const string ITemperatureControlStack = "ITemperatureControlStack";
        public const string ICalibratable = "ICalibratable";
        /// <summary>
        /// Tool interfaces such as IToolFluid, IToolNeedle and IToolGripper derive from ITool, so
        /// those objects also carry this name.
        /// </summary>
        public const string ITool = "ITool";
        public const string IToolLc = "IToolLc";
        public const string IToolFluid = "IToolFluid";
        public const string IToolGas = "IToolGas";
        public const string IToolFiber = "IToolFiber";
        public const string IToolItex = "IToolItex";
        public const string IToolLiquid = "IToolLiquid";
        public const string IToolAdapter = "IToolAdapter";
        public const string IToolNeedle = "IToolNeedle";
        public const string IToolDilutor = "IToolDilutor";
        public const string IPalDrive = "IPalDrive";
        public const string IPalDriveLinear = "IPalDriveLinear";
        public const string IPalDriveRotative = "IPalDriveRotative";
        public const string IUnique = "IUnique";
        public const string IVial = "IVial";
        public const string IWaste = "IWaste";
        public const string IVolatileVial = "IVolatileVial";
        public const string IVialContainer = "IVialContainer";
        public const string IVolatileVialFactory = "IVolatileVialFactory";
        public const string IParkStation = "IParkStation";
        public const string IParkSlot = "IParkSlot";
        public const string ISyringeTypeLiquid = "ISyringeTypeLiquid";
        public const string IImmutable = "IImmutable";
        /// <summary>
        /// This value and the next differ only by the trailing "Type", so a prefix match would
        /// confuse them.
        /// </summary>
        public const string ITemplateBasedMachineObject = "ITemplateBasedMachineObject";
        public const string ITemplateBasedMachineObjectType = "ITemplateBasedMachineObjectType";
        public const string IReferencePoint = "IReferencePoint";
        public const string IMountable = "IMountable";
        public const string IFastWashStation = "IFastWashStation";
        public const string IWashLiner = "IWashLiner";
        public const string ISyringeTypeDilutor = "ISyringeTypeDilutor";
        public const string IDilutor = "IDilutor";
        public const string IDilutorValve = "IDilutorValve";
        /// <summary>
        /// INeedleType and INeedleGuideType (further down) differ only in the middle word and must
        /// be matched in full.
        /// </summary>
        public const string INeedleType = "INeedleType";
        public const string ITrayType = "ITrayType";
        public const string IRackType = "IRackType";
        public const string IWellPlateType = "IWellPlateType";
        public const string ITraySlot = "ITraySlot";
        public const string ITraySlotType = "ITraySlotType";
        public const string ITeachingGeometryInfo = "ITeachingGeometryInfo";
        public const string IToolGripper = "IToolGripper";
        public const string IAutomaticallyCreated = "IAutomaticallyCreated";
        public const string INeedleGuideType = "INeedleGuideType";
        public const string IPumpModule = "IPumpModule";
        public const string IAttachable = "IAttachable";
        public const string IVolatileObject = "IVolatileObject";
        public const string IVolatileObjectFactory = "IVolatileObjectFactory";
        public const string IObjectContainer = "IObjectContainer";
        public const string IRackItem = "IRackItem";
        public const string IRackItemType = "IRackItemType";
        public const string ILinerInjector = "ILinerInjector";
        public const string IToolWithoutPlunger = "IToolWithoutPlunger";
        /// <summary>
        /// The digit follows the "I", which keeps the identifier legal in C#, since an identifier
        /// cannot start with a digit.
        /// </summary>
        public const string I3SlotTrayHolder = "I3SlotTrayHolder";
        public const string ICalibratableTemperatureControl = "ICalibratableTemperatureControl";
        public const string IImportExportDeviceConfig = "IImportExportDeviceConfig";
        public const string IPurgeable = "IPurgeable";
        /// <summary>
        /// The IAgitator interface extends IRotator; that link exists only through interface
        /// inheritance, not in these strings.
        /// </summary>
        public const string IAgitator = "IAgitator";
        /// <summary>
        /// IStirrer also extends IRotator, so IRotator covers both agitators and stirrers.
        /// </summary>
        public const string IStirrer = "IStirrer";
        public const string IRotator = "IRotator";
        public const string IChangeableParamSet = "IChangeableParamSet";

        #endregion
    }
}
