/*
 * Presents a digital output event's two switches, SignalOn and LowActive, as bool? values read
 * from the inherited DynamicModule store. Each getter passes its key to TryGetValue and yields
 * null when that call reports false, which gives three states: true, false or unset. The internal
 * constructor keeps creation with new inside this assembly.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    [DriverModelObject(DriverModelObjectType.Description, "DigitalOutputEventDescription")]
    public class DigitalOutputEvent : DynamicModule
    {
        internal DigitalOutputEvent()
        {
        }

        public static string TypeName => "DigitalOutputEventDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(DigitalOutputEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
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
                    // A stored false comes back as false, and only a failed lookup gives null.
                    return new bool?(result);
                }
                return null;
            }
        }

        /// <summary>
        /// Set 1 if the digital signal is inverted
        /// </summary>
        public bool? LowActive
        {
            get
            {
                if (TryGetValue("LowActive", out bool result))
                {
                    // Read under its own key and independently of SignalOn, so either flag may be
                    // unset while the other holds a value.
                    return new bool?(result);
                }
                return null;
            }
        }
    }
}
