/*
 * Gives string constants to the names of concrete module kinds, from robot arms, tools and syringe
 * types to trays, stacks, valves, injectors and input and output events, so callers refer to them
 * by identifier. Each value is the identifier with Description appended, with the one exception at
 * GasChromatograph, which keeps these strings apart from the unsuffixed names in
 * ModuleCapabilities. Related kinds show up only as parallel identifiers, such as a tool and its
 * syringe type, or a valve and its valve type; nothing in the class links them.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Static with only const members, so there is nothing to construct or initialise and no call
    /// order to respect; like any const, a changed value reaches other assemblies only when they
    /// are rebuilt.
    /// </summary>
    public static class ModuleNames
    {
        /// <summary>
        /// The four adapter suffixes D7_57, D7_85, D8_57 and D8_85 recur verbatim in the ToolLiquid
        /// and SyringeTypeLiquid groups below, so a suffix has to be spelled identically in every
        /// group where it appears.
        /// </summary>
        public const string AdapterLiquidD7_57 = "AdapterLiquidD7_57Description";
        public const string AdapterLiquidD7_85 = "AdapterLiquidD7_85Description";
        public const string AdapterLiquidD8_57 = "AdapterLiquidD8_57Description";
        public const string AdapterLiquidD8_85 = "AdapterLiquidD8_85Description";
        public const string Attachable = "AttachableDescription";
        public const string VortexMixer = "VortexMixerDescription";
        public const string Agitator = "AgitatorDescription";

        /// <summary>
        /// The Rsi and Lsi variants are separate constants, not flags on RobotArm, and each carries
        /// its suffix unchanged into its value, e.g. RobotArmRsi gives RobotArmRsiDescription.
        /// </summary>
        public const string RobotArm = "RobotArmDescription";
        public const string RobotArmRsi = "RobotArmRsiDescription";
        public const string RobotArmLsi = "RobotArmLsiDescription";
        public const string ToolControl = "ToolControlDescription";
        public const string ToolControlRsi = "ToolControlRsiDescription";
        public const string AdapterControl = "AdapterControlDescription";
        public const string StepperAxis = "StepperAxisDescription";
        public const string BarcodeReader = "BarcodeReaderDescription";
        /// <summary>
        /// The only value that breaks the identifier-plus-Description pattern: code that builds a
        /// string from the identifier would produce GasChromatographDescription and miss the actual
        /// GCDescription.
        /// </summary>
        public const string GasChromatograph = "GCDescription";
        public const string LC = "LCDescription";
        public const string Obstacle = "ObstacleDescription";
        public const string Position = "PositionDescription";
        /// <summary>
        /// Rectangle and Custom variants of well plate types, rack types, tray slots and tray
        /// containers are each two separate strings; nothing in this class ties the members of a
        /// pair together.
        /// </summary>
        public const string WellPlateTypeRectangle = "WellPlateTypeRectangleDescription";
        public const string WellPlateTypeCustom = "WellPlateTypeCustomDescription";
        public const string RackTypeRectangle = "RackTypeRectangleDescription";
        public const string RackTypeCustom = "RackTypeCustomDescription";
        /// <summary>
        /// Type names and instance names are distinct values, e.g. VialType gives
        /// VialTypeDescription while Vial below gives VialDescription, and the same holds for the
        /// wash and waste variants.
        /// </summary>
        public const string VialType = "VialTypeDescription";
        public const string WashVialType = "WashVialTypeDescription";
        public const string WasteVialType = "WasteVialTypeDescription";
        public const string Vial = "VialDescription";
        public const string WashVial = "WashVialDescription";
        public const string WasteVial = "WasteVialDescription";
        public const string Reservoir = "ReservoirDescription";
        public const string Injector = "InjectorDescription";
        public const string ArrowInjector = "ArrowInjectorDescription";
        public const string OcInjector = "OcInjectorDescription";
        public const string LcInjectorType = "LcInjectorTypeDescription";
        public const string LcInjector = "LcInjectorDescription";
        public const string InjectorLcStandAlone = "InjectorLcStandAloneDescription";
        public const string IOExtensionModule = "IOExtensionModuleDescription";
        /// <summary>
        /// The event names and the three signal names after them are plain strings too; whether one
        /// is an input or an output can be told only from the identifier.
        /// </summary>
        public const string TriggeredInputEvent = "TriggeredInputEventDescription";
        public const string ImmediateInputEvent = "ImmediateInputEventDescription";
        public const string SimulatedInputEvent = "SimulatedInputEventDescription";
        public const string SoftwareInputEvent = "SoftwareInputEventDescription";
        public const string SoftwareOutputEvent = "SoftwareOutputEventDescription";
        public const string DigitalOutputEvent = "DigitalOutputEventDescription";
        public const string VoltageOutputEvent = "VoltageOutputEventDescription";
        public const string ADCVoltageInputEvent = "ADCVoltageInputEventDescription";
        public const string TemperatureInputEvent = "TemperatureInputEventDescription";
        public const string PWMOutputEvent = "PWMOutputEventDescription";
        public const string TemperatureControlEvent = "TemperatureControlEventDescription";
        public const string InputSignal = "InputSignalDescription";
        public const string OutputSignal = "OutputSignalDescription";
        public const string AnalogInputSignal = "AnalogInputSignalDescription";
        public const string TrayHolderRectangle = "TrayHolderRectangleDescription";
        public const string TrayPlateRectangle = "TrayPlateRectangleDescription";
        public const string TrayCoolerRectangle = "TrayCoolerRectangleDescription";
        public const string TrayContainerCustom = "TrayContainerCustomDescription";
        public const string TrayContainerTypeCustom = "TrayContainerTypeCustomDescription";
        public const string TraySlotCustomDef = "TraySlotCustomDefDescription";
        public const string TraySlotTypeCustom = "TraySlotTypeCustomDescription";
        public const string TraySlotRectangle = "TraySlotRectangleDescription";
        public const string TraySlotCustom = "TraySlotCustomDescription";
        public const string Rack = "RackDescription";
        public const string WellPlate = "WellPlateDescription";
        public const string ItemPosition = "ItemPositionDescription";
        /// <summary>
        /// Stack names carry counts and letters inside the identifier, e.g. Stack6DW gives
        /// Stack6DWDescription; nothing here parses those parts.
        /// </summary>
        public const string Stack6DW = "Stack6DWDescription";
        public const string Stack12MT = "Stack12MTDescription";
        public const string PeltierStack2DW = "PeltierStack2DWDescription";
        public const string PeltierStack2DW2T = "PeltierStack2DW2TDescription";
        public const string PeltierStack6DW2T = "PeltierStack6DW2TDescription";
        public const string PeltierStack12MT2T = "PeltierStack12MT2TDescription";
        public const string StackDrawer = "StackDrawerDescription";
        /// <summary>
        /// These sit beside the IParkStation and IParkSlot capability names; the IParkSlot contract
        /// exposes ParkStationName and a Tool reference, tying a slot to its station by name.
        /// </summary>
        public const string ParkStation = "ParkStationDescription";
        public const string ParkSlot = "ParkSlotDescription";
        /// <summary>
        /// Several wash station names here share the single IWashStation capability, while
        /// FastWashStation and LcMsWashStation also have capability names of their own in
        /// ModuleCapabilities.
        /// </summary>
        public const string StandardWashStation = "StandardWashStationDescription";
        public const string LargeVolumeSolventStation = "LargeVolumeSolventStationDescription";
        public const string LargeVolumeWashStation = "LargeVolumeWashStationDescription";
        public const string FastWashStation = "FastWashStationDescription";
        public const string LcMsWashStation = "LcMsWashStationDescription";
        public const string WashLiner = "WashLinerDescription";
        public const string PassiveWashLiner = "PassiveWashLinerDescription";
        public const string WasteContainer = "WasteContainerDescription";
        public const string FiberConditioningStation = "FiberConditioningStationDescription";
        public const string SPMEArrowCond = "SPMEArrowCondDescription";
        public const string DilutorValveDrive = "DilutorValveDriveDescription";
        public const string Dilutor = "DilutorDescription";
        public const string PumpModule = "PumpModuleDescription";
        /// <summary>
        /// Each ToolLiquid, ToolGas, ToolSPME and ToolItex constant has a SyringeType constant with
        /// the same suffix, e.g. ToolGas2500 and SyringeTypeGas2500.
        /// </summary>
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
        public const string ToolSPMEArrow = "ToolSPMEArrowDescription";
        public const string SyringeHeater = "SyringeHeaterDescription";
        public const string ToolLc = "ToolLcDescription";
        public const string ToolLcP = "ToolLcPDescription";
        /// <summary>
        /// ToolDilutor_53 pairs by suffix with no SyringeType constant, the nearest being
        /// SyringeTypeDilutor, and ToolLc and ToolLcP have no SyringeTypeLc counterpart, so their
        /// syringe type cannot be found by swapping the Tool prefix.
        /// </summary>
        public const string ToolDilutor_53 = "ToolDilutor_53Description";
        public const string ToolGeneric = "ToolGenericDescription";
        public const string TrapHeater = "TrapHeaterDescription";
        public const string ToolItex1300 = "ToolItex1300Description";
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
        public const string SyringeTypeSPMEArrow = "SyringeTypeSPMEArrowDescription";
        public const string SyringeTypeLiquidLcMs_53 = "SyringeTypeLiquidLcMs_53Description";
        public const string SyringeTypeDilutor = "SyringeTypeDilutorDescription";
        public const string SyringeTypeItex1300 = "SyringeTypeItex1300Description";
        public const string GenericToolType = "GenericToolTypeDescription";
        public const string NeedleType_53 = "NeedleType_53Description";

        public const string MheModule = "MheModuleDescription";
        public const string MheAdapter = "MheAdapterDescription";
        /// <summary>
        /// LcInjectorValve, SelectorValve, TwoPositionNPortValve and DilutorValve each have a
        /// matching Type constant below, while ValveDrive has none.
        /// </summary>
        public const string ValveDrive = "ValveDriveDescription";
        public const string LcInjectorValve = "LcInjectorValveDescription";
        public const string SelectorValve = "SelectorValveDescription";
        public const string TwoPositionNPortValve = "TwoPositionNPortValveDescription";
        public const string DilutorValve = "DilutorValveDescription";
        public const string LcInjectorValveType = "LcInjectorValveTypeDescription";
        public const string SelectorValveType = "SelectorValveTypeDescription";
        public const string TwoPositionNPortValveType = "TwoPositionNPortValveTypeDescription";
        public const string DilutorValveType = "DilutorValveTypeDescription";
        /// <summary>
        /// The NeedleGuideType family continues further down with the COC, GLS gripper and two GST
        /// gripper entries, so code that collects it by prefix has to scan the whole class.
        /// </summary>
        public const string NeedleGuideTypeNotSpecified = "NeedleGuideTypeNotSpecifiedDescription"; 
        public const string NeedleGuideTypeMagn10or20mL = "NeedleGuideTypeMagn10or20mLDescription";
        public const string NeedleGuideTypeMagn2mL = "NeedleGuideTypeMagn2mLDescription";
        public const string NeedleGuideTypeFoilCutter = "NeedleGuideTypeFoilCutterDescription";
        public const string NeedleGuideTypeNonMagn2mL = "NeedleGuideTypeNonMagn2mLDescription";
        public const string NeedleGuideTypeGeneric = "NeedleGuideTypeGenericDescription";
        public const string HeatModule = "HeatModuleDescription";
        public const string HeatexStirrerHeater = "HeatexStirrerHeaterDescription";
        public const string HeatexStirrer = "HeatexStirrerDescription";

        /// <summary>
        /// The COC entries follow the liquid tool scheme of needle guide type, syringe type and
        /// tool, with CocInjector as their injector name.
        /// </summary>
        public const string NeedleGuideTypeCOC = "NeedleGuideTypeCOCDescription";
        public const string SyringeTypeLiquidD8_COC = "SyringeTypeLiquidD8_COCDescription";
        public const string ToolLiquidD8_COC = "ToolLiquidD8_COCDescription";
        public const string CocInjector = "CocInjectorDescription";
        /// <summary>
        /// Each of these pairs gives a type name and an instance name; ModuleCapabilities also has
        /// ICartridge and ILiner.
        /// </summary>
        public const string CartridgeType = "CartridgeTypeDescription";
        public const string Cartridge = "CartridgeDescription";
        public const string LinerType = "LinerTypeDescription";
        public const string Liner = "LinerDescription";

        public const string ToolLiquidGLSGrpD7_85 = "ToolLiquidGLSGrpD7_85Description";
        public const string NeedleGuideTypeGLSGripper = "NeedleGuideTypeGLSGripperDescription";
        public const string GLSLinexInjector = "GLSLinexInjectorDescription";
        public const string GLSLinexCDCS = "GLSLinexCDCSDescription";

        //
        // GST
        //
        public const string AdapterLiquidD8_65 = "AdapterLiquidD8_65Description";
        /// <summary>
        /// The GST group adds a 65 suffix to the liquid tool and syringe type pairs;
        /// AdapterLiquidD8_65 has ToolLiquidD8_65 as a counterpart, but ToolLiquidD7_65 has no
        /// D7_65 adapter.
        /// </summary>
        public const string ToolLiquidD7_65 = "ToolLiquidD7_65Description";
        public const string ToolLiquidD8_65 = "ToolLiquidD8_65Description";
        /// <summary>
        /// The GST gripper tools sit beside NeedleGuideTypeGSTGripper6mm,
        /// NeedleGuideTypeGSTGripper9mm and the IToolGSTGripper capability name.
        /// </summary>
        public const string ToolLiquidGSTGrpD8_65 = "ToolLiquidGSTGrpD8_65Description";
        public const string ToolGasGSTGrp = "ToolGasGSTGrpDescription";
        public const string SyringeTypeLiquidD7_65 = "SyringeTypeLiquidD7_65Description";
        public const string SyringeTypeLiquidD8_65 = "SyringeTypeLiquidD8_65Description";
        public const string NeedleGuideTypeGSTGripper6mm = "NeedleGuideTypeGSTGripper6mmDescription";
        public const string NeedleGuideTypeGSTGripper9mm = "NeedleGuideTypeGSTGripper9mmDescription";
        public const string GSTSpeStation2 = "GSTSpeStation2Description";
        public const string GSTTduInjector = "GSTTduInjectorDescription";
        public const string GSTAlexInjector = "GSTAlexInjectorDescription";
        public const string GSTStirredAgitator = "GSTStirredAgitatorDescription";
        /// <summary>
        /// Unlike ParkStation and ParkSlot, ChangeStation and ChangeSlot have no matching
        /// capability constant in ModuleCapabilities.
        /// </summary>
        public const string ChangeStation = "ChangeStationDescription";
        public const string ChangeSlot = "ChangeSlotDescription";
    }
}
