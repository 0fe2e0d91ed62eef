using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: Temperature controller modules provide the opportunity to control the temperature of other modules. For this, the module
    /// needs a temperature sensor to control the set temperature.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "ITemperatureControl")]
    public interface ITemperatureControl : IModule
    {
        /// <summary>
        /// Maximum operating temperature value.
        /// </summary>
        Quantity MaxTemperature { get; }

        /// <summary>
        /// Minimum operating temperature value.
        /// </summary>
        Quantity MinTemperature { get; }

        /// <summary>
        /// Temperature setting used for standby temperature control.
        /// </summary>
        Quantity StandbyTemperature { get; }

        /// <summary>
        /// Temperature control target value.
        /// </summary>
        Quantity TemperatureSetpoint { get; }

        /// <summary>
        /// The standby temperature control is enabled if this value is true.
        /// </summary>
        bool? StandbyTempControl { get; }

        /// <summary>
        /// The actual temperature of the object. If the value is negative, then the driver was not yet able to read the actual temperature of the object.
        /// </summary>
        Quantity ActualTemperature { get; }
    }
}
