namespace Telbezo.Palplus.Integration.Driver.Modules {
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    /// <summary>
    /// An axis driven by a stepper motor.
    /// 
    /// An axis orchestrates all the necessary layers, limiters and transformations
    /// for a physical axis including actuators, encoders and stepper motors.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "StepperAxisDescription")]
    public class StepperAxis : DynamicModule {

        /// <summary>
        /// Public type with an internal constructor, so outside code can use StepperAxis instances
        /// but cannot create them.
        /// </summary>
        internal StepperAxis() {
        }

        /// <summary>
        /// Must match the description name in the DriverModelObject attribute above.
        /// </summary>
        public static string TypeName {
            get { return "StepperAxisDescription"; }
        }

        /// <summary>
        /// Depends on the DriverModelObject attribute staying on this class; [0] throws if the
        /// attribute is missing.
        /// </summary>
        private static DriverModelObjectAttribute Metadata {
            get { return typeof(StepperAxis).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
        
        /// <summary>
        /// true if the drive is homed. If the drive is not homed the method 'Home()' must be invoked.
        /// </summary>
        public System.Boolean? IsHomed {
            get {
                System.Boolean value;
                if (TryGetValue<System.Boolean>("IsHomed", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Speed at which the motor moves when the reference is approached after the maximum current has been
        /// reached during the initial movement.
        /// </summary>
        public System.Double? HomeSpd {
            // A double here, whereas DriveV.HomeSpd is a Quantity. The stored value must be a
            // double or this getter returns null.
            get {
                System.Double value;
                if (TryGetValue<System.Double>("HomeSpd", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Place of the initial move at which axis resp. motor stops if no reference switch signal occurs. This is also
        /// used internally at the start of the home command but it is set back to the property value after. So the value of the property may differ from the internal one during the home process.
        /// </summary>
        public System.Double? HomePosition {
            // Returns the configured property value, which can differ from the value the device
            // uses internally while a home command runs.
            get {
                System.Double value;
                if (TryGetValue<System.Double>("HomePosition", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Direction of initial and reference move. True when positive direction and false if negative. If the reference switch is not set when the initial move is initiated then the
        /// axis will move in the specified direction.
        /// 
        /// If the reference switch is set when the initial move is initiated then the axis will move in the opposite direction and detect
        /// the edge of the reference switch. Then the axis will perform a move in the specified direction towards the other edge. The 
        /// movement of the axis away from the switch is continued until the switch
        /// signal is reset. Then the axis will move in the opposite direction towards the edge of the signal. After detecting the edge the
        /// axis will move in the specified direction with the final speed. This method is used for axes e.g. where the reference switch
        /// is used to detect the fully open position of a gripper and the fully closed position of the other gripper.
        /// </summary>
        public System.Boolean? HomeDirectionPositive {
            // Null means the direction is not configured. It must not be read as the negative
            // direction.
            get {
                System.Boolean value;
                if (TryGetValue<System.Boolean>("HomeDirectionPositive", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Length conversion factor (actuator physical units / axis physical units) required to convert physical actuator movements into axis
        /// physical units (e.g mechanical axis moves 5 mm for one revolution of the motor shaft).
        /// </summary>
        public System.Double? ConversionFactor {
            get {
                System.Double value;
                if (TryGetValue<System.Double>("ConversionFactor", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Current position based set-point trajectory position adjusted by a possible jog movement in the safeband during icp control.
        /// </summary>
        public System.Double? ActualPosition {
            // Read as a double. If the module stores this name as a Quantity instead, the typed
            // lookup fails and this getter returns null.
            get {
                System.Double value;
                if (TryGetValue<System.Double>("ActualPosition", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Minimum axis command position (soft limit).
        /// </summary>
        public System.Double? PositionMin {
            // Soft limits PositionMin and PositionMax are read separately; nothing here checks
            // that PositionMin is at most PositionMax.
            get {
                System.Double value;
                if (TryGetValue<System.Double>("PositionMin", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Maximum axis command position (soft limit).
        /// </summary>
        public System.Double? PositionMax {
            get {
                System.Double value;
                if (TryGetValue<System.Double>("PositionMax", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Minimum axis modulo command position in multiples of axis physical units.
        /// </summary>
        public System.Double? ModuloPositionMin {
            // Expressed in multiples of axis physical units, unlike the absolute PositionMin and
            // PositionMax.
            get {
                System.Double value;
                if (TryGetValue<System.Double>("ModuloPositionMin", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Maximum axis modulo command position in multiples of axis physical units.
        /// </summary>
        public System.Double? ModuloPositionMax {
            get {
                System.Double value;
                if (TryGetValue<System.Double>("ModuloPositionMax", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Maximum permissible axis velocity.
        /// 
        /// Although both the logical and physical representations are 32 bit signed integers there are physical constraints
        /// caused by limitations of the axis and/or the drive which are task specific (nominal velocity,velocity at which a
        /// given acceleration can be achieved).
        /// </summary>
        public System.Double? VelocityMax {
            get {
                System.Double value;
                if (TryGetValue<System.Double>("VelocityMax", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Maximum permissible acceleration of the axis. In response to an higher acceleration than accelerationMax the axis module shall limit the acceleration step-by-step to alerationMax causing the axis to deviate from the planned trajectory.
        /// </summary>
        public System.Double? AccelerationMax {
            get {
                System.Double value;
                if (TryGetValue<System.Double>("AccelerationMax", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Maximum permissible deceleration of the axis.
        /// </summary>
        public System.Double? DecelerationMax {
            get {
                System.Double value;
                if (TryGetValue<System.Double>("DecelerationMax", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// This is the speed an axis has when the curved and trapezoidal velocity profiles match.
        /// </summary>
        public Quantity FullStepSpeed {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("FullStepSpeed", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Movement current reduction factor for the acceleration–phase, range from 0 (min) to 100
        /// (max).
        /// 
        /// If the rotational speed is lower than the full step velocity then the acceleration current is calculated in the following
        /// way:
        /// 
        /// accelerationCurrent = speed * accelerationCurrentPercentage/fullStepSpeed
        /// 
        /// For rotational speeds  equal to or higher than fullStepSpeed the current has its maximum 
        /// value,
        /// which is acceleration current = accelerationCurrentPercentage.
        /// 
        /// The current
        /// accelerationCurrent as described above has to be observed during the complete acceleration phase (e.g. with a trapezoid
        /// profile : whilst ramping(ACC) and when there is a constant velocity (VEL)).
        /// </summary>
        public Quantity AccelerationCurrent {
            // Worked example from the summary: with fullStepSpeed 100, a percentage of 80 and a
            // speed of 50, the current is 50 * 80 / 100 = 40. At or above fullStepSpeed, it stays
            // at 80.
            get {
                Quantity value;
                if (TryGetValue<Quantity>("AccelerationCurrent", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Movement current reduction factor for the deceleration–phase, range from 0 (min) to 100
        /// (max). For rotational speeds lower than fullStepSpeed:
        /// decelerationCurrent = speed * decelerationCurrentPercentage/fullStepSpeed
        /// 
        /// for rotational speeds higher than fullStepSpeed:
        /// 
        /// decelerationCurrent = fullStepSpeed * decelerationCurrentPercentage/fullStepSpeed
        /// </summary>
        public Quantity DecelerationCurrent {
            // At or above fullStepSpeed, the summary's formula reduces to
            // decelerationCurrentPercentage, because fullStepSpeed cancels out.
            get {
                Quantity value;
                if (TryGetValue<Quantity>("DecelerationCurrent", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Motor number of pole pairs.
        /// </summary>
        public System.Int32? MotorNumberOfPolePairs {
            // Null when the count is not stored as an Int32.
            get {
                System.Int32 value;
                if (TryGetValue<System.Int32>("MotorNumberOfPolePairs", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Defines the direction to where the motor moves. 
        /// TRUE: Positive motor
        /// current scaling factor moves the motor to the maximum one.
        /// FALSE: Negative motor current scaling
        /// factor moves the motor to the maximum one.
        /// The direction is independent from the target position (absolute positioning). This
        /// property has to be set. We are working with EC drivers and no direction must be
        /// toggled using an enable signal.
        /// </summary>
        public System.Boolean? MotorInvertDirection {
            get {
                System.Boolean value;
                if (TryGetValue<System.Boolean>("MotorInvertDirection", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Current necessary for moving the motor. This is the RMS value of the current through one of
        /// the phases to which specific motor property is set.
        /// </summary>
        public Quantity MotorMoveCurrent {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("MotorMoveCurrent", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Current flowing through the motor if it is not moving. This is the RMS value of the current
        /// through one of the phases to which specific motor property is set
        /// </summary>
        public Quantity MotorStandstillCurrent {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("MotorStandstillCurrent", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Phase resistance (Rm).
        /// </summary>
        public Quantity PhaseResistanceRm {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("PhaseResistanceRm", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Phase inductance (Lm).
        /// </summary>
        public Quantity PhaseInductanceLm {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("PhaseInductanceLm", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Electrical constant (Ke).
        /// </summary>
        public Quantity ElectricalConstantKe {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("ElectricalConstantKe", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Thermal constant of motor
        /// </summary>
        public System.Double? KThermal {
            get {
                System.Double value;
                if (TryGetValue<System.Double>("KThermal", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// The over current threshold for the stepper driver
        /// </summary>
        public Quantity OverCurrentThreshold {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("OverCurrentThreshold", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// The speed below which an encoder axis checks for motor stalling
        /// </summary>
        public Quantity StallThreshold {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("StallThreshold", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Mechanical settling time after the motor has stopped.
        /// </summary>
        public Quantity MechanicalSettlingTime {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("MechanicalSettlingTime", out value))
                    return value;
                return null;
            }
        }
    }
}
