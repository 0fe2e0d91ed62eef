/*
 * Presents the named values held by a DynamicModule as typed, read-only, nullable properties:
 * positions as EuclideanVector, factors, currents and heights as Quantity, a strategy number with
 * an enum view, and a reference to another module. Every getter passes a fixed key to the base
 * class TryGetValue and returns null when that call reports false. DefaultStrategy_Enum builds on
 * the DefaultStrategy getter and parses its text. No field is kept here, so each read asks the
 * base class afresh.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using System;
    using System.Threading.Tasks;

    [DriverModelObject(DriverModelObjectType.Module, "RobotArmLsiDescription")]
    public class RobotArmLsi : DynamicModule, IRobotArm
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        internal RobotArmLsi() { }

        /// <summary>
        /// Static property Name
        /// </summary>
        public static string TypeName
        {
            get { return "RobotArmLsiDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Reads back the attribute declared on this class itself, since inherit is false. If
            // the attribute above is removed, the [0] index throws.
            get { return typeof(RobotArmLsi).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }


        /// <summary>
        /// The key string is what the base class looks up, so renaming the property leaves the
        /// lookup unchanged, but editing the string changes what is read. When the lookup fails,
        /// the getter yields null.
        /// </summary>
        public EuclideanVector HomePosition
        {
            get
            {
                EuclideanVector result;
                if (this.TryGetValue("HomePosition", out result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// This has three states: true, false, or null when the lookup fails. Callers should not
        /// read null as false.
        /// </summary>
        public bool? HomePositionExplicitlySet
        {
            get
            {
                bool result;
                if (this.TryGetValue("HomePositionExplicitlySet", out result))
                {
                    return result;
                }
                return null;
            }
        }
        public EuclideanVector EjectPosition
        {
            get
            {
                EuclideanVector result;
                if (this.TryGetValue("EjectPosition", out result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity AccelerationFactor
        {
            get
            {
                Quantity result;
                if (this.TryGetValue("AccelerationFactor", out result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity TouchdownCurrent
        {
            get
            {
                Quantity result;
                if (this.TryGetValue("TouchdownCurrent", out result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity MinRetrHeight
        {
            get
            {
                Quantity result;
                if (this.TryGetValue("MinRetrHeight", out result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity SafeRetrHeight
        {
            get
            {
                Quantity result;
                if (this.TryGetValue("SafeRetrHeight", out result))
                {
                    return result;
                }
                return null;
            }
        }


        /// <summary>
        /// Enumeration options for DefaultStrategy
        /// </summary>
        public enum DefaultStrategyOptions
        {
            /// <summary>
            /// Only 0 and 3 are named. DefaultStrategy_Enum maps the stored integer by its number,
            /// so these values must equal the numbers stored under DefaultStrategy.
            /// </summary>
            Safe = 0,
            Parallel = 3,
        }

        /// <summary>
        /// Gets enumeration value for DefaultStrategy
        /// </summary>
        public DefaultStrategyOptions DefaultStrategy_Enum
        {
            // Goes from int? to text to enum. A stored 3 becomes "3" and parses to Parallel. An
            // unnamed number such as 1 still parses and yields an enum value with no name. A null
            // DefaultStrategy leaves no number to parse, and Enum.Parse throws ArgumentException.
            get { return (DefaultStrategyOptions)Enum.Parse(typeof(DefaultStrategyOptions), this.DefaultStrategy.ToString()); }
        }

        /// <summary>
        /// This is the raw integer behind DefaultStrategy_Enum, and each read of that property
        /// calls this getter again. Null means the lookup failed and is distinct from a stored 0,
        /// which is Safe.
        /// </summary>
        public int ?DefaultStrategy
        {
            get
            {
                int result;
                if (this.TryGetValue("DefaultStrategy", out result))
                {
                    return result;
                }
                return null;
            }
        }
        public EuclideanVector ShutdownPosition
        {
            get
            {
                EuclideanVector result;
                if (this.TryGetValue("ShutdownPosition", out result))
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// The reference is returned exactly as the lookup gives it. This getter does not resolve
        /// it to a module.
        /// </summary>
        public IModuleReference DefaultWaste
        {
            get
            {
                IModuleReference result;
                if (this.TryGetValue("DefaultWaste", out result))
                {
                    return result;
                }
                return null;
            }
        }

    }
}
