/*
 * Wraps a module of the "ReservoirDescription" type that implements IVial. It exposes volume,
 * geometry, needle depths, speeds, a Z tolerance and a reference to a vial type as read-only
 * properties. Each getter asks TryGetValue for the value under a fixed string key and returns null
 * when the lookup fails. The class declares no fields, and its values all come from those lookups.
 */
using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The description string here and the literal returned by TypeName are separate copies, so
    /// both must change together.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ReservoirDescription")]
    public class Reservoir : DynamicModule, IVial
    {
        /// <summary>
        /// Empty and internal, so instances come from within this assembly and start with no values
        /// set by this class.
        /// </summary>
        internal Reservoir()
        {
        }

        /// <summary>
        /// Supplies the model type name without reflection or an instance.
        /// </summary>
        public static string TypeName { get { return "ReservoirDescription"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Only attributes declared on Reservoir itself are returned, because inherit is
                // false. Element [0] exists only while the class attribute remains.
                return typeof(Reservoir).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        /// <summary>
        /// Maximum index for module definition
        /// </summary>
        public Int32? MaxIndex
        {
            get
            {
                Int32 value;
                // A successful lookup of 0 returns 0, not null. Null means only that the key could
                // not be read.
                if (TryGetValue<Int32>("MaxIndex", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity Volume
        {
            get
            {
                Quantity value;
                // Volume, Diameter and Height are read separately. No code here derives one from
                // the others or checks that they agree.
                if (TryGetValue<Quantity>("Volume", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity MaxNdlPenetrDepth
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("MaxNdlPenetrDepth", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity DefNdlPenetrDepth
        {
            get
            {
                Quantity value;
                // No fallback to MaxNdlPenetrDepth or any other value is made when this lookup
                // fails.
                if (TryGetValue<Quantity>("DefNdlPenetrDepth", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity PenetrationSpeed
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("PenetrationSpeed", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity DepenetrationSpeed
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("DepenetrationSpeed", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity ZTolerance
        {
            get
            {
                Quantity value;
                // The same null-on-failure rule applies here as in the other Quantity getters.
                if (TryGetValue<Quantity>("ZTolerance", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity Diameter
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("Diameter", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity Height
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("Height", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Returns an IModuleReference rather than a module, so a caller must resolve it to reach
        /// the vial type's own values.
        /// </summary>
        public IModuleReference VialType
        {
            get
            {
                IModuleReference value;
                // The reference is passed back exactly as the lookup provides it, and null is
                // returned when the key cannot be read.
                if (TryGetValue<IModuleReference>("VialType", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
