/*
 * Reads a voltage output event's parameters from the inherited DynamicModule store: an enable
 * flag, the output voltage, a burst voltage and duration, a power-off timeout and a current limit.
 * Every getter passes its literal key and the property's type to TryGetValue and returns null when
 * that call reports false. The first two properties use the same keys as PWMOutputEvent, and the
 * last four are read only here.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    [DriverModelObject(DriverModelObjectType.Description, "VoltageOutputEventDescription")]
    public class VoltageOutputEvent : DynamicModule
    {
        internal VoltageOutputEvent()
        {
        }

        public static string TypeName => "VoltageOutputEventDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reflects over this class's own attributes, and [0] throws if the
                // DriverModelObject attribute is missing.
                return (typeof(VoltageOutputEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        /// <summary>
        /// Enable the Digital Output
        /// </summary>
        public bool? SignalOn
        {
            get
            {
                // Three-state: true or false as stored, or null when TryGetValue fails.
                if (TryGetValue("SignalOn", out bool result))
                {
                    return new bool?(result);
                }
                return null;
            }
        }

        /// <summary>
        /// Output voltage in [V]
        /// </summary>
        public Quantity OutputVoltage
        {
            get
            {
                // No range or unit check is made here, so the stored Quantity is returned as it
                // is, or null.
                if (TryGetValue("OutputVoltage", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Existing, but not specified yet
        /// </summary>
        public Quantity OutputBurstVoltage
        {
            get
            {
                // Burst voltage and burst duration use separate keys, so one may be present
                // without the other, and nothing here pairs them.
                if (TryGetValue("OutputBurstVoltage", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Existing, but not specified yet
        /// </summary>
        public Quantity OutputBurstDuration
        {
            get
            {
                if (TryGetValue("OutputBurstDuration", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Existing, but not specified yet
        /// </summary>
        public Quantity TimeoutToPowerOff
        {
            get
            {
                // Whatever Quantity the store holds is returned, including a zero value; only a
                // failed lookup becomes null.
                if (TryGetValue("TimeoutToPowerOff", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Existing, but not specified yet
        /// </summary>
        public Quantity CurrentLimit
        {
            get
            {
                // Uses the same key name as TemperatureControlEvent's CurrentLimit, but each
                // instance reads it from its own store.
                if (TryGetValue("CurrentLimit", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }
    }
}
