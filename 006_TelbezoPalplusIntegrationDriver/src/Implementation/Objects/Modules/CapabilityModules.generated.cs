/*
 * Exposes one module type that implements a long list of capability interfaces, each property
 * reading a named value from the dynamic store of the DynamicModule base through TryGetValue.
 * Every getter is an explicit interface implementation, so a caller reaches it only through a
 * reference of that interface type. Several interfaces read the same key, so they always see the
 * same stored value. A missing value comes back as null: reference types are returned as null, and
 * value types are wrapped in nullable types so that absence stays distinct from zero or false.
 */
using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Modules;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules
{
    /* 
     * This class can be used as the basis for each Capability! It has a direct mapping of all properties to "get" the current value.
     */
    internal class MasterCapabilityModule : DynamicModule, I3SlotTrayHolder, IAgitator, ICartridge, IChangeableParamSet, IConditioningStation, IConstForceInjector, IDilutor, IDilutorValve, IDrawer, IFastWashStation, IIncubator, ILcInjectorValve, ILcMsWashStation, ILiner, ILinerInjector, IInjector, IMinPenetrationDepthTarget, INeedleGuideDependentTeachTarget, IParkSlot, IParkStation, IPumpModule, IRack, IRackType, IRobotArm, ISelectorValve, IStack, IStirrer, IRotator, ITemperatureControl, IToolAdapter, IToolDilutor, IToolFiber, IToolGas, IToolGLSGripper, IToolGSTGripper, IToolGripper, IToolItex, IPurgeable, IToolLc, IToolLiquid, IToolFluid, IToolNeedle, ITool, ITraySlot, ITraySlotType, ITwoPositionNPortValve, IValveDrive, IValveType, IVialContainer, IObjectContainer, IVolatileVial, IVolatileObject, IAttachable, IVial, IWashLiner, IWashStation, IWashSource, IWaste, IWasteTarget, IWellPlate, ITray, ITeachTarget, IMoveTarget, IWellPlateType, ITrayType, TrayContainer
    {
        /// <summary>
        /// The constructor is internal, so instances can only be created within this assembly.
        /// </summary>
        internal MasterCapabilityModule() { }
        /// <summary>
        /// This is the pattern for every getter that follows. When TryGetValue reports false, the
        /// out value is discarded and null is returned instead. IWashStation.Type and ITool.Type
        /// read the same "Type" key.
        /// </summary>
        string IInjector.Type { get { string value; return TryGetValue<string>("Type", out value) ? value : null; } }
        /// <summary>
        /// "SwitchTime" is shared by ITwoPositionNPortValve, ISelectorValve and IDilutorValve, so a
        /// value stored once answers all three.
        /// </summary>
        Quantity ITwoPositionNPortValve.SwitchTime { get { Quantity value; return TryGetValue<Quantity>("SwitchTime", out value) ? value : null; } }
        /// <summary>
        /// For value types, the getter reads an int and widens a success to int?. The explicit
        /// (int?)null cast is needed so that both branches of the conditional have one type. A
        /// stored 0 therefore comes back as 0, not null.
        /// </summary>
        int? ISelectorValve.NumberOfPorts { get { int value; return TryGetValue<int>("NumberOfPorts", out value) ? value : (int?)null; } }
        Quantity ISelectorValve.SwitchTime { get { Quantity value; return TryGetValue<Quantity>("SwitchTime", out value) ? value : null; } }
        string IWashStation.Type { get { string value; return TryGetValue<string>("Type", out value) ? value : null; } }
        int? IWashStation.WashVialCount { get { int value; return TryGetValue<int>("WashVialCount", out value) ? value : (int?)null; } }
        /// <summary>
        /// EuclideanVector is returned as stored; the getter adds no copying or defaulting.
        /// </summary>
        EuclideanVector IRobotArm.HomePosition { get { EuclideanVector value; return TryGetValue<EuclideanVector>("HomePosition", out value) ? value : null; } }
        /// <summary>
        /// The bool? lets a caller tell "stored as false" apart from "never stored", which a plain
        /// bool could not show.
        /// </summary>
        bool? IRobotArm.HomePositionExplicitlySet { get { bool value; return TryGetValue<bool>("HomePositionExplicitlySet", out value) ? value : (bool?)null; } }
        EuclideanVector IRobotArm.EjectPosition { get { EuclideanVector value; return TryGetValue<EuclideanVector>("EjectPosition", out value) ? value : null; } }
        Quantity IRobotArm.AccelerationFactor { get { Quantity value; return TryGetValue<Quantity>("AccelerationFactor", out value) ? value : null; } }
        int? IMoveTarget.MaxIndex { get { int value; return TryGetValue<int>("MaxIndex", out value) ? value : (int?)null; } }
        Quantity IWellPlate.MaxVolume { get { Quantity value; return TryGetValue<Quantity>("MaxVolume", out value) ? value : null; } }
        EuclideanVector IWellPlate.WipeOffOffset { get { EuclideanVector value; return TryGetValue<EuclideanVector>("WipeOffOffset", out value) ? value : null; } }
        bool? IWellPlate.CanWipeOff { get { bool value; return TryGetValue<bool>("CanWipeOff", out value) ? value : (bool?)null; } }
        string ITray.Description { get { string value; return TryGetValue<string>("Description", out value) ? value : null; } }
        string ITray.TrayType { get { string value; return TryGetValue<string>("TrayType", out value) ? value : null; } }
        string ITray.TrayVialTypeName { get { string value; return TryGetValue<string>("TrayVialTypeName", out value) ? value : null; } }
        string ITray.TrayContainerName { get { string value; return TryGetValue<string>("TrayContainerName", out value) ? value : null; } }
        /// <summary>
        /// Module references are returned as the stored IModuleReference, or null when there is
        /// none.
        /// </summary>
        IModuleReference ITray.TrayContainerReference { get { IModuleReference value; return TryGetValue<IModuleReference>("TrayContainerReference", out value) ? value : null; } }
        IModuleReference ITray.TrayVialTypeReference { get { IModuleReference value; return TryGetValue<IModuleReference>("TrayVialTypeReference", out value) ? value : null; } }
        /// <summary>
        /// Count and SlotIndex follow the int? pattern, so a slot index of 0 is kept and not
        /// confused with absence.
        /// </summary>
        int? ITray.Count { get { int value; return TryGetValue<int>("Count", out value) ? value : (int?)null; } }
        int? ITray.SlotIndex { get { int value; return TryGetValue<int>("SlotIndex", out value) ? value : (int?)null; } }
        string ITray.SlotName { get { string value; return TryGetValue<string>("SlotName", out value) ? value : null; } }
        Quantity ITemperatureControl.MaxTemperature { get { Quantity value; return TryGetValue<Quantity>("MaxTemperature", out value) ? value : null; } }
        Quantity ITemperatureControl.MinTemperature { get { Quantity value; return TryGetValue<Quantity>("MinTemperature", out value) ? value : null; } }
        Quantity ITemperatureControl.StandbyTemperature { get { Quantity value; return TryGetValue<Quantity>("StandbyTemperature", out value) ? value : null; } }
        Quantity ITemperatureControl.TemperatureSetpoint { get { Quantity value; return TryGetValue<Quantity>("TemperatureSetpoint", out value) ? value : null; } }
        bool? ITemperatureControl.StandbyTempControl { get { bool value; return TryGetValue<bool>("StandbyTempControl", out value) ? value : (bool?)null; } }
        Quantity ITemperatureControl.ActualTemperature { get { Quantity value; return TryGetValue<Quantity>("ActualTemperature", out value) ? value : null; } }
        Quantity ITool.Volume { get { Quantity value; return TryGetValue<Quantity>("Volume", out value) ? value : null; } }
        Quantity ITool.Length { get { Quantity value; return TryGetValue<Quantity>("Length", out value) ? value : null; } }
        string ITool.Type { get { string value; return TryGetValue<string>("Type", out value) ? value : null; } }
        int? IToolLc.BubbleFilter { get { int value; return TryGetValue<int>("BubbleFilter", out value) ? value : (int?)null; } }
        /// <summary>
        /// IToolFluid.NeedleLength and IToolNeedle.NeedleLength both read the "NeedleLength" key.
        /// </summary>
        Quantity IToolFluid.NeedleLength { get { Quantity value; return TryGetValue<Quantity>("NeedleLength", out value) ? value : null; } }
        IModuleReference IToolGas.SyringeHeaterReference { get { IModuleReference value; return TryGetValue<IModuleReference>("SyringeHeaterReference", out value) ? value : null; } }
        Quantity IToolFiber.FiberLength { get { Quantity value; return TryGetValue<Quantity>("FiberLength", out value) ? value : null; } }
        Quantity IToolFiber.StandbyPositionOffset { get { Quantity value; return TryGetValue<Quantity>("StandbyPositionOffset", out value) ? value : null; } }
        Quantity IToolFiber.FiberAlignmentLeftHead { get { Quantity value; return TryGetValue<Quantity>("FiberAlignmentLeftHead", out value) ? value : null; } }
        Quantity IToolFiber.FiberAlignmentRightHead { get { Quantity value; return TryGetValue<Quantity>("FiberAlignmentRightHead", out value) ? value : null; } }
        int? IToolFiber.FiberExposureDirection { get { int value; return TryGetValue<int>("FiberExposureDirection", out value) ? value : (int?)null; } }
        bool? IToolFiber.NeedsFiberAlignment { get { bool value; return TryGetValue<bool>("NeedsFiberAlignment", out value) ? value : (bool?)null; } }
        Quantity IToolNeedle.NeedleLength { get { Quantity value; return TryGetValue<Quantity>("NeedleLength", out value) ? value : null; } }
        Quantity IToolDilutor.TransferTubeVolume { get { Quantity value; return TryGetValue<Quantity>("TransferTubeVolume", out value) ? value : null; } }
        string IParkSlot.ParkStationName { get { string value; return TryGetValue<string>("ParkStationName", out value) ? value : null; } }
        IModuleReference IParkSlot.Tool { get { IModuleReference value; return TryGetValue<IModuleReference>("Tool", out value) ? value : null; } }
        /// <summary>
        /// "NumberOfPorts" is also read by ISelectorValve, so both interfaces report one stored
        /// port count.
        /// </summary>
        int? IDilutorValve.NumberOfPorts { get { int value; return TryGetValue<int>("NumberOfPorts", out value) ? value : (int?)null; } }
        Quantity IDilutorValve.SwitchTime { get { Quantity value; return TryGetValue<Quantity>("SwitchTime", out value) ? value : null; } }
        int? IDilutorValve.ToolPositionPort { get { int value; return TryGetValue<int>("ToolPositionPort", out value) ? value : (int?)null; } }
        int? IDilutorValve.HomePositionPort { get { int value; return TryGetValue<int>("HomePositionPort", out value) ? value : (int?)null; } }
        /// <summary>
        /// CurrentPositionPort is read fresh from the store on each access, like every getter here;
        /// nothing is cached in the class.
        /// </summary>
        int? IDilutorValve.CurrentPositionPort { get { int value; return TryGetValue<int>("CurrentPositionPort", out value) ? value : (int?)null; } }
        int? IDilutorValve.PlungerHomingPositionPort { get { int value; return TryGetValue<int>("PlungerHomingPositionPort", out value) ? value : (int?)null; } }
    }
}
