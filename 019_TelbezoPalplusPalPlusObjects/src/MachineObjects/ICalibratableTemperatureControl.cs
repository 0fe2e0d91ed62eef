using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base.ParameterFramework;

    /// <summary>
    /// Interface definition for ICalibratableTemperatureControl capability
    /// </summary>
    public interface ICalibratableTemperatureControl : ITemperatureControl
    {
        /// <summary>
        /// Provides access to the parameter 'TemperatureSensorGain'.
        /// </summary>
        /// <remarks>
        /// Multiplication factor for temperature sensor, to adjust temperature when sensor (or relay)<para/>
        /// is out of calibration
        /// </remarks>
        ParameterAccessor<double> TemperatureSensorGain { get; }

        /// <summary>
        /// Provides access to the parameter 'TemperatureSensorOffset'.
        /// </summary>
        /// <remarks>
        /// Adding factor for temperature sensor, to adjust temperature when sensor (or relay)<para/>
        /// is out of calibration
        /// </remarks>
        ParameterAccessor<double> TemperatureSensorOffset { get; }

        /// <summary>
        /// Provides access to the parameter 'CalibrationTemperature1'.
        /// </summary>
        /// <remarks>
        /// Temperature value in calibration point 1.<para/>
        /// This parameter is not meant to be set by a method or external driver - this is only an internal<para/>
        /// parameter for external device drivers.
        /// </remarks>
        ParameterAccessor<double> CalibrationTemperature1 { get; }

        /// <summary>
        /// Provides access to the parameter 'CalibrationTemperature2'.
        /// </summary>
        /// <remarks>
        /// Temperature value in calibration point 2.<para/>
        /// This parameter is not meant to be set by a method or external driver - this is only an internal<para/>
        /// parameter for external device drivers.
        /// </remarks>
        ParameterAccessor<double> CalibrationTemperature2 { get; }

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
