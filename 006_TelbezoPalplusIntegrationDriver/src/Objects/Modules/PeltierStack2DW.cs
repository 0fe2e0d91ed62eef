/*
 * Wraps a stack capability that also implements ITemperatureControl; its two temperature keys
 * match those of FiberConditioningStation. Each getter reads one fixed key through the inherited
 * TryGetValue and returns null when it is absent, and TypeName reads the DriverModelObject
 * attribute by reflection.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Capability, "PeltierStack2DWDescription")]
    public class PeltierStack2DW : DirectModule, IStack, ITemperatureControl
    {
        /// <summary>
        /// Internal constructor; instances come only from this assembly.
        /// </summary>
        internal PeltierStack2DW()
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
                return Attribute.GetCustomAttribute(typeof(PeltierStack2DW),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }

        // Properties
        /// <summary>Gets the ActualTemperature value from the driver data store.</summary>
        public Quantity ActualTemperature
        {
            get
            {
                Quantity __value;
                // Quantity has to be a reference type for return null to compile, so a missing
                // temperature arrives as a null object and callers must check it before use.
                if (TryGetValue("ActualTemperature", out __value))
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
                // Same miss rule: an absent StandbyTemperature gives null.
                return null;
            }
        }
    }
}
