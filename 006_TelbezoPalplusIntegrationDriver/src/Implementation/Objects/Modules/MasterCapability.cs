/*
 * Gives read-only, typed access to a module's named properties, where each getter passes a fixed
 * string key to the inherited TryGetValue<T> and returns null when that call reports false.
 * Value-type results (Int32, Boolean) are lifted to nullable so that a failed lookup can be told
 * apart from a stored 0 or false, while reference-type results (String, Quantity, EuclideanVector,
 * IModuleReference) use a null reference for the same purpose. The class declares no fields and no
 * setters, so its getters keep no state of their own and can be read in any order. Because it
 * implements the whole list of module capability interfaces, a single instance can be handed out
 * as any one of them.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules
{
    /// <summary>Represents the master module capability class.</summary>
    internal class MasterCapability : DirectModule, Driver.Modules.IConditioningStation, Driver.Modules.IConstForceInjector, Driver.Modules.IDilutor, Driver.Modules.IDilutorValve, Driver.Modules.IDrawer, Driver.Modules.IFastWashStation, Driver.Modules.IIncubator, Driver.Modules.IInjector, Driver.Modules.ILcInjectorValve, Driver.Modules.ILcMsWashStation, Driver.Modules.IMinPenetrationDepthTarget, Driver.Modules.IParkSlot, Driver.Modules.IParkStation, Driver.Modules.IPumpModule, Driver.Modules.IRack, Driver.Modules.IRackType, Driver.Modules.IRobotArm, Driver.Modules.ISelectorValve, Driver.Modules.IStack, Driver.Modules.ITemperatureControl, Driver.Modules.IToolAdapter, Driver.Modules.IToolDilutor, Driver.Modules.IToolFiber, Driver.Modules.IToolGas, Driver.Modules.IToolLc, Driver.Modules.IToolLiquid, Driver.Modules.IToolFluid, Driver.Modules.IToolNeedle, Driver.Modules.ITool, Driver.Modules.ITraySlot, Driver.Modules.ITraySlotType, Driver.Modules.ITwoPositionNPortValve, Driver.Modules.IValveDrive, Driver.Modules.IValveType, Driver.Modules.IVialContainer, Driver.Modules.IObjectContainer, Driver.Modules.IVolatileVial, Driver.Modules.IVolatileObject, Driver.Modules.IVial, Driver.Modules.IWashLiner, Driver.Modules.IWashStation, Driver.Modules.IWashSource, Driver.Modules.IWaste, Driver.Modules.IWasteTarget, Driver.Modules.IWellPlate, Driver.Modules.ITray, Driver.Modules.ITeachTarget, Driver.Modules.IMoveTarget, Driver.Modules.IWellPlateType, Driver.Modules.ITrayType, Driver.Modules.TrayContainer, IModule, IModuleReference, ICapability
    {
        /// <summary>Initializes a new instance of the MasterCapability class.</summary>
        internal MasterCapability()
        {
        }

        /// <summary>Gets the MaxIndex module property value.</summary>
        public Int32? MaxIndex
        {
            // Like every getter in this class, this one only reads: there are no setters, so
            // reading a property never changes the stored values.
            get
            {
                // No initializer is needed, because TryGetValue receives this as an out argument
                // and C# requires the callee to assign it before returning normally.
                Int32 value;
                // The cast lifts the Int32 to Int32? so that both branches of the conditional
                // share one type. For example, a lookup that succeeds with 0 returns 0, but a
                // lookup that reports false returns null, whatever the callee wrote into value.
                return TryGetValue<Int32>("MaxIndex", out value) ? (Int32?)value : null;
            }
        }

        /// <summary>Gets the Type module property value.</summary>
        public String Type
        {
            get
            {
                String value;
                // Each key is a string literal that matches its property name exactly. Renaming a
                // property leaves the key unchanged, and the compiler does not catch a misspelled
                // key.
                return TryGetValue<String>("Type", out value) ? value : null;
            }
        }

        /// <summary>Gets the SwitchTime module property value.</summary>
        public Quantity SwitchTime
        {
            get
            {
                Quantity value;
                // No cast is needed here: returning null straight from the false branch compiles
                // only because Quantity is a reference type, so a failed lookup gives a null
                // reference.
                return TryGetValue<Quantity>("SwitchTime", out value) ? value : null;
            }
        }

        /// <summary>Gets the NumberOfPorts module property value.</summary>
        public Int32? NumberOfPorts
        {
            get
            {
                Int32 value;
                // The nullable result separates "no port count stored" from a count of 0. Callers
                // should check HasValue before reading .Value, which throws
                // InvalidOperationException when the value is null.
                return TryGetValue<Int32>("NumberOfPorts", out value) ? (Int32?)value : null;
            }
        }

        /// <summary>Gets the WashVialCount module property value.</summary>
        public Int32? WashVialCount
        {
            get
            {
                Int32 value;
                // Same lookup-then-null pattern as above. A caller that needs a number can fall
                // back with WashVialCount ?? 0, but doing so merges "absent" with "zero".
                return TryGetValue<Int32>("WashVialCount", out value) ? (Int32?)value : null;
            }
        }

        /// <summary>Gets the MaxTemperature module property value.</summary>
        public Quantity MaxTemperature
        {
            get
            {
                Quantity value;
                // Each temperature property is its own lookup. Nothing here compares
                // MaxTemperature with MinTemperature, or the setpoint with either bound, so these
                // getters do not enforce any range.
                return TryGetValue<Quantity>("MaxTemperature", out value) ? value : null;
            }
        }

        /// <summary>Gets the MinTemperature module property value.</summary>
        public Quantity MinTemperature
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("MinTemperature", out value) ? value : null;
            }
        }

        /// <summary>Gets the StandbyTemperature module property value.</summary>
        public Quantity StandbyTemperature
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("StandbyTemperature", out value) ? value : null;
            }
        }

        /// <summary>Gets the TemperatureSetpoint module property value.</summary>
        public Quantity TemperatureSetpoint
        {
            get
            {
                Quantity value;
                // TemperatureSetpoint and ActualTemperature are separate keys, read in separate
                // calls. Any difference between them is left for the caller to evaluate.
                return TryGetValue<Quantity>("TemperatureSetpoint", out value) ? value : null;
            }
        }

        /// <summary>Gets the ActualTemperature module property value.</summary>
        public Quantity ActualTemperature
        {
            get
            {
                Quantity value;
                // Each read calls TryGetValue again and nothing is cached in this class, so two
                // reads return the same result only if the underlying value has not changed
                // between them.
                return TryGetValue<Quantity>("ActualTemperature", out value) ? value : null;
            }
        }

        /// <summary>Gets the HomePosition module property value.</summary>
        public EuclideanVector HomePosition
        {
            get
            {
                EuclideanVector value;
                // EuclideanVector is returned the same way as Quantity: the stored instance on
                // success, or a null reference when TryGetValue reports false.
                return TryGetValue<EuclideanVector>("HomePosition", out value) ? value : null;
            }
        }

        /// <summary>Gets the EjectPosition module property value.</summary>
        public EuclideanVector EjectPosition
        {
            get
            {
                EuclideanVector value;
                return TryGetValue<EuclideanVector>("EjectPosition", out value) ? value : null;
            }
        }

        /// <summary>Gets the MaxVolume module property value.</summary>
        public Quantity MaxVolume
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("MaxVolume", out value) ? value : null;
            }
        }

        /// <summary>Gets the WipeOffOffset module property value.</summary>
        public EuclideanVector WipeOffOffset
        {
            get
            {
                EuclideanVector value;
                return TryGetValue<EuclideanVector>("WipeOffOffset", out value) ? value : null;
            }
        }

        /// <summary>Gets the CanWipeOff module property value.</summary>
        public Boolean? CanWipeOff
        {
            get
            {
                Boolean value;
                // This property has three states: true, false and null. A test such as CanWipeOff
                // == true treats null like false, whereas CanWipeOff.Value throws when no value
                // was found.
                return TryGetValue<Boolean>("CanWipeOff", out value) ? (Boolean?)value : null;
            }
        }

        /// <summary>Gets the Description module property value.</summary>
        public String Description
        {
            get
            {
                String value;
                // For String results, null is the failure value, so a caller cannot use null alone
                // to tell whether the lookup failed or succeeded with a null string.
                return TryGetValue<String>("Description", out value) ? value : null;
            }
        }

        /// <summary>Gets the TrayType module property value.</summary>
        public String TrayType
        {
            get
            {
                String value;
                return TryGetValue<String>("TrayType", out value) ? value : null;
            }
        }

        /// <summary>Gets the TrayVialTypeName module property value.</summary>
        public String TrayVialTypeName
        {
            get
            {
                String value;
                return TryGetValue<String>("TrayVialTypeName", out value) ? value : null;
            }
        }

        /// <summary>Gets the TrayContainerName module property value.</summary>
        public String TrayContainerName
        {
            get
            {
                String value;
                return TryGetValue<String>("TrayContainerName", out value) ? value : null;
            }
        }

        /// <summary>Gets the TrayContainerReference module property value.</summary>
        public IModuleReference TrayContainerReference
        {
            get
            {
                IModuleReference value;
                // The stored IModuleReference is handed back as-is. This getter does not resolve
                // it to a module or check that it points anywhere.
                return TryGetValue<IModuleReference>("TrayContainerReference", out value) ? value : null;
            }
        }

        /// <summary>Gets the TrayVialTypeReference module property value.</summary>
        public IModuleReference TrayVialTypeReference
        {
            get
            {
                IModuleReference value;
                return TryGetValue<IModuleReference>("TrayVialTypeReference", out value) ? value : null;
            }
        }

        /// <summary>Gets the Count module property value.</summary>
        public Int32? Count
        {
            get
            {
                Int32 value;
                // A stored Count of 0 comes back as 0, not null. Only a lookup that reports false
                // yields null, so a zero count and a missing count stay distinct.
                return TryGetValue<Int32>("Count", out value) ? (Int32?)value : null;
            }
        }

        /// <summary>Gets the SlotIndex module property value.</summary>
        public Int32? SlotIndex
        {
            get
            {
                Int32 value;
                // SlotIndex is returned raw, with no range check against Count or MaxIndex in this
                // getter.
                return TryGetValue<Int32>("SlotIndex", out value) ? (Int32?)value : null;
            }
        }

        /// <summary>Gets the SlotName module property value.</summary>
        public String SlotName
        {
            get
            {
                String value;
                return TryGetValue<String>("SlotName", out value) ? value : null;
            }
        }

        /// <summary>Gets the Volume module property value.</summary>
        public Quantity Volume
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("Volume", out value) ? value : null;
            }
        }

        /// <summary>Gets the Length module property value.</summary>
        public Quantity Length
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("Length", out value) ? value : null;
            }
        }

        /// <summary>Gets the BubbleFilter module property value.</summary>
        public Int32? BubbleFilter
        {
            get
            {
                Int32 value;
                // BubbleFilter is read as a plain Int32 lifted to nullable. This getter neither
                // maps nor validates the number.
                return TryGetValue<Int32>("BubbleFilter", out value) ? (Int32?)value : null;
            }
        }

        /// <summary>Gets the NeedleLength module property value.</summary>
        public Quantity NeedleLength
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("NeedleLength", out value) ? value : null;
            }
        }

        /// <summary>Gets the SyringeHeaterReference module property value.</summary>
        public IModuleReference SyringeHeaterReference
        {
            get
            {
                IModuleReference value;
                // As with the other reference properties, the stored reference is returned without
                // resolution, and a failed lookup gives null rather than an empty reference.
                return TryGetValue<IModuleReference>("SyringeHeaterReference", out value) ? value : null;
            }
        }

        /// <summary>Gets the FiberLength module property value.</summary>
        public Quantity FiberLength
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("FiberLength", out value) ? value : null;
            }
        }

        /// <summary>Gets the StandbyPositionOffset module property value.</summary>
        public Quantity StandbyPositionOffset
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("StandbyPositionOffset", out value) ? value : null;
            }
        }

        /// <summary>Gets the FiberAlignmentLeftHead module property value.</summary>
        public Quantity FiberAlignmentLeftHead
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("FiberAlignmentLeftHead", out value) ? value : null;
            }
        }

        /// <summary>Gets the FiberAlignmentRightHead module property value.</summary>
        public Quantity FiberAlignmentRightHead
        {
            get
            {
                Quantity value;
                // The left-head and right-head alignment values are independent lookups. Reading
                // one says nothing about whether the other is present.
                return TryGetValue<Quantity>("FiberAlignmentRightHead", out value) ? value : null;
            }
        }

        /// <summary>Gets the FiberExposureDirection module property value.</summary>
        public Int32? FiberExposureDirection
        {
            get
            {
                Int32 value;
                // FiberExposureDirection is returned as a raw Int32, with no conversion to an
                // enumeration and no range check here.
                return TryGetValue<Int32>("FiberExposureDirection", out value) ? (Int32?)value : null;
            }
        }

        /// <summary>Gets the TransferTubeVolume module property value.</summary>
        public Quantity TransferTubeVolume
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("TransferTubeVolume", out value) ? value : null;
            }
        }

        /// <summary>Gets the ParkStationName module property value.</summary>
        public String ParkStationName
        {
            get
            {
                String value;
                return TryGetValue<String>("ParkStationName", out value) ? value : null;
            }
        }

        /// <summary>Gets the Tool module property value.</summary>
        public IModuleReference Tool
        {
            get
            {
                IModuleReference value;
                // Tool returns a reference to another module rather than the module object itself.
                // A null result means TryGetValue reported false for the key "Tool".
                return TryGetValue<IModuleReference>("Tool", out value) ? value : null;
            }
        }

        /// <summary>Gets the ToolPositionPort module property value.</summary>
        public Int32? ToolPositionPort
        {
            get
            {
                Int32 value;
                // Nothing in this getter compares ToolPositionPort with NumberOfPorts, so a caller
                // that needs the port to be within the valid count has to check that itself.
                return TryGetValue<Int32>("ToolPositionPort", out value) ? (Int32?)value : null;
            }
        }

        /// <summary>Gets the HomePositionPort module property value.</summary>
        public Int32? HomePositionPort
        {
            get
            {
                Int32 value;
                return TryGetValue<Int32>("HomePositionPort", out value) ? (Int32?)value : null;
            }
        }

        /// <summary>Gets the CurrentPositionPort module property value.</summary>
        public Int32? CurrentPositionPort
        {
            get
            {
                Int32 value;
                // CurrentPositionPort is looked up afresh on every read, so it reflects whatever
                // the underlying store holds at the moment of the call, not a value captured
                // earlier.
                return TryGetValue<Int32>("CurrentPositionPort", out value) ? (Int32?)value : null;
            }
        }

        /// <summary>Gets the PlungerHomingPositionPort module property value.</summary>
        public Int32? PlungerHomingPositionPort
        {
            get
            {
                Int32 value;
                // This is the last of the port getters and follows the same pattern: the stored
                // Int32 on success, otherwise null. Like HomePositionPort, it is independent of
                // the other port keys and is not checked against them.
                return TryGetValue<Int32>("PlungerHomingPositionPort", out value) ? (Int32?)value : null;
            }
        }
    }
}
