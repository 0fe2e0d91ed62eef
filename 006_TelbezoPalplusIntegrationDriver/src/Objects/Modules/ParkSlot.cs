/*
 * Wraps a park slot capability behind IParkSlot, the same interface ChangeSlot implements. Beside
 * the shared ParkStationName and Tool keys, it adds ToolPresent. Each getter reads its fixed key
 * through the inherited TryGetValue and returns null when the key is absent, and TypeName reads
 * the DriverModelObject attribute by reflection.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Capability, "ParkSlotDescription")]
    public class ParkSlot : DirectModule, IParkSlot
    {
        internal ParkSlot()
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
                // Reflection runs on every call, and inherit false limits it to this class's own
                // attribute.
                return Attribute.GetCustomAttribute(typeof(ParkSlot),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }

        // Properties
        /// <summary>Gets the ParkStationName value from the driver data store.</summary>
        public string ParkStationName
        {
            get
            {
                string __value;
                // A null name means only that no ParkStationName entry was found.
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
        /// <summary>Gets the ToolPresent value from the driver data store.</summary>
        public bool? ToolPresent
        {
            // bool? gives three states: true, false, or null when no ToolPresent entry is stored,
            // so a missing value is not read as false.
            get
            {
                bool __value;
                if (TryGetValue("ToolPresent", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
    }
}
