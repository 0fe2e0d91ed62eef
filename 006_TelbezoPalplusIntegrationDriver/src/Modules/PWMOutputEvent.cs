/*
 * Reads a PWM output event's enable flag and output voltage from the inherited DynamicModule
 * store. Both getters follow the same pattern: TryGetValue with a literal key and a typed out
 * variable, returning the value on success and null otherwise. The class attribute and TypeName
 * carry the same description string as two separate literals.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    [DriverModelObject(DriverModelObjectType.Description, "PWMOutputEventDescription")]
    public class PWMOutputEvent : DynamicModule
    {
        internal PWMOutputEvent()
        {
        }

        public static string TypeName => "PWMOutputEventDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Throws IndexOutOfRangeException if the class loses its DriverModelObject
                // attribute.
                return (typeof(PWMOutputEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        /// <summary>
        /// Enable the Digital Output
        /// </summary>
        public bool? SignalOn
        {
            get
            {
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
                // No unit conversion happens here, so the [V] in the summary is not enforced by
                // this getter.
                if (TryGetValue("OutputVoltage", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }
    }
}
