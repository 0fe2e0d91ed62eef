/*
 * Reads an analog input signal's fields from the inherited DynamicModule store: a source module
 * reference, temperature and voltage as Quantity objects, and the raw ADC count as int?. Every
 * getter calls TryGetValue with a literal key and the property's type, and returns the value found
 * or null whenever TryGetValue returns false. The class also implements IChangeableParamSet,
 * IModule, IModuleReference and ICapability, so it can stand wherever those are expected.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using System;

    [DriverModelObject(DriverModelObjectType.Description, "AnalogInputSignalDescription")]
    public class AnalogInputSignal : DynamicModule, IChangeableParamSet, IModule, IModuleReference, ICapability
    {
        internal AnalogInputSignal()
        {
        }

        public static string TypeName => "AnalogInputSignalDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Looks at attributes declared directly on this class, and [0] throws
                // IndexOutOfRangeException if the DriverModelObject attribute is missing.
                return (typeof(AnalogInputSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        public IModuleReference Source
        {
            get
            {
                // Returns the referenced module object as stored, with no check of its concrete
                // type, or null when TryGetValue fails.
                if (TryGetValue("Source", out IModuleReference result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Temperature value in [°C]
        /// </summary>
        public Quantity Temperature
        {
            get
            {
                if (TryGetValue("Temperature", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Signal Voltage in [mV]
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

        /// <summary>
        /// Analog to Digital Convert of the Voltage
        /// </summary>
        public int? ADCValue
        {
            get
            {
                // A stored 0 comes back as 0, and only a failed lookup yields null.
                if (TryGetValue("ADCValue", out int result))
                {
                    return new int?(result);
                }
                return null;
            }
        }
    }
}
