/*
 * Presents a driver module of the "ArrowInjectorDescription" model type as read-only, typed
 * properties. Each getter asks TryGetValue for the value stored under a fixed string key. It hands
 * that value back when the lookup succeeds and returns null when it fails, so callers see a
 * missing setting as null rather than a default. The class declares no fields. Code outside this
 * assembly cannot construct it.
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
    /// The description name here is repeated as a separate literal in TypeName, and no code ties
    /// the two together. A change to one must be copied to the other by hand.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ArrowInjectorDescription")]
    public class ArrowInjector : DynamicModule, IInjector, IConditioningStation, IMinPenetrationDepthTarget
    {
        /// <summary>
        /// Takes no arguments and sets nothing, so every property value comes from the keyed
        /// lookup, never from this constructor.
        /// </summary>
        internal ArrowInjector()
        {
        }

        /// <summary>
        /// Returns the same string as the attribute above, as a static value that needs no instance
        /// or reflection.
        /// </summary>
        public static string TypeName { get { return "ArrowInjectorDescription"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Passing false counts only attributes declared directly on ArrowInjector, not
                // inherited ones. Indexing [0] depends on the attribute at the class declaration
                // being present; without it, this getter would throw instead of returning null.
                return typeof(ArrowInjector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        /// <summary>
        /// Syringe type like Arrow or OC. It will be used for shadow calculation in ONE script
        /// </summary>
        public String Type
        {
            get
            {
                String value;
                // The key string is matched on its own and is separate from the property name.
                // Renaming the property leaves the lookup key unchanged, and editing the literal
                // changes which stored value is read.
                if (TryGetValue<String>("Type", out value))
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
        /// Maximum index for module definition
        /// </summary>
        public Int32? MaxIndex
        {
            get
            {
                Int32 value;
                // The nullable return separates "not set" from zero. A stored 0 comes back as 0,
                // while a failed lookup comes back as null.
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

        public Quantity PenetrationSpeed
        {
            get
            {
                Quantity value;
                // Quantity is a reference type here, so the failure branch can return null
                // directly. The same pattern repeats for every Quantity property below.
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

        public Quantity PositionTolerance
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("PositionTolerance", out value))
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
        /// The default needle penetration depth. This value is used if the PenetrationDepth 
        /// method argument is not defined.
        /// </summary>
        public Quantity DefNdlPenetrDepth
        {
            get
            {
                Quantity value;
                // Callers that need a depth when this returns null must supply their own value,
                // because this getter adds no fallback.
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

        public Quantity MinNdlPenetrDepth
        {
            get
            {
                Quantity value;
                // Reads its value independently of MaxNdlPenetrDepth and DefNdlPenetrDepth. No
                // code here checks that minimum, default and maximum are in order.
                if (TryGetValue<Quantity>("MinNdlPenetrDepth", out value))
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
