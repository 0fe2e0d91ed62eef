/*
 * Exposes a robot arm module's stored settings as read-only properties, each looking up its own
 * key through the inherited TryGetValue and returning null when that lookup reports false.
 * Positions come back as EuclideanVector, limits and factors as Quantity, and counters as int?.
 * DefaultStrategy has an _Enum companion that parses the raw int into DefaultStrategyOptions.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The attribute's string and TypeName both hold "RobotArmDescription" and must be kept equal.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.ModuleType, "RobotArmDescription")]
    public class RobotArm : DynamicModule, IRobotArm, IModule, IModuleReference, ICapability
    {
        internal RobotArm()
        {
        }

        public static string TypeName
        {
            get { return "RobotArmDescription"; }
        }

        /// <summary>
        /// Reflection lookup that skips inherited attributes; the [0] index throws if the attribute
        /// is missing.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(RobotArm).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        public EuclideanVector HomePosition
        {
            get
            {
                EuclideanVector value;
                return TryGetValue<EuclideanVector>("HomePosition", out value) ? value : null;
            }
        }

        /// <summary>
        /// HomePositionExplicitlySet and HomePosition are read under separate keys. The getters do
        /// not check one against the other, so a stored HomePosition can come with a false or null
        /// flag.
        /// </summary>
        public bool? HomePositionExplicitlySet
        {
            get
            {
                bool value;
                return TryGetValue<bool>("HomePositionExplicitlySet", out value) ? value : default(bool?);
            }
        }

        public EuclideanVector EjectPosition
        {
            get
            {
                EuclideanVector value;
                return TryGetValue<EuclideanVector>("EjectPosition", out value) ? value : null;
            }
        }

        public Quantity AccelerationFactor
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("AccelerationFactor", out value) ? value : null;
            }
        }

        public Quantity TouchdownCurrent
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("TouchdownCurrent", out value) ? value : null;
            }
        }

        public Quantity MinRetrHeight
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("MinRetrHeight", out value) ? value : null;
            }
        }

        public Quantity SafeRetrHeight
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("SafeRetrHeight", out value) ? value : null;
            }
        }

        /// <summary>
        /// Both counters are returned as stored; nothing here increments them or compares one with
        /// the other.
        /// </summary>
        public int? UnmountFailedCount
        {
            get
            {
                int value;
                return TryGetValue<int>("UnmountFailedCount", out value) ? value : default(int?);
            }
        }

        public int? RetryUnmountCount
        {
            get
            {
                int value;
                return TryGetValue<int>("RetryUnmountCount", out value) ? value : default(int?);
            }
        }

        /// <summary>
        /// DefaultStrategy 3 becomes "3" and parses to Parallel, and 0 parses to Safe. The values 1
        /// and 2 parse to unnamed members, and a null DefaultStrategy makes the parse throw
        /// ArgumentException.
        /// </summary>
        public RobotArm.DefaultStrategyOptions DefaultStrategy_Enum
        {
            get { return (RobotArm.DefaultStrategyOptions)Enum.Parse(typeof(RobotArm.DefaultStrategyOptions), DefaultStrategy.ToString()); }
        }

        public int? DefaultStrategy
        {
            get
            {
                int value;
                return TryGetValue<int>("DefaultStrategy", out value) ? value : default(int?);
            }
        }

        public EuclideanVector ShutdownPosition
        {
            get
            {
                EuclideanVector value;
                return TryGetValue<EuclideanVector>("ShutdownPosition", out value) ? value : null;
            }
        }

        public IModuleReference DefaultWaste
        {
            get
            {
                IModuleReference value;
                return TryGetValue<IModuleReference>("DefaultWaste", out value) ? value : null;
            }
        }

        /// <summary>
        /// Members are listed out of numeric order, and 1 and 2 have no names;
        /// default(DefaultStrategyOptions) is Safe because Safe is 0.
        /// </summary>
        public enum DefaultStrategyOptions
        {
            Parallel = 3,
            Safe = 0,
        };
    }
}
