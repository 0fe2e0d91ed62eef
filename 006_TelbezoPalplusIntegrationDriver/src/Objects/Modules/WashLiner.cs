using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    /// <summary>
    /// Registers this wrapper as a module; it holds needle penetration values as Quantity
    /// objects, which keep their stored units.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "WashLinerDescription")]
    public class WashLiner : DirectModule, IWashLiner
    {
        /// <summary>
        /// Internal, so only this assembly creates instances.
        /// </summary>
        internal WashLiner()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Reads only this class's own DriverModelObject attribute (inherit is false); TypeName
        /// depends on it.
        /// </summary>
        static DriverModelObjectAttribute Metadata
        {
            get
            {
                return Attribute.GetCustomAttribute(typeof(WashLiner),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }

        // Properties
        /// <summary>Gets the MaxIndex value from the driver data store.</summary>
        public int? MaxIndex
        {
            get
            {
                int __value;
                if (TryGetValue("MaxIndex", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the Index value from the driver data store.</summary>
        public int? Index
        {
            get
            {
                int __value;
                // Null when unset, which is different from an index of 0.
                if (TryGetValue("Index", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the ZTolerance value from the driver data store.</summary>
        public Quantity ZTolerance
        {
            get
            {
                Quantity __value;
                if (TryGetValue("ZTolerance", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the PenetrationSpeed value from the driver data store.</summary>
        public Quantity PenetrationSpeed
        {
            get
            {
                Quantity __value;
                if (TryGetValue("PenetrationSpeed", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the DepenetrationSpeed value from the driver data store.</summary>
        public Quantity DepenetrationSpeed
        {
            get
            {
                Quantity __value;
                if (TryGetValue("DepenetrationSpeed", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the MaxNdlPenetrDepth value from the driver data store.</summary>
        public Quantity MaxNdlPenetrDepth
        {
            get
            {
                Quantity __value;
                // Each depth is read on its own; this getter does not check it against
                // DefNdlPenetrDepth.
                if (TryGetValue("MaxNdlPenetrDepth", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the DefNdlPenetrDepth value from the driver data store.</summary>
        public Quantity DefNdlPenetrDepth
        {
            get
            {
                Quantity __value;
                if (TryGetValue("DefNdlPenetrDepth", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
    }
}
