/*
 * Exposes one capability entry of the driver model as a read-only object. The DriverModelObject
 * attribute registers the class, TypeName reads that attribute back by reflection, and each
 * property passes its own fixed key to the inherited TryGetValue, returning null when the key is
 * absent.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Capability, "ChangeSlotDescription")]
    public class ChangeSlot : DirectModule, IParkSlot
    {
        /// <summary>
        /// Internal, so only code in this assembly can create instances; the values come from the
        /// inherited store, not from arguments.
        /// </summary>
        internal ChangeSlot()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Looked up again on every call with no caching; inherit false limits the search
                // to attributes declared on this class itself.
                return Attribute.GetCustomAttribute(typeof(ChangeSlot),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }

        // Properties
        /// <summary>Gets the ParkStationName value from the driver data store.</summary>
        public string ParkStationName
        {
            get
            {
                string __value;
                if (TryGetValue("ParkStationName", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the Tool value from the driver data store.</summary>
        public IModuleReference Tool
        {
            get
            {
                IModuleReference __value;
                if (TryGetValue("Tool", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
    }
}
