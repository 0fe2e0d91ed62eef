using System;
using System.Linq;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Class that holds the strongly-typed driver Activity "MoveTwoPositionNPortValve", version 1.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "MoveTwoPositionNPortValve")]
    public class MoveTwoPositionNPortValve : Activity
    {

        /// <summary>
        /// Creates a new MoveTwoPositionNPortValve activity instance.
        /// </summary>
        /// <param name="directExecutionSession">The DirectExecutionSession that is associated with this instance. Use this object to create DirectExecutionSessions when required.</param>
        public MoveTwoPositionNPortValve(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {}


        /// <summary>
        /// Creates a new MoveTwoPositionNPortValve activity instance.
        /// </summary>
        /// <param name="dataObject">The instance of the object the data will be retrieved of.</param>
        internal MoveTwoPositionNPortValve(ActivityData dataObject)
            : base(dataObject)
        {}


        /// <summary>
        /// Creates a new MoveTwoPositionNPortValve activity instance.
        /// </summary>
        public MoveTwoPositionNPortValve()
        {}


        /// <summary>
        /// The type name of the MoveTwoPositionNPortValve activity.
        /// </summary>
        public static string TypeName
        {
            // Keep this string identical to the name in the DriverModelObject attribute above the
            // class. Nothing shown ties the two together.
            get
            {
                return "MoveTwoPositionNPortValve";
            }
        }


        /// <summary>
        /// Reads the DriverModelObject attribute from this exact type, so inheritance does not
        /// affect it.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing with [0] relies on the attribute being on the class. If it is removed,
                // the array is empty and this throws IndexOutOfRangeException.
                return (DriverModelObjectAttribute)typeof(MoveTwoPositionNPortValve).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }


        /// <summary>
        /// Parameter "Target".
        /// Target Nonblocking Valve
        /// Target nonblocking valve that is moved to a new state
        /// Suggested values: Valve3Port
        ///</summary>
        public IModuleReference Target
        {
            get
            {
                // The generic type given to TryGetValue decides how the stored value is read. When
                // it cannot be obtained as an IModuleReference, the getter falls through to null.
                IModuleReference value;
                if (base.TryGetValue<IModuleReference>("Target", out value))
                {
                    return value;
                }
                // Null means the value could not be obtained as this type. It is not a default
                // module.
                return null;
            }
            set
            {
                // The string key must match the key used by the getter and by Target_Definition,
                // or reads and writes go to different parameters.
                base["Target"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "Target"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition Target_Definition
        {
            get
            {
                // This looks the parameter up by name in the activity definition. The key must
                // stay in step with the property's key.
                return Definition.GetParameterDefinition("Target");
            }
        }


        /// <summary>
        /// Returns Position as a Enum of Type PositionOptions.
        /// </summary>
        public PositionOptions Position_Enum
        {
            get
            {
                // When Position is unset, the nullable converts to text that Enum.Parse rejects,
                // so this getter throws instead of returning a default. Numeric text with no named
                // member is still accepted: a stored 3 parses to (PositionOptions)3 without error.
                return (PositionOptions)Enum.Parse(typeof(PositionOptions), this.Position.ToString());
            }
            set
            {
                // Only the underlying integer is stored, so StandbyInject is written as 2.
                this.Position = (Int32)value;
            }
        }

        /// <summary>
        /// Parameter "Position".
        /// Position of valve with repspect to LC order
        /// Position of the valve is active load or standby/inject.
        /// </summary>
        public Int32? Position
        {
            get
            {
                Int32 value;
                // A nullable property lets callers tell an unset parameter (null) apart from a
                // stored 0.
                if (TryGetValue<Int32>("Position", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                // Assigning null passes null to the indexer, just like any other value.
                base["Position"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "Position"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition Position_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Position");
            }
        }


        /// <summary>
        /// Parameter "InjectedSignal1".
        /// Injected signal 1
        /// Injected signal 1. This should only be set when moving the valve to position standby/inject.
        /// Suggested values: AnalogInputSignal
        /// </summary>
        public IModuleReference InjectedSignal1
        {
            get
            {
                IModuleReference value;
                if (base.TryGetValue<IModuleReference>("InjectedSignal1", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                // The summary says to set this only when moving to standby/inject. Nothing in this
                // setter enforces that.
                base["InjectedSignal1"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "InjectedSignal1"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition InjectedSignal1_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("InjectedSignal1");
            }
        }


        /// <summary>
        /// Parameter "InjectedSignal2".
        /// Injected signal 2
        /// Injected signal 2. This should only be set when moving the valve to position standby/inject.
        /// Suggested values: AnalogInputSignal
        /// </summary>
        public IModuleReference InjectedSignal2
        {
            get
            {
                IModuleReference value;
                if (base.TryGetValue<IModuleReference>("InjectedSignal2", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["InjectedSignal2"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "InjectedSignal2"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition InjectedSignal2_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("InjectedSignal2");
            }
        }


        /// <summary>
        /// These numbers are what Position stores. Renumbering a member changes the meaning of
        /// values already set, and of values written by callers that use the raw Int32.
        /// </summary>
        public enum PositionOptions
        {
            /// <summary>
            /// Numbering starts at 1, so a stored 0 has no named member.
            /// </summary>
            ActiveLoad = 1,
            StandbyInject = 2
        }
    }
}
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Class that holds the strongly-typed driver Activity "MoveSelectorValve", version 1.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "MoveSelectorValve")]
    public class MoveSelectorValve : Activity
    {

        /// <summary>
        /// Creates a new MoveSelectorValve activity instance.
        /// </summary>
        /// <param name="directExecutionSession">The DirectExecutionSession that is associated with this instance. Use this object to create DirectExecutionSessions when required.</param>
        public MoveSelectorValve(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {}


        /// <summary>
        /// Creates a new MoveSelectorValve activity instance.
        /// </summary>
        /// <param name="dataObject">The instance of the object the data will be retrieved of.</param>
        internal MoveSelectorValve(ActivityData dataObject)
            : base(dataObject)
        {}


        /// <summary>
        /// Creates a new MoveSelectorValve activity instance.
        /// </summary>
        public MoveSelectorValve()
        {}


        /// <summary>
        /// The type name of the MoveSelectorValve activity.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "MoveSelectorValve";
            }
        }


        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing with [0] throws if the DriverModelObject attribute is removed from this
                // class.
                return (DriverModelObjectAttribute)typeof(MoveSelectorValve).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }


        /// <summary>
        /// Parameter "Target".
        /// Target Selector Valve
        /// Selector Valve that is moved to a new target port
        /// Suggested values: Valve9Port2Position
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                if (base.TryGetValue<IModuleReference>("Target", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["Target"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "Target"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition Target_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Target");
            }
        }


        /// <summary>
        /// Parameter "DestinationPort".
        /// Destination port
        /// Must be an integer to indicate the port must be a valid port on the device. Allows only discrete steps
        /// </summary>
        public Int32? DestinationPort
        {
            get
            {
                Int32 value;
                // The summary asks for a valid port on the device. This property only stores the
                // integer and checks no range.
                if (TryGetValue<Int32>("DestinationPort", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["DestinationPort"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "DestinationPort"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition DestinationPort_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("DestinationPort");
            }
        }
    }
}
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Class that holds the strongly-typed driver Activity "CleanSyringe", version 1.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "CleanSyringe")]
    public class CleanSyringe : Activity
    {

        /// <summary>
        /// Creates a new CleanSyringe activity instance.
        /// </summary>
        /// <param name="directExecutionSession">The DirectExecutionSession that is associated with this instance. Use this object to create DirectExecutionSessions when required.</param>
        public CleanSyringe(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {}


        /// <summary>
        /// Creates a new CleanSyringe activity instance.
        /// </summary>
        /// <param name="dataObject">The instance of the object the data will be retrieved of.</param>
        internal CleanSyringe(ActivityData dataObject)
            : base(dataObject)
        {}


        /// <summary>
        /// Creates a new CleanSyringe activity instance.
        /// </summary>
        public CleanSyringe()
        {}


        /// <summary>
        /// The type name of the CleanSyringe activity.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "CleanSyringe";
            }
        }


        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing with [0] throws if the DriverModelObject attribute is removed from this
                // class.
                return (DriverModelObjectAttribute)typeof(CleanSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }


        /// <summary>
        /// Parameter "WashSource".
        /// Wash Source
        /// Wash Source
        /// Suggested values: Valve9Port2Position
        /// </summary>
        public IModuleReference WashSource
        {
            get
            {
                IModuleReference value;
                if (base.TryGetValue<IModuleReference>("WashSource", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["WashSource"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "WashSource"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition WashSource_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WashSource");
            }
        }


        /// <summary>
        /// Parameter "WashIndex".
        /// Wash Well Index
        /// Integer indicator of which well to use to wash with the syringe
        /// </summary>
        public Int32? WashIndex
        {
            get
            {
                Int32 value;
                if (TryGetValue<Int32>("WashIndex", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["WashIndex"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "WashIndex"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition WashIndex_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WashIndex");
            }
        }


        /// <summary>
        /// Parameter "WashPenetrationDepth".
        /// Wash Penetration Depth
        /// How far from the bottom of the wash container should the needle go when pulling wash solvent
        /// Use this to define the height when aspirating solvent from the wash container. Compatible UoM:
        /// ['Millimeter']
        /// </summary>
        public Quantity WashPenetrationDepth
        {
            get
            {
                Quantity value;
                // Quantity is a reference type, so null here means not set. The unit, such as
                // millimeters, travels with the Quantity, not with this property.
                if (base.TryGetValue<Quantity>("WashPenetrationDepth", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["WashPenetrationDepth"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "WashPenetrationDepth"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition WashPenetrationDepth_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WashPenetrationDepth");
            }
        }


        /// <summary>
        /// Parameter "AspirateFlowRate".
        /// Aspirate Flow Rate
        /// The flow rate of syringe when pulling wash solvent. Compatible UoM: ['Microliter / Second'].
        /// Suggested values: Aspirate Fast: 100; Aspirate Slow: 30;
        /// </summary>
        public Quantity AspirateFlowRate
        {
            get
            {
                Quantity value;
                // The suggested values 100 and 30 are in microliters per second. A Quantity in
                // another unit is not converted here.
                if (base.TryGetValue<Quantity>("AspirateFlowRate", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["AspirateFlowRate"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "AspirateFlowRate"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition AspirateFlowRate_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("AspirateFlowRate");
            }
        }


        /// <summary>
        /// Parameter "PullupDelay".
        /// Pullup Delay
        /// Pause after pulling wash solvent into syringe, before moving the syringe to the waste or cleaning station to
        /// minimize dripping through settling or flow equilibration. Compatible UoM: ['Second', 'Millisecond'].
        /// Suggested values: Minimal: 0.1 s; Default: 1.5 s;
        /// </summary>
        public Quantity PullupDelay
        {
            get
            {
                Quantity value;
                // The suggestions are 0.1 s minimum and 1.5 s default. The unit comes from the
                // Quantity itself.
                if (base.TryGetValue<Quantity>("PullupDelay", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["PullupDelay"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "PullupDelay"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition PullupDelay_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("PullupDelay");
            }
        }


        /// <summary>
        /// Parameter "WasteTarget".
        /// Waste Target
        /// Waste Target
        /// Suggested values: Valve9Port2Position
        /// </summary>
        public IModuleReference WasteTarget
        {
            get
            {
                IModuleReference value;
                if (base.TryGetValue<IModuleReference>("WasteTarget", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["WasteTarget"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "WasteTarget"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition WasteTarget_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WasteTarget");
            }
        }


        /// <summary>
        /// Parameter "WasteIndex".
        /// Waste Well Index
        /// Integer indicator of which well to use to dispose solvent from the syringe.
        /// </summary>
        public Int32? WasteIndex
        {
            get
            {
                Int32 value;
                if (TryGetValue<Int32>("WasteIndex", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["WasteIndex"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "WasteIndex"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition WasteIndex_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WasteIndex");
            }
        }


        /// <summary>
        /// Parameter "WastePenetrationDepth".
        /// Waste Penetration Depth
        /// How far from the bottom of the waste container should the needle go when disposing wash solvent Use this to
        /// define the height when dispensing solvents held in the syringe into the waste. Compatible UoM: ['Millimeter']
        /// </summary>
        public Quantity WastePenetrationDepth
        {
            get
            {
                Quantity value;
                if (base.TryGetValue<Quantity>("WastePenetrationDepth", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["WastePenetrationDepth"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "WastePenetrationDepth"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition WastePenetrationDepth_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WastePenetrationDepth");
            }
        }


        /// <summary>
        /// Parameter "DispenseFlowRate".
        /// Dispense Flow Rate
        /// The flow rate of syringe when pushing wash solvent into waste. Compatible UoM: ['Microliter / Second']
        /// </summary>
        public Quantity DispenseFlowRate
        {
            get
            {
                Quantity value;
                if (base.TryGetValue<Quantity>("DispenseFlowRate", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["DispenseFlowRate"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "DispenseFlowRate"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition DispenseFlowRate_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("DispenseFlowRate");
            }
        }


        /// <summary>
        /// Parameter "WashVolume".
        /// Wash Volume
        /// Volume of wash solvent that will be pulled/pushed per cycle, normally 2 - 3X Syringe volume minimum but also
        /// depends on syringe and needle configuration.
        /// </summary>
        public Quantity WashVolume
        {
            get
            {
                Quantity value;
                if (base.TryGetValue<Quantity>("WashVolume", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["WashVolume"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "WashVolume"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition WashVolume_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WashVolume");
            }
        }


        /// <summary>
        /// Parameter "WashAirGapVolume".
        /// Wash Air Gap Volume
        /// Volume of air to include in the Washing pull/pushes to dry syringe
        /// </summary>
        public Quantity WashAirGapVolume
        {
            get
            {
                Quantity value;
                if (base.TryGetValue<Quantity>("WashAirGapVolume", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["WashAirGapVolume"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "WashAirGapVolume"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition WashAirGapVolume_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WashAirGapVolume");
            }
        }


        /// <summary>
        /// Parameter "Cycles".
        /// Number of cycles.
        /// How many times should the wash sequence repeat; Default value is 0, which prevent the wash sequence to be
        /// executed.
        /// </summary>
        public Int32? Cycles
        {
            get
            {
                Int32 value;
                // The summary says a Cycles value of 0 means the wash sequence is not executed. So
                // null (unset) and 0 are different states for callers.
                if (TryGetValue<Int32>("Cycles", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["Cycles"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "Cycles"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition Cycles_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Cycles");
            }
        }
    }
}
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Class that holds the strongly-typed driver Activity "CleanInjector", version 1.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "CleanInjector")]
    public class CleanInjector : Activity
    {

        /// <summary>
        /// Creates a new CleanInjector activity instance.
        /// </summary>
        /// <param name="directExecutionSession">The DirectExecutionSession that is associated with this instance. Use this object to create DirectExecutionSessions when required.</param>
        public CleanInjector(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {}


        /// <summary>
        /// Creates a new CleanInjector activity instance.
        /// </summary>
        /// <param name="dataObject">The instance of the object the data will be retrieved of.</param>
        internal CleanInjector(ActivityData dataObject)
            : base(dataObject)
        {}


        /// <summary>
        /// Creates a new CleanInjector activity instance.
        /// </summary>
        public CleanInjector()
        {}


        /// <summary>
        /// The type name of the CleanInjector activity.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "CleanInjector";
            }
        }


        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing with [0] throws if the DriverModelObject attribute is removed from this
                // class.
                return (DriverModelObjectAttribute)typeof(CleanInjector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }


        /// <summary>
        /// Parameter "Target".
        /// Target
        /// The module with the syringe which to clean
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                if (base.TryGetValue<IModuleReference>("Target", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["Target"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "Target"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition Target_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Target");
            }
        }


        /// <summary>
        /// Parameter "WashSource".
        /// Wash Source
        /// Wash Source
        /// Suggested values: Valve9Port2Position
        /// </summary>
        public IModuleReference WashSource
        {
            get
            {
                IModuleReference value;
                if (base.TryGetValue<IModuleReference>("WashSource", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["WashSource"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "WashSource"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition WashSource_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WashSource");
            }
        }


        /// <summary>
        /// Parameter "WashVolume".
        /// Wash Volume
        /// Volume of wash solvent that will be pulled/pushed per cycle, normally 2 - 3X Syringe volume minimum but also
        /// depends on syringe and needle configuration.
        /// </summary>
        public Quantity WashVolume
        {
            get
            {
                Quantity value;
                if (base.TryGetValue<Quantity>("WashVolume", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["WashVolume"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "WashVolume"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition WashVolume_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WashVolume");
            }
        }


        /// <summary>
        /// Parameter "NeedleGap".
        /// Needle Gap Volume
        /// Volume of Air to pull into syringe and dispose to create robust gap between wash solvent and sample to stop
        /// mixing. Compatible UoM: ['Microliter']. Suggested values: Air Small gap: 5 ul; Air Med Gap: 10; Air LargeGap:
        /// 20;
        /// </summary>
        public Quantity NeedleGap
        {
            get
            {
                Quantity value;
                // The suggested gaps are 5, 10 and 20 µL. Only the Quantity's own unit decides the
                // meaning.
                if (base.TryGetValue<Quantity>("NeedleGap", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["NeedleGap"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "NeedleGap"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition NeedleGap_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("NeedleGap");
            }
        }


        /// <summary>
        /// Parameter "DispenseFlowRate".
        /// Dispense Flow Rate
        /// The flow rate of syringe when pushing wash solvent into module being cleaned. Compatible UoM: ['Microliter /
        /// Second'].
        /// </summary>
        public Quantity DispenseFlowRate
        {
            get
            {
                Quantity value;
                if (base.TryGetValue<Quantity>("DispenseFlowRate", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["DispenseFlowRate"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "DispenseFlowRate"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition DispenseFlowRate_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("DispenseFlowRate");
            }
        }


        /// <summary>
        /// Parameter "DispensePullupDelay".
        /// Dispense Pullup Delay
        /// Pause after dispensing wash to waste to ensure transfer of aliquot is finished before pulling the next
        /// aliquot. Compatible UoM: ['Millisecond', 'Second']
        /// </summary>
        public Quantity DispensePullupDelay
        {
            get
            {
                Quantity value;
                if (base.TryGetValue<Quantity>("DispensePullupDelay", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["DispensePullupDelay"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "DispensePullupDelay"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition DispensePullupDelay_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("DispensePullupDelay");
            }
        }


        /// <summary>
        /// Parameter "WashPenetrationDepth".
        /// Wash Penetration Depth
        /// How far from the bottom of the wash container should the needle go when pulling wash solvent Use this to
        /// define the height when aspirating solvents held in the syringe into the wash solvent and for flushing out the
        /// cleaning station with wash solvent Compatible UoM: ['Millimeter']
        /// </summary>
        public Quantity WashPenetrationDepth
        {
            get
            {
                Quantity value;
                if (base.TryGetValue<Quantity>("WashPenetrationDepth", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["WashPenetrationDepth"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "WashPenetrationDepth"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition WashPenetrationDepth_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WashPenetrationDepth");
            }
        }


        /// <summary>
        /// Parameter "AspirateFlowRate".
        /// Aspirate Flow Rate
        /// The flow rate of syringe when pulling wash solvent. Compatible UoM: ['Microliter / Second'].
        /// Suggested values: Aspirate Fast: 100; Aspirate Slow: 30;
        /// </summary>
        public Quantity AspirateFlowRate
        {
            get
            {
                Quantity value;
                if (base.TryGetValue<Quantity>("AspirateFlowRate", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["AspirateFlowRate"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "AspirateFlowRate"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition AspirateFlowRate_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("AspirateFlowRate");
            }
        }


        /// <summary>
        /// Parameter "AspiratePullupDelay".
        /// Aspirate Pullup Delay
        /// Pause after pulling wash solvent into syringe, before moving the syringe to the waste or cleaning station to
        /// minimize dripping through settling or flow equilibration. Compatible UoM: ['Millisecond', 'Second'].
        /// Suggested values: Minimal: 0.1 s; Default: 1.5 s;
        /// </summary>
        public Quantity AspiratePullupDelay
        {
            get
            {
                Quantity value;
                if (base.TryGetValue<Quantity>("AspiratePullupDelay", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["AspiratePullupDelay"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "AspiratePullupDelay"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition AspiratePullupDelay_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("AspiratePullupDelay");
            }
        }


        /// <summary>
        /// Parameter "WashIndex".
        /// Wash Well Index
        /// Integer indicator of which well to use to wash with the syringe
        /// </summary>
        public Int32? WashIndex
        {
            get
            {
                Int32 value;
                if (TryGetValue<Int32>("WashIndex", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["WashIndex"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "WashIndex"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition WashIndex_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WashIndex");
            }
        }


        /// <summary>
        /// Parameter "LeaveObjectAfterClean".
        /// Leave Object After Clean
        /// Indicates that the target object should be left where it is, after the cleaning routine was completed. This
        /// only applies for sample injectors with a modz, co-pal or nano LC vessel station extension.
        /// </summary>
        public Boolean? LeaveObjectAfterClean
        {
            get
            {
                Boolean value;
                // The getter returns null, not false, when the flag is unset. Callers must treat
                // the missing case on their own.
                if (TryGetValue<Boolean>("LeaveObjectAfterClean", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["LeaveObjectAfterClean"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "LeaveObjectAfterClean"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition LeaveObjectAfterClean_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("LeaveObjectAfterClean");
            }
        }
    }
}
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Class that holds the strongly-typed driver Activity "RinseWashLiner", version 1.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "RinseWashLiner")]
    public class RinseWashLiner : Activity
    {

        /// <summary>
        /// Creates a new RinseWashLiner activity instance.
        /// </summary>
        /// <param name="directExecutionSession">The DirectExecutionSession that is associated with this instance. Use this object to create DirectExecutionSessions when required.</param>
        public RinseWashLiner(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {}


        /// <summary>
        /// Creates a new RinseWashLiner activity instance.
        /// </summary>
        /// <param name="dataObject">The instance of the object the data will be retrieved of.</param>
        internal RinseWashLiner(ActivityData dataObject)
            : base(dataObject)
        {}


        /// <summary>
        /// Creates a new RinseWashLiner activity instance.
        /// </summary>
        public RinseWashLiner()
        {}


        /// <summary>
        /// The type name of the RinseWashLiner activity.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "RinseWashLiner";
            }
        }


        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing with [0] throws if the DriverModelObject attribute is removed from this
                // class.
                return (DriverModelObjectAttribute)typeof(RinseWashLiner).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }


        /// <summary>
        /// Parameter "Target".
        /// Target
        /// The module with the syringe to use
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                if (base.TryGetValue<IModuleReference>("Target", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["Target"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "Target"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition Target_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Target");
            }
        }


        /// <summary>
        /// Parameter "Cycles".
        /// Number of cycles.
        /// Cycles to repeat the rinse
        /// </summary>
        public Int32? Cycles
        {
            get
            {
                Int32 value;
                if (TryGetValue<Int32>("Cycles", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["Cycles"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "Cycles"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition Cycles_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Cycles");
            }
        }
    }
}
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Class that holds the strongly-typed driver Activity "SetLcToolPosition", version 1.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SetLcToolPosition")]
    public class SetLcToolPosition : Activity
    {

        /// <summary>
        /// Creates a new SetLcToolPosition activity instance.
        /// </summary>
        /// <param name="directExecutionSession">The DirectExecutionSession that is associated with this instance. Use this object to create DirectExecutionSessions when required.</param>
        public SetLcToolPosition(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {}


        /// <summary>
        /// Creates a new SetLcToolPosition activity instance.
        /// </summary>
        /// <param name="dataObject">The instance of the object the data will be retrieved of.</param>
        internal SetLcToolPosition(ActivityData dataObject)
            : base(dataObject)
        {}


        /// <summary>
        /// Creates a new SetLcToolPosition activity instance.
        /// </summary>
        public SetLcToolPosition()
        {}


        /// <summary>
        /// The type name of the SetLcToolPosition activity.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "SetLcToolPosition";
            }
        }


        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing with [0] throws if the DriverModelObject attribute is removed from this
                // class.
                return (DriverModelObjectAttribute)typeof(SetLcToolPosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }


        /// <summary>
        /// Parameter "Target".
        /// Target Positioner
        /// Target Module
        /// Suggested values: HandlerPlatform3D
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                if (base.TryGetValue<IModuleReference>("Target", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["Target"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "Target"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition Target_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Target");
            }
        }


        /// <summary>
        /// Parameter "WashSource".
        /// Integer position of LC Wash position if available.
        /// A post wash position to rinse manual ports when open
        /// </summary>
        public Int32? WashSource
        {
            get
            {
                Int32 value;
                // In this activity WashSource is an Int32 position. In CleanSyringe and
                // CleanInjector the same key holds an IModuleReference, so values cannot be copied
                // across by name.
                if (TryGetValue<Int32>("WashSource", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["WashSource"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "WashSource"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition WashSource_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WashSource");
            }
        }


        /// <summary>
        /// Returns LcPosition as a Enum of Type LcPositionOptions.
        /// </summary>
        public LcPositionOptions LcPosition_Enum
        {
            get
            {
                // This throws when LcPosition is unset. An integer outside 1 to 4, such as 7,
                // parses to an unnamed LcPositionOptions value without error.
                return (LcPositionOptions)Enum.Parse(typeof(LcPositionOptions), this.LcPosition.ToString());
            }
            set
            {
                // Only the integer is stored, so Wash is written as 4.
                this.LcPosition = (Int32)value;
            }
        }

        /// <summary>
        /// Parameter "LcPosition".
        /// LC Extension position
        /// LC Extension position to target as open, closed or pinch valve or loop station.
        /// Suggested values: Open: 1; Closed: 2;
        /// </summary>
        public Int32? LcPosition
        {
            get
            {
                Int32 value;
                if (TryGetValue<Int32>("LcPosition", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["LcPosition"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "LcPosition"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition LcPosition_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("LcPosition");
            }
        }


        /// <summary>
        /// The parameter summary suggests only Open = 1 and Closed = 2. Loop and Wash extend that
        /// numbering, and these values are stored as raw integers.
        /// </summary>
        public enum LcPositionOptions
        {
            Open = 1,
            Closed = 2,
            Loop = 3,
            Wash = 4
        }
    }
}
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Class that holds the strongly-typed driver Activity "StartBubbleDetector", version 1.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "StartBubbleDetector")]
    public class StartBubbleDetector : Activity
    {

        /// <summary>
        /// Creates a new StartBubbleDetector activity instance.
        /// </summary>
        /// <param name="directExecutionSession">The DirectExecutionSession that is associated with this instance. Use this object to create DirectExecutionSessions when required.</param>
        public StartBubbleDetector(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {}


        /// <summary>
        /// Creates a new StartBubbleDetector activity instance.
        /// </summary>
        /// <param name="dataObject">The instance of the object the data will be retrieved of.</param>
        internal StartBubbleDetector(ActivityData dataObject)
            : base(dataObject)
        {}


        /// <summary>
        /// Creates a new StartBubbleDetector activity instance.
        /// </summary>
        public StartBubbleDetector()
        {}


        /// <summary>
        /// The type name of the StartBubbleDetector activity.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "StartBubbleDetector";
            }
        }


        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing with [0] throws if the DriverModelObject attribute is removed from this
                // class.
                return (DriverModelObjectAttribute)typeof(StartBubbleDetector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }


        /// <summary>
        /// Parameter "Target".
        /// Target Level Detector
        /// A Level detector that supports Bubble detection
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                if (base.TryGetValue<IModuleReference>("Target", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["Target"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "Target"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition Target_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Target");
            }
        }
    }
}
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Class that holds the strongly-typed driver Activity "StopBubbleDetector", version 1.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "StopBubbleDetector")]
    public class StopBubbleDetector : Activity
    {

        /// <summary>
        /// Creates a new StopBubbleDetector activity instance.
        /// </summary>
        /// <param name="directExecutionSession">The DirectExecutionSession that is associated with this instance. Use this object to create DirectExecutionSessions when required.</param>
        public StopBubbleDetector(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {}


        /// <summary>
        /// Creates a new StopBubbleDetector activity instance.
        /// </summary>
        /// <param name="dataObject">The instance of the object the data will be retrieved of.</param>
        internal StopBubbleDetector(ActivityData dataObject)
            : base(dataObject)
        {}


        /// <summary>
        /// Creates a new StopBubbleDetector activity instance.
        /// </summary>
        public StopBubbleDetector()
        {}


        /// <summary>
        /// The type name of the StopBubbleDetector activity.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "StopBubbleDetector";
            }
        }


        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing with [0] throws if the DriverModelObject attribute is removed from this
                // class.
                return (DriverModelObjectAttribute)typeof(StopBubbleDetector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }


        /// <summary>
        /// Parameter "Target".
        /// Target Level Detector
        /// A Level detector that supports Bubble detection
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                if (base.TryGetValue<IModuleReference>("Target", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["Target"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "Target"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition Target_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Target");
            }
        }


        /// <summary>
        /// Parameter "NumberOfExcpectedLevelChanges".
        /// Expected Level Changes
        /// The number of expected level changes. This determines when the level detector ist stopped.
        /// </summary>
        public Int32? NumberOfExcpectedLevelChanges
        {
            get
            {
                Int32 value;
                // The key keeps the spelling "Excpected". Correcting it would read and write a
                // different parameter name.
                if (TryGetValue<Int32>("NumberOfExcpectedLevelChanges", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["NumberOfExcpectedLevelChanges"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "NumberOfExcpectedLevelChanges"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition NumberOfExcpectedLevelChanges_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("NumberOfExcpectedLevelChanges");
            }
        }


        /// <summary>
        /// Parameter "BubbleFilter".
        /// Filter
        /// Bubble filter
        /// </summary>
        public Int32? BubbleFilter
        {
            get
            {
                Int32 value;
                if (TryGetValue<Int32>("BubbleFilter", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["BubbleFilter"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "BubbleFilter"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition BubbleFilter_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("BubbleFilter");
            }
        }


        /// <summary>
        /// Returns CompareOption as a Enum of Type CompareOptionOptions.
        /// </summary>
        public CompareOptionOptions CompareOption_Enum
        {
            get
            {
                // This throws when CompareOption is unset. Because the enum starts at 0, an unset
                // value must not be mistaken for EQ.
                return (CompareOptionOptions)Enum.Parse(typeof(CompareOptionOptions), this.CompareOption.ToString());
            }
            set
            {
                // Only the integer is stored, so GEQ is written as 4.
                this.CompareOption = (Int32)value;
            }
        }

        /// <summary>
        /// Parameter "CompareOption".
        /// Compare option
        /// Compare option
        /// </summary>
        public Int32? CompareOption
        {
            get
            {
                Int32 value;
                if (TryGetValue<Int32>("CompareOption", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                base["CompareOption"] = value;
            }
        }


        /// <summary>
        /// This provides an ParameterDefinition object that gives access to metadata information regarding the "CompareOption"
        /// parameter (e.g. type and constraints)
        /// </summary>
        public IParameterDefinition CompareOption_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("CompareOption");
            }
        }


        /// <summary>
        /// These numbers are what CompareOption stores. Reordering or renumbering members changes
        /// the comparison that stored values select.
        /// </summary>
        public enum CompareOptionOptions
        {
            /// <summary>
            /// Unlike the other option enums here, this one starts at 0, so a stored 0 is a real
            /// choice (EQ).
            /// </summary>
            EQ = 0,
            NEQ = 1,
            GT = 2,
            LT = 3,
            GEQ = 4,
            LEQ = 5
        }
    }
}
