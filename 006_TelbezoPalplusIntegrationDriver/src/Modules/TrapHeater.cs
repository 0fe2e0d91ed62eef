namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    /// <summary>
    /// A module description created for TrapHeaterDescription
    /// 
    ///
    ///
    ///
    /// TrapHeater description
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "TrapHeaterDescription")]
    public class TrapHeater : DynamicModule, ITemperatureControl
    {
        /// <summary>
        /// Prevents a default instance of the TrapHeater class from being created.
        /// </summary>
        internal TrapHeater()
        {
        }

        /// <summary>
        /// Gets the type name of the TrapHeater
        /// </summary>
        public static string TypeName => "TrapHeaterDescription";

        /// <summary>
        /// Gets the Metadata of an object
        /// </summary>
        private static DriverModelObjectAttribute Metadata => typeof(TrapHeater).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

        /// <summary>
        /// Gets the MaxTemperature value or null if not assigned. This property can return with null if assertion fails for the value.
        /// <para>
        /// <b>Quantity description from Palplus: </b>
        /// <br/>
        /// Max possible temperature setpoint, not the maximum trap temperature.
        /// </para>
        /// </summary>
        public Quantity MaxTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // This is the upper bound for a setpoint, not a reading of the trap. Compare
                // TemperatureSetpoint against it, not ActualTemperature.
                if (this.TryGetValue<Quantity>("MaxTemperature", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the MinTemperature value or null if not assigned. This property can return with null if assertion fails for the value.
        /// <para>
        /// <b>Quantity description from Palplus: </b>
        /// <br/>
        /// Min possible temperature setpoint, not the minimum trap temperature.
        /// </para>
        /// </summary>
        public Quantity MinTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // This is the lower bound for a setpoint. Together with MaxTemperature it gives
                // the range a setpoint may take, and each bound can be null by itself.
                if (this.TryGetValue<Quantity>("MinTemperature", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the StandbyTemperature value or null if not assigned. This property can return with null if assertion fails for the value.
        /// <para>
        /// <b>Quantity description from Palplus: </b>
        /// <br/>
        /// Temperature setpoint in standby mode.
        /// </para>
        /// </summary>
        public Quantity StandbyTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("StandbyTemperature", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the TemperatureSetpoint value or null if not assigned. This property can return with null if assertion fails for the value.
        /// <para>
        /// <b>Quantity description from Palplus: </b>
        /// <br/>
        /// Temperature set point for control loop. Not updated in Standby mode. Range 0..100 (degree C)
        /// </para>
        /// </summary>
        public Quantity TemperatureSetpoint
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // The stored value is not refreshed while the heater is in standby, so during
                // standby it can differ from the temperature the heater is being held at. Use
                // StandbyTemperature then.
                if (this.TryGetValue<Quantity>("TemperatureSetpoint", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the StandbyTempControl value or null if not assigned. This property can return with null if assertion fails for the value.
        /// <para>
        /// <b>Boolean description from Palplus: </b>
        /// <br/>
        /// Determines if temperature is being regulated to standby setpoint
        /// </para>
        /// </summary>
        public bool? StandbyTempControl
        {
            get
            {
                bool value;
                // Null is kept apart from false, so "standby regulation off" and "unknown" stay
                // different answers.
                if (this.TryGetValue<bool>("StandbyTempControl", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the ActualTemperature value or null if not assigned. This property can return with null if assertion fails for the value.
        /// <para>
        /// <b>Quantity description from Palplus: </b>
        /// <br/>
        /// Current temperature value from the sensor (including offset)
        /// </para>
        /// </summary>
        public Quantity ActualTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // This reading already has the sensor offset applied, so do not add
                // TemperatureSensorOffset to it a second time.
                if (this.TryGetValue<Quantity>("ActualTemperature", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the TemperatureSensorOffset value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity TemperatureSensorOffset
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("TemperatureSensorOffset", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the TemperatureSensorGain value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public double? TemperatureSensorGain
        {
            get
            {
                double value;
                // This is a plain double? with no unit, unlike the offset, which is a Quantity; a
                // stored 1.0 comes back as 1.0, and null means not set.
                if (this.TryGetValue<double>("TemperatureSensorGain", out value))
                {
                    return value;
                }

                return null;
            }
        }
    }
}
