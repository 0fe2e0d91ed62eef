/*
 * Wraps a syringe heater module so its actual, maximum and standby temperatures can be read as
 * Quantity values on top of DirectModule. Each property makes one TryGetValue call with a string
 * key and turns a failed call into null, so callers check for null rather than catch an exception.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Module,
    "SyringeHeaterDescription")]
    public class SyringeHeater : DirectModule, ITemperatureControl
    {
        internal SyringeHeater()
        {
        }

        public static string TypeName { get { return Metadata.Name; } }

        static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on each TypeName access. Index 0 is in range because exactly one
                // DriverModelObjectAttribute is declared directly on this class, and passing false
                // leaves inherited attributes out.
                return (typeof(SyringeHeater).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0] as DriverModelObjectAttribute;
            }
        }

        public Quantity ActualTemperature
        {
            get { if (this.TryGetValue<Quantity>("ActualTemperature", out var value)) { return value; } else { return null; } }
        }

        public Quantity MaxTemperature
        {
            get { if (this.TryGetValue<Quantity>("MaxTemperature", out var value)) { return value; } else { return null; } }
        }

        public Quantity StandbyTemperature
        {
            get { if (this.TryGetValue<Quantity>("StandbyTemperature", out var value)) { return value; } else { return null; } }
        }
    }
}
