/*
 * Wraps a conditioning station capability that also implements ITemperatureControl, so it carries
 * the same ActualTemperature and StandbyTemperature keys as PeltierStack2DW. Each property reads
 * one fixed key through the inherited TryGetValue and returns null when the key is absent.
 * TypeName reads the DriverModelObject attribute by reflection.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Capability, "FiberConditioningStationDescription")]
    public class FiberConditioningStation : DirectModule, ITemperatureControl, IConditioningStation
    {
        /// <summary>
        /// Internal constructor: instances are built only inside this assembly, and all state lives
        /// in the inherited store.
        /// </summary>
        internal FiberConditioningStation()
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
                return Attribute.GetCustomAttribute(typeof(FiberConditioningStation),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }

        // Properties
        /// <summary>Gets the ActualTemperature value from the driver data store.</summary>
        public Quantity ActualTemperature
        {
            get
            {
                // Quantity must be a reference type for return null to compile, so unlike MaxIndex
                // no nullable wrapper is needed.
                Quantity __value;
                if (TryGetValue("ActualTemperature", out __value))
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
                // int? keeps an absent MaxIndex (null) apart from a stored 0.
                int __value;
                if (TryGetValue("MaxIndex", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the StandbyTemperature value from the driver data store.</summary>
        public Quantity StandbyTemperature
        {
            get
            {
                Quantity __value;
                if (TryGetValue("StandbyTemperature", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
    }
}
