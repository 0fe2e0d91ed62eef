using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface descibing objects that can hold stack of items and control their temperature
    /// </summary>
    public interface ITemperatureControlStack : IStack, ITemperatureControl
    {

        /// <summary>
        /// Provides access to the parameter 'MaxTemperature'.
        /// </summary>
        /// <remarks>
        /// Maximum target temperature
        /// </remarks>
        new ParameterAccessor<double> MaxTemperature { get; }
        
        /// <summary>
        /// Provides access to the parameter 'MinTemperature'.
        /// </summary>
        /// <remarks>
        /// Minimum target temperature
        /// </remarks>
        new ParameterAccessor<double> MinTemperature { get; }
        
        /// <summary>
        /// Provides access to the parameter 'StandbyTemperature'.
        /// </summary>
        /// <remarks>
        /// The standby temperature, that is the target temperature when StandbyTempControl is set.
        /// </remarks>
        new ParameterAccessor<double> StandbyTemperature { get; }
        
        /// <summary>
        /// Provides access to the parameter 'TemperatureSetpoint'.
        /// </summary>
        /// <remarks>
        /// Setpoint temperature in °C
        /// </remarks>
        new ParameterAccessor<double> TemperatureSetpoint { get; }
        
        /// <summary>
        /// Provides access to the parameter 'StandbyTempControl'.
        /// </summary>
        /// <remarks>
        /// Standby temperature control:<para/>
        /// - on = TRUE<para/>
        /// - off = FALSE
        /// </remarks>
        new ParameterAccessor<bool> StandbyTempControl { get; }
        
        /// <summary>
        /// Provides access to the parameter 'ActualTemperature'.
        /// </summary>
        /// <remarks>
        /// Actual temperature during a method run
        /// </remarks>
        new ParameterAccessor<double> ActualTemperature { get; }
    }
}
