/*
 * Wraps a wash station capability whose settings are read from the inherited store. Each property
 * passes its own fixed key to TryGetValue and turns a miss into null. TypeName gives the name in
 * the class's DriverModelObject attribute, read by reflection on each call.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Capability, "FastWashStationDescription")]
    public class FastWashStation : DirectModule, IFastWashStation
    {
        internal FastWashStation()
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
                return Attribute.GetCustomAttribute(typeof(FastWashStation),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }

        // Properties
        /// <summary>Gets the WashVialCount value from the driver data store.</summary>
        public int? WashVialCount
        {
            // Nullable, so callers can tell an absent key (null) from a stored count of 0.
            get
            {
                int __value;
                if (TryGetValue("WashVialCount", out __value))
                {
                    return __value;
                }
                // Returning null here, not __value, keeps a missing entry distinct from a real 0.
                return null;
            }
        }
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
        /// <summary>Gets the Type value from the driver data store.</summary>
        public string Type
        {
            // The key text must match the store key exactly; renaming the property does not change
            // which entry is read.
            get
            {
                string __value;
                if (TryGetValue("Type", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
    }
}
