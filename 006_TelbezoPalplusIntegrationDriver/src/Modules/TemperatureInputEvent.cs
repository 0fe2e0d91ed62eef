/*
 * Wraps a temperature input event that holds a single Temperature value in the inherited
 * DynamicModule store. The getter passes the key to TryGetValue and returns the Quantity found, or
 * null when the call reports false; the [°C] in its summary is not converted or checked here.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    [DriverModelObject(DriverModelObjectType.Description, "TemperatureInputEventDescription")]
    public class TemperatureInputEvent : DynamicModule
    {
        internal TemperatureInputEvent()
        {
        }

        public static string TypeName => "TemperatureInputEventDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Throws IndexOutOfRangeException if the class loses its DriverModelObject
                // attribute.
                return (typeof(TemperatureInputEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        /// <summary>
        /// Actual temperature in [°C]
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
    }
}
