namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/// <summary>
/// Module Capability definitions
/// </summary>
public static class ModuleCapabilities
{
	/// <summary>The module capability IConditioningStation</summary>
	public const string IConditioningStation = "IConditioningStation";
	/// <summary>The module capability IInjector</summary>
	public const string IInjector = "IInjector";
	/// <summary>The module capability IValveDrive</summary>
	public const string IValveDrive = "IValveDrive";
	/// <summary>The module capability ILcInjectorValve</summary>
	public const string ILcInjectorValve = "ILcInjectorValve";
	/// <summary>The module capability ITwoPositionNPortValve</summary>
	public const string ITwoPositionNPortValve = "ITwoPositionNPortValve";
	/// <summary>The module capability ISelectorValve</summary>
	public const string ISelectorValve = "ISelectorValve";
	/// <summary>The module capability IConstForceInjector</summary>
	public const string IConstForceInjector = "IConstForceInjector";
	/// <summary>The module capability IWashStation</summary>
	public const string IWashStation = "IWashStation";
	/// <summary>The module capability IWashSource</summary>
	public const string IWashSource = "IWashSource";
	/// <summary>The module capability IWasteTarget</summary>
	public const string IWasteTarget = "IWasteTarget";
	/// <summary>The module capability IDrawer</summary>
	public const string IDrawer = "IDrawer";
	/// <summary>The module capability IIncubator</summary>
	public const string IIncubator = "IIncubator";
	/// <summary>The module capability IRobotArm</summary>
	public const string IRobotArm = "IRobotArm";
	/// <summary>The module capability IMoveTarget</summary>
	public const string IMoveTarget = "IMoveTarget";
	/// <summary>The module capability IMinPenetrationDepthTarget</summary>
	public const string IMinPenetrationDepthTarget = "IMinPenetrationDepthTarget";
	/// <summary>The module capability TrayContainer</summary>
	public const string TrayContainer = "TrayContainer";
	/// <summary>The module capability IRack</summary>
	public const string IRack = "IRack";
	/// <summary>The module capability IWellPlate</summary>
	public const string IWellPlate = "IWellPlate";
	/// <summary>The module capability ITray</summary>
	public const string ITray = "ITray";
	/// <summary>The module capability IStack</summary>
	public const string IStack = "IStack";
	/// <summary>The module capability ITemperatureControl</summary>
	public const string ITemperatureControl = "ITemperatureControl";
	/// <summary>The module capability ITool</summary>
	public const string ITool = "ITool";
	/// <summary>The module capability IToolLC</summary>
	public const string IToolLC = "IToolLC";
	/// <summary>The module capability IToolFluid</summary>
	public const string IToolFluid = "IToolFluid";
	/// <summary>The module capability IToolGas</summary>
	public const string IToolGas = "IToolGas";
	/// <summary>The module capability IToolFiber</summary>
	public const string IToolFiber = "IToolFiber";
	/// <summary>The module capability IToolLiquid</summary>
	public const string IToolLiquid = "IToolLiquid";
	/// <summary>The module capability IToolAdapter</summary>
	public const string IToolAdapter = "IToolAdapter";
	/// <summary>The module capability IVial</summary>
	public const string IVial = "IVial";
	/// <summary>The module capability IWaste</summary>
	public const string IWaste = "IWaste";
	/// <summary>The module capability IVolatileVial</summary>
	public const string IVolatileVial = "IVolatileVial";
	/// <summary>The module capability IVialContainer</summary>
	public const string IVialContainer = "IVialContainer";
	/// <summary>The module capability IParkStation</summary>
	public const string IParkStation = "IParkStation";
	/// <summary>The module capability IParkSlot</summary>
	public const string IParkSlot = "IParkSlot";
	/// <summary>The module capability IFastWashStation</summary>
	public const string IFastWashStation = "IFastWashStation";
	/// <summary>The module capability IWashLiner</summary>
	public const string IWashLiner = "IWashLiner";
}
}
