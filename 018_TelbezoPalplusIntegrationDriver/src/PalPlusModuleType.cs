namespace Telbezo.Palplus.Integration.Driver
{
  /// <summary>
  /// Provides classification of PAL PLUS process modules.
  /// </summary>
  /// <remarks>
  /// More types can be added as PAL PLUS grows. Therefore, using a switch/case based on this class may break in the future.
  /// <para>
  /// If you supply your own IPalPlusProcessModule that does not reside in the PAL PLUS assemblies, please return a unique type string.
  /// </para>
  /// </remarks>
  public class PalPlusModuleType
  {
    /// <summary>Represents the module type of all tools.</summary>
    public static readonly string Tools = "ITool";

    /// <summary>Represents the module type of all headspace tools.</summary>
    public static readonly string HeadspaceTools = "IToolGas";

    /// <summary>Represents the module type of all fiber tools.</summary>
    public static readonly string FiberTools = "IToolFiber";

    /// <summary>Represents the module type of all tray containers.</summary>
    public static readonly string TrayContainers = "TrayContainer";

    /// <summary>Represents the module type of all injectors.</summary>
    public static readonly string Injectors = "IInjector";

    /// <summary>Represents the module type of all agitators.</summary>
    public static readonly string Agitators = "AgitatorDescription";

    /// <summary>Represents the module type of all MHE adapters.</summary>
    public static readonly string MheAdapters = "MheAdapterDescription";

    /// <summary>Represents the module type of all fiber conditioning stations process modules.</summary>
    public static readonly string FiberConditioningStations = "FiberConditioningStationDescription";

    /// <summary>Represents the module type of all conditioning stations process modules.</summary>
    public static readonly string ConditioningStations = "IConditioningStation";

    /// <summary>Represents the module type of all racks.</summary>
    public static readonly string Racks = "IRack";

    /// <summary>Represents the module type of all well plates.</summary>
    public static readonly string WellPlates = "IWellPlate";

    /// <summary>Represents the module type of all trays.</summary>
    public static readonly string Trays = "ITray";

    /// <summary>Represents the module type of all temperature control stacks.</summary>
    public static readonly string Stacks = "ITemperatureControlStack";

    /// <summary>Represents the module type of all tray coolers.</summary>
    public static readonly string TrayCoolers = "TrayCoolerRectangleDescription";

    /// <summary>Represents the module type of all wash stations.</summary>
    public static readonly string WashStations = "IWashStation";

    /// <summary>Represents the module type of all solvent stations.</summary>
    public static readonly string SolventStations = "LargeVolumeSolventStationDescription";

    /// <summary>Represents the module type of all input signal.</summary>
    public static readonly string InputSignals = "InputSignalDescription";

    /// <summary>Represents the module type of all output signal.</summary>
    public static readonly string OutputSignals = "OutputSignalDescription";

    /// <summary>Represents the module type of all barcode readers.</summary>
    public static readonly string BarcodeReaders = "BarcodeReaderDescription";

    /// <summary>Represents the module type of all gas chromatograph modules.</summary>
    public static readonly string GasChromatograph = "GCDescription";

    /// <summary>Represents the module type of all liquid chromatograph modules.</summary>
    public static readonly string LiquidChromatograph = "LCDescription";

    /// <summary>Represents the module type of all waste vial stations.</summary>
    public static readonly string WasteVials = "WasteVialDescription";

    /// <summary>Represents the module type of all general position stations.</summary>
    public static readonly string ItemPositions = "ItemPositionDescription";
  }
}
