/*
 * Holds string constants in one static class with no state or methods. Each value is the
 * constant's name with "Description" appended, with two exceptions, and no two constants share a
 * value, so any value maps back to exactly one member.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    /// <summary>
    /// Because every member is const, C# copies each value into the code that references it.
    /// Changing a value therefore takes effect in another assembly only after that assembly is
    /// recompiled.
    /// </summary>
    public static class Modules
    {
        /// <summary>
        /// The naming rule is shown here: the member AdapterLiquidD7_57 has the value
        /// "AdapterLiquidD7_57Description". There are only three Adapter keys (LiquidD7_57,
        /// Gas2500, SPME), while the Tool and SyringeType groups each have ten.
        /// </summary>
        public const string AdapterLiquidD7_57 = "AdapterLiquidD7_57Description";

        public const string AdapterGas2500 = "AdapterGas2500Description";

        public const string AdapterSPME = "AdapterSPMEDescription";

        public const string VortexMixer = "VortexMixerDescription";

        public const string Agitator = "AgitatorDescription";

        public const string RobotArm = "RobotArmDescription";

        public const string RobotArmBasic = "RobotArmBasicDescription";

        public const string ToolControl = "ToolControlDescription";

        public const string AdapterControl = "AdapterControlDescription";

        /// <summary>
        /// This is the first break in the naming rule. The value is "GCDescription", not
        /// "GasChromatographDescription", so building a key from this member's name would produce a
        /// string that no constant here holds.
        /// </summary>
        public const string GasChromatograph = "GCDescription";

        /// <summary>
        /// This member's name and its key prefix are both "LC", so it follows the naming rule. It
        /// is listed beside GasChromatograph only because both are analyser keys.
        /// </summary>
        public const string LC = "LCDescription";

        public const string WellPlateTypeRectangle = "WellPlateTypeRectangleDescription";

        public const string RackTypeRectangle = "RackTypeRectangleDescription";

        public const string VialType = "VialTypeDescription";

        public const string WashVialType = "WashVialTypeDescription";

        public const string Vial = "VialDescription";

        public const string WashVial = "WashVialDescription";

        public const string WasteVial = "WasteVialDescription";

        public const string Reservoir = "ReservoirDescription";

        public const string Injector = "InjectorDescription";

        public const string OcInjector = "OcInjectorDescription";

        public const string LcInjectorType = "LcInjectorTypeDescription";

        public const string LcInjector = "LcInjectorDescription";

        public const string InputSignal = "InputSignalDescription";

        public const string OutputSignal = "OutputSignalDescription";

        /// <summary>
        /// The tray, rack and well-plate instance keys all end in "Rectangle", which matches the
        /// Type keys above.
        /// </summary>
        public const string TrayHolderRectangle = "TrayHolderRectangleDescription";

        public const string TrayCoolerRectangle = "TrayCoolerRectangleDescription";

        public const string TraySlotRectangle = "TraySlotRectangleDescription";

        public const string RackRectangle = "RackRectangleDescription";

        public const string WellPlateRectangle = "WellPlateRectangleDescription";

        /// <summary>
        /// The three Peltier stack keys differ only in their suffix: 2DW, 2DW2T and 6DW2T.
        /// </summary>
        public const string PeltierStack2DW = "PeltierStack2DWDescription";

        public const string PeltierStack2DW2T = "PeltierStack2DW2TDescription";

        public const string PeltierStack6DW2T = "PeltierStack6DW2TDescription";

        public const string StackDrawer = "StackDrawerDescription";

        public const string ParkStation = "ParkStationDescription";

        public const string ParkSlot = "ParkSlotDescription";

        public const string ChangeStation = "ChangeStationDescription";

        public const string ChangeSlot = "ChangeSlotDescription";

        public const string StandardWashStation = "StandardWashStationDescription";

        public const string LargeVolumeSolventStation = "LargeVolumeSolventStationDescription";

        public const string LargeVolumeWashStation = "LargeVolumeWashStationDescription";

        public const string FastWashStation = "FastWashStationDescription";

        public const string WashLiner = "WashLinerDescription";

        public const string FiberConditioningStation = "FiberConditioningStationDescription";

        public const string ToolLiquidD7_57 = "ToolLiquidD7_57Description";

        public const string ToolLiquidD7_85 = "ToolLiquidD7_85Description";

        public const string ToolLiquidD8_57 = "ToolLiquidD8_57Description";

        public const string ToolLiquidD8_85 = "ToolLiquidD8_85Description";

        public const string ToolLiquidD18_57 = "ToolLiquidD18_57Description";

        public const string ToolGas1000 = "ToolGas1000Description";

        public const string ToolGas2500 = "ToolGas2500Description";

        public const string ToolGas5000 = "ToolGas5000Description";

        public const string ToolSPME = "ToolSPMEDescription";

        public const string ToolSPME2 = "ToolSPME2Description";

        public const string SyringeHeater = "SyringeHeaterDescription";

        public const string TrapHeater = "TrapHeaterDescription";

        public const string SyringeTypeLiquidD7_57 = "SyringeTypeLiquidD7_57Description";

        public const string SyringeTypeLiquidD7_85 = "SyringeTypeLiquidD7_85Description";

        public const string SyringeTypeLiquidD8_57 = "SyringeTypeLiquidD8_57Description";

        public const string SyringeTypeLiquidD8_85 = "SyringeTypeLiquidD8_85Description";

        public const string SyringeTypeLiquidD18_57 = "SyringeTypeLiquidD18_57Description";

        public const string SyringeTypeGas1000 = "SyringeTypeGas1000Description";

        public const string SyringeTypeGas2500 = "SyringeTypeGas2500Description";

        public const string SyringeTypeGas5000 = "SyringeTypeGas5000Description";

        public const string SyringeTypeSPME = "SyringeTypeSPMEDescription";

        public const string SyringeTypeSPME2 = "SyringeTypeSPME2Description";

        public const string MheModule = "MheModuleDescription";

        public const string MheAdapter = "MheAdapterDescription";

        public const string ValveDrive = "ValveDriveDescription";

        public const string LcInjectorValve = "LcInjectorValveDescription";

        public const string SelectorValve = "SelectorValveDescription";

        public const string TwoPositionNPortValve = "TwoPositionNPortValveDescription";

        public const string LcInjectorValveType = "LcInjectorValveTypeDescription";

        public const string SelectorValveType = "SelectorValveTypeDescription";

        /// <summary>
        /// This is the last key. A new key added after it should keep its value unique and follow
        /// the name-plus-"Description" rule.
        /// </summary>
        public const string TwoPositionNPortValveType = "TwoPositionNPortValveTypeDescription";
    }
}
