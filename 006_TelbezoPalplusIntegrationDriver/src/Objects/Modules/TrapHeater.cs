/*
 * Gives read-only access to a trap heater module's actual, maximum and standby temperatures as
 * Quantity values over DirectModule. Each getter is a single TryGetValue lookup under a literal
 * key, and a failed lookup yields null instead of an exception.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Module,
    "TrapHeaterDescription")]
    public class TrapHeater : DirectModule, ITemperatureControl
    {
        /// <summary>
        /// Internal, so only code inside this assembly can create a TrapHeater.
        /// </summary>
        internal TrapHeater()
        {
        }

        public static string TypeName { get { return Metadata.Name; } }

        static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on every TypeName read. The [0] index exists because one
                // DriverModelObjectAttribute is declared on this class.
                return (typeof(TrapHeater).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0] as DriverModelObjectAttribute;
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
