using Telbezo.Palplus.Base.Units;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ITemperatureControl capability
    /// </summary>
    public interface ITemperatureControl : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
        /// <summary>
        /// Provides access to the parameter 'MaxTemperature'.
        /// </summary>
        /// <remarks>
        /// Maximum target temperature
        /// </remarks>
        ParameterAccessor<double> MaxTemperature { get; }

        /// <summary>
        /// Provides access to the parameter 'MinTemperature'.
        /// </summary>
        /// <remarks>
        /// Minimum target temperature
        /// </remarks>
        ParameterAccessor<double> MinTemperature { get; }

        /// <summary>
        /// Provides access to the parameter 'StandbyTemperature'.
        /// </summary>
        /// <remarks>
        /// The standby temperature, that is the target temperature when StandbyTempControl is set.
        /// </remarks>
        ParameterAccessor<double> StandbyTemperature { get; }

        /// <summary>
        /// Provides access to the parameter 'TemperatureSetpoint'.
        /// </summary>
        /// <remarks>
        /// Setpoint temperature in °C
        /// </remarks>
        ParameterAccessor<double> TemperatureSetpoint { get; }

        /// <summary>
        /// Provides access to the parameter 'StandbyTempControl'.
        /// </summary>
        /// <remarks>
        /// Standby temperature control:<para/>
        /// - on = TRUE<para/>
        /// - off = FALSE
        /// </remarks>
        ParameterAccessor<bool> StandbyTempControl { get; }

        /// <summary>
        /// Provides access to the parameter 'ActualTemperature'.
        /// </summary>
        /// <remarks>
        /// Actual temperature during a method run
        /// </remarks>
        ParameterAccessor<double> ActualTemperature { get; }
    }
}
