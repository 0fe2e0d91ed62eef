/*
 * Wraps a module of the "WasteVialDescription" type that implements IWaste and IWasteTarget. It
 * offers the same property set as the vial-like reservoir module: an index limit, volume,
 * geometry, penetration depths and speeds, a Z tolerance and a vial type reference. Every getter
 * reads its value with TryGetValue under a fixed key and returns null if the lookup fails. There
 * are no fields, and construction is limited to this assembly.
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
    /// TypeName repeats this description literal, so keep the two strings identical when editing
    /// either one.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "WasteVialDescription")]
    public class WasteVial : DynamicModule, IWaste, IWasteTarget
    {
        /// <summary>
        /// The constructor is internal and empty, so no values are assigned at creation.
        /// </summary>
        internal WasteVial()
        {
        }

        /// <summary>
        /// Static access to the model type name, usable without an instance.
        /// </summary>
        public static string TypeName { get { return "WasteVialDescription"; } }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // With inherit false, only the attribute on WasteVial counts. Indexing [0] depends
                // on that attribute being present.
                return typeof(WasteVial).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        public Int32? MaxIndex
        {
            get
            {
                Int32 value;
                // The int is widened to Int32? only on success. For example, a stored 10 returns
                // 10, while a missing key returns null.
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
                // The Quantity getters from here on share one pattern and differ only in key. A
                // wrong literal makes a getter return null on every call.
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
                // Nothing here relates this maximum to DefNdlPenetrDepth or enforces their order.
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
                // Callers must handle null when the tolerance cannot be read, since no default is
                // supplied.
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
        /// Returns a reference to another module, not its values. Following it is left to the
        /// caller.
        /// </summary>
        public IModuleReference VialType
        {
            get
            {
                IModuleReference value;
                // A failed lookup yields null rather than an empty reference.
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
