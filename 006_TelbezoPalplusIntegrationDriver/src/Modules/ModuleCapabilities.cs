/*
 * Gives each capability name a string constant, so callers can name a contract such as a tool,
 * tray, valve, wash station or robot arm without retyping the literal. Each value is spelled
 * exactly like its identifier. For the contracts declared alongside, such as IMoveTarget,
 * IRobotArm, ITray, IWellPlate and IToolLc, it is also the same text those interfaces pass to
 * their DriverModelObject attribute, so the two agree only while both spellings stay identical.
 */
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Static and made only of const fields, so it holds no state; each constant is compiled into
    /// the code that reads it, so a changed value reaches a calling assembly only after that
    /// assembly is rebuilt.
    /// </summary>
    public static class ModuleCapabilities
    {
        public const string ICartridge = "ICartridge";
        public const string ILiner = "ILiner";
        public const string IToolGLSGripper = "IToolGLSGripper";
        public const string IToolGSTGripper = "IToolGSTGripper";
        public const string IConditioningStation = "IConditioningStation";
        public const string IInjector = "IInjector";
        public const string IValveDrive = "IValveDrive";
        public const string IValveType = "IValveType";
        public const string ILcInjectorValve = "ILcInjectorValve";
        /// <summary>
        /// ITwoPositionNPortValve and ISelectorValve both derive directly from IModule and each
        /// declares its own SwitchTime, so neither name implies the other.
        /// </summary>
        public const string ITwoPositionNPortValve = "ITwoPositionNPortValve";
        public const string ISelectorValve = "ISelectorValve";
        public const string IConstForceInjector = "IConstForceInjector";
        /// <summary>
        /// IWashStation derives from IMoveTarget, IWashSource and IWasteTarget, and each of those
        /// also has a constant here, so one wash station contract spans four of these names.
        /// </summary>
        public const string IWashStation = "IWashStation";
        public const string ILcMsWashStation = "ILcMsWashStation";
        public const string IWashSource = "IWashSource";
        public const string IWasteTarget = "IWasteTarget";
        public const string IDrawer = "IDrawer";
        public const string IIncubator = "IIncubator";
        public const string IRobotArm = "IRobotArm";
        public const string IMoveTarget = "IMoveTarget";
        public const string IMinPenetrationDepthTarget = "IMinPenetrationDepthTarget";
        public const string TrayContainer = "TrayContainer";
        public const string IRack = "IRack";
        /// <summary>
        /// IWellPlate derives from ITray, and ITray from ITeachTarget, so these three names
        /// describe nested contracts rather than exclusive kinds.
        /// </summary>
        public const string IWellPlate = "IWellPlate";
        public const string ITray = "ITray";
        public const string IStack = "IStack";
        public const string ITeachTarget = "ITeachTarget";
        public const string INeedleGuideDependentTeachTarget = "INeedleGuideDependentTeachTarget";
        public const string ITemperatureControl = "ITemperatureControl";
        public const string ITool = "ITool";
        public const string IToolLc = "IToolLc";
        public const string IToolFluid = "IToolFluid";
        /// <summary>
        /// IToolGas combines IToolFluid with IPurgeable, IToolLc combines IToolLiquid with
        /// IWashSource, and IToolDilutor derives from IToolNeedle, so one tool contract covers
        /// several names in this list.
        /// </summary>
        public const string IToolGas = "IToolGas";
        public const string IToolFiber = "IToolFiber";
        public const string IToolItex = "IToolItex";
        public const string IToolLiquid = "IToolLiquid";
        public const string IToolAdapter = "IToolAdapter";
        public const string IToolNeedle = "IToolNeedle";
        public const string IToolDilutor = "IToolDilutor";
        public const string IVial = "IVial";
        public const string IWaste = "IWaste";
        public const string IVolatileVial = "IVolatileVial";
        public const string IVialContainer = "IVialContainer";
        public const string IParkStation = "IParkStation";
        public const string IParkSlot = "IParkSlot";
        public const string IFastWashStation = "IFastWashStation";
        public const string IWashLiner = "IWashLiner";
        public const string IDilutor = "IDilutor";
        public const string IDilutorValve = "IDilutorValve";
        public const string ITrayType = "ITrayType";
        public const string IRackType = "IRackType";
        public const string IWellPlateType = "IWellPlateType";
        public const string ITraySlot = "ITraySlot";
        public const string ITraySlotType = "ITraySlotType";
        public const string IToolGripper = "IToolGripper";
        public const string IPumpModule = "IPumpModule";
        public const string IAttachable = "IAttachable";
        public const string IVolatileObject = "IVolatileObject";
        public const string IObjectContainer = "IObjectContainer";
        public const string ILinerInjector = "ILinerInjector";
        public const string I3SlotTrayHolder = "I3SlotTrayHolder";
        public const string IPurgeable = "IPurgeable";
        public const string IAgitator = "IAgitator";
        public const string IStirrer = "IStirrer";
        public const string IRotator = "IRotator";
        public const string IChangeableParamSet = "IChangeableParamSet";
    }
}
