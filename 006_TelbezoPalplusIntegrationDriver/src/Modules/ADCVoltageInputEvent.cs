/*
 * Exposes read-only typed values of an ADC voltage input event that lives in a DynamicModule. Each
 * property passes a fixed key string and an out variable of its own type to the inherited
 * TryGetValue, and returns null when that call reports false. The description name appears twice
 * as separate literals, once in the class attribute and once in TypeName.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using System;

    [DriverModelObject(DriverModelObjectType.Description, "ADCVoltageInputEventDescription")]
    public class ADCVoltageInputEvent : DynamicModule
    {
        internal ADCVoltageInputEvent()
        {
        }

        public static string TypeName => "ADCVoltageInputEventDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reflects only over attributes declared on this class (inherit is false), and
                // indexing [0] throws if the DriverModelObject attribute is ever removed.
                return (typeof(ADCVoltageInputEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        /// <summary>
        /// Actual Analog - Digital - Converter value
        /// </summary>
        public int? ADCValue
        {
            get
            {
                if (TryGetValue("ADCValue", out int result))
                {
                    // The value is wrapped as int?, so a stored 0 stays distinct from a failed
                    // lookup, which gives null.
                    return new int?(result);
                }
                return null;
            }
        }

        /// <summary>
        /// Actual voltage value in [mV]
        /// </summary>
        public Quantity Voltage
        {
            get
            {
                if (TryGetValue("Voltage", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }
    }
}
