/*
 * Describes an "LcInjectorTypeDescription" module: a definition carrying flags, motion speeds,
 * tolerances, penetration depths, a sealing force and an index limit. Each property is a read-only
 * view over TryGetValue with a fixed key. The getter returns null whenever the lookup fails.
 * Unlike the injector modules, this class derives from DynamicModule alone and implements no
 * further interfaces. It declares no fields, and only code in this assembly can create it.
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
    /// Must match the literal in TypeName. Both name the same model type, but they are maintained
    /// separately.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "LcInjectorTypeDescription")]
    public class LcInjectorType : DynamicModule
    {
        /// <summary>
        /// An empty internal constructor, so values are never set at construction time.
        /// </summary>
        internal LcInjectorType()
        {
        }

        /// <summary>
        /// Gives the model type name statically, without reading the attribute.
        /// </summary>
        public static string TypeName { get { return "LcInjectorTypeDescription"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // The false argument excludes inherited attributes, and [0] assumes the attribute
                // on this class exists.
                return typeof(LcInjectorType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        /// <summary>
        /// Indicates if the definition is immutable or not. The definition can be set to immutable if the property is called.
        /// </summary>
        public Boolean? IsImmutable
        {
            get
            {
                Boolean value;
                // The nullable result has three states: a stored true, a stored false, and null
                // when the key cannot be read. Callers testing with == true treat null like false.
                if (TryGetValue<Boolean>("IsImmutable", out value))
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
        /// Indicates if the definition is embedded resource or not.
        /// </summary>
        public Boolean? IsEmbeddedResource
        {
            get
            {
                Boolean value;
                // This is read independently of IsImmutable. Either flag may be null while the
                // other has a value.
                if (TryGetValue<Boolean>("IsEmbeddedResource", out value))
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
                // Returns the stored Quantity as-is when the lookup succeeds, and null otherwise.
                // The same holds for the speed and depth getters that follow.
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

        public Quantity DefNdlPenetrDepth
        {
            get
            {
                Quantity value;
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

        public Quantity SealingForce
        {
            get
            {
                Quantity value;
                // Has the same key-based pattern as the other Quantity getters. A typo in the
                // literal would make it return null on every call.
                if (TryGetValue<Quantity>("SealingForce", out value))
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
                // The value arrives as a plain Int32 and is returned through Int32?. For example,
                // a stored 3 gives 3 and a failed lookup gives null.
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
    }
}
