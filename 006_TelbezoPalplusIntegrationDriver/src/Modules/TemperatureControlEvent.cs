/*
 * Reads a temperature controller's configuration and state from the inherited DynamicModule store:
 * temperature limits and setpoints, standby control, the actual temperature, an enable flag,
 * current and slope limits, PID tuning values, error and output limits, and a sensor offset, gain
 * and two calibration temperatures. Every property is a getter that calls TryGetValue with its own
 * literal key and the property's type, and returns null when that call reports false. Quantity
 * values come back as objects, flags as bool?, and PID and gain figures as double?. Unlike most
 * module classes here, the type is internal, so only this assembly can use it directly.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    [DriverModelObject(DriverModelObjectType.Description, "TemperatureControlEventDescription")]
    internal class TemperatureControlEvent : DynamicModule, ITemperatureControl, IModule, IModuleReference, ICapability
    {
        internal TemperatureControlEvent()
        {
        }

        public static string TypeName => "TemperatureControlEventDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reads the attribute declared on this class only, and [0] throws if the
                // DriverModelObject attribute is removed.
                return (typeof(TemperatureControlEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        /// <summary>
        /// Maximum temperature in [°C]
        /// </summary>
        public Quantity MaxTemperature
        {
            get
            {
                // Nothing here checks that MinTemperature is below MaxTemperature or that the
                // setpoint lies between them, because each getter returns whatever the store
                // holds.
                if (TryGetValue("MaxTemperature", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Minimum temperature in [°C]
        /// </summary>
        public Quantity MinTemperature
        {
            get
            {
                if (TryGetValue("MinTemperature", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Temperature in [°C] after setting DriverControl to Standby
        /// </summary>
        public Quantity StandbyTemperature
        {
            get
            {
                if (TryGetValue("StandbyTemperature", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Desired temperature value
        /// </summary>
        public Quantity TemperatureSetpoint
        {
            get
            {
                // TemperatureSetpoint and StandbyTemperature come from separate keys, and nothing
                // in this class chooses between them based on StandbyTempControl.
                if (TryGetValue("TemperatureSetpoint", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Setting this signal to true will switch on the internal temperature control in the device to StandbyTemperature.
        /// </summary>
        public bool? StandbyTempControl
        {
            get
            {
                // Gives three states: null when TryGetValue fails, otherwise the stored true or
                // false.
                if (TryGetValue("StandbyTempControl", out bool result))
                {
                    return new bool?(result);
                }
                return null;
            }
        }

        /// <summary>
        /// Actual temperature
        /// </summary>
        public Quantity ActualTemperature
        {
            get
            {
                if (TryGetValue("ActualTemperature", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// A null result means the lookup failed, which is distinct from a stored false.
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

        public Quantity CurrentLimit
        {
            get
            {
                if (TryGetValue("CurrentLimit", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Typed as Quantity like the other limits; no sign or range check is applied before
        /// returning it.
        /// </summary>
        public Quantity MaximumSlope
        {
            get
            {
                if (TryGetValue("MaximumSlope", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// The PID gain and time constants are plain doubles with no unit, unlike the
        /// Quantity-typed limits, and a stored 0.0 is returned as 0.0, not null.
        /// </summary>
        public double? PIDGain
        {
            get
            {
                if (TryGetValue("PIDGain", out double result))
                {
                    return new double?(result);
                }
                return null;
            }
        }

        public double? PIDITimeConst
        {
            get
            {
                // Each PID time constant has its own key, so any subset of them may be null while
                // the rest hold values.
                if (TryGetValue("PIDITimeConst", out double result))
                {
                    return new double?(result);
                }
                return null;
            }
        }

        public double? PIDDTimeConst
        {
            get
            {
                if (TryGetValue("PIDDTimeConst", out double result))
                {
                    return new double?(result);
                }
                return null;
            }
        }

        public double? PIDDFilterTimeConst
        {
            get
            {
                if (TryGetValue("PIDDFilterTimeConst", out double result))
                {
                    return new double?(result);
                }
                return null;
            }
        }

        /// <summary>
        /// Returned as stored; this class does no comparison against ActualTemperature.
        /// </summary>
        public Quantity TemperatureErrorLimit
        {
            get
            {
                if (TryGetValue("TemperatureErrorLimit", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity IntegratorOutputLimit
        {
            get
            {
                if (TryGetValue("IntegratorOutputLimit", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity OutputLimit
        {
            get
            {
                if (TryGetValue("OutputLimit", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// The offset is a Quantity while the gain is a unitless double?, and this class applies
        /// neither to ActualTemperature, which is returned as stored.
        /// </summary>
        public Quantity TemperatureSensorOffset
        {
            get
            {
                if (TryGetValue("TemperatureSensorOffset", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        public double? TemperatureSensorGain
        {
            get
            {
                if (TryGetValue("TemperatureSensorGain", out double result))
                {
                    return new double?(result);
                }
                return null;
            }
        }

        /// <summary>
        /// The two calibration temperatures use separate keys, so either can be present without the
        /// other.
        /// </summary>
        public Quantity CalibrationTemperature1
        {
            get
            {
                if (TryGetValue("CalibrationTemperature1", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity CalibrationTemperature2
        {
            get
            {
                if (TryGetValue("CalibrationTemperature2", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }
    }
}
