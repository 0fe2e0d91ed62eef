/*
 * Wraps a standard wash station capability behind IWashStation, with the same Type, WashVialCount
 * and MaxIndex keys as LargeVolumeWashStation. Each getter hands its key to the inherited
 * TryGetValue and returns null when nothing is stored, and TypeName reads the DriverModelObject
 * attribute by reflection.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Capability, "StandardWashStationDescription")]
    public class StandardWashStation : DirectModule, IWashStation
    {
        /// <summary>
        /// Internal constructor; only this assembly builds instances.
        /// </summary>
        internal StandardWashStation()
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
                // Reflection runs on every TypeName read, and inherit false ignores attributes on
                // base classes.
                return Attribute.GetCustomAttribute(typeof(StandardWashStation),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }

        // Properties
        /// <summary>Gets the Type value from the driver data store.</summary>
        public string Type
        {
            get
            {
                string __value;
                // Type is a plain string read by key; null means the Type entry is absent.
                if (TryGetValue("Type", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the WashVialCount value from the driver data store.</summary>
        public int? WashVialCount
        {
            get
            {
                int __value;
                // int? separates an absent WashVialCount (null) from a stored count of 0.
                if (TryGetValue("WashVialCount", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the MaxIndex value from the driver data store.</summary>
        public int? MaxIndex
        {
            get
            {
                int __value;
                // Same rule for MaxIndex: a missing key returns null, never 0.
                if (TryGetValue("MaxIndex", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
    }
}
