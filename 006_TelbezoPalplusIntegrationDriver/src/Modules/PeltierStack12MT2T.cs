/*
 * Presents a Peltier stack module as a read-only typed view over the inherited DynamicModule
 * values. These cover temperature limits, setpoints and readings, drawer speed and current
 * settings, fan and current values, sensor offset and gain, and device error and state codes.
 * Every getter calls TryGetValue again, because the class holds no fields of its own. Quantity
 * properties fall back to default(Quantity) on a failed lookup, while the int, bool and double
 * ones fall back to null. The _Enum properties parse the DeviceError and DeviceState numbers into
 * the nested option types.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;
    using System.Collections.Concurrent;
    using System.Reflection;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    /// <summary>
    /// Registers the class as a resource module, and the name given here must equal TypeName.
    /// </summary>
    [DriverModelObject( DriverModelObjectType.ResourceModule, "PeltierStack12MT2TDescription" )]
    public class PeltierStack12MT2T : DynamicModule, IStack, ITemperatureControl, ITeachTarget
    {
        #region Constructors
    
        /// <summary>
        /// The constructor is internal and sets no state, so creation stays inside this assembly.
        /// </summary>
        internal PeltierStack12MT2T( )
        {
        }

        #endregion

        #region Static Accessors
        
        public static string TypeName
        {
            get { return "PeltierStack12MT2TDescription"; }
        }
        
        private static  DriverModelObjectAttribute Metadata
        {
            // The search covers this type alone because of false, and index 0 throws
            // IndexOutOfRangeException if the attribute is absent.
            get { return typeof( PeltierStack12MT2T ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; }
        }
        
        #endregion
        
        #region Properties
        
        
        public Quantity MaxTemperature
        {
            get 
            { 
                Quantity result;
                
                // A failed lookup returns default(Quantity) rather than a nullable wrapper, so
                // unlike the int and bool properties there is no HasValue check available.
                return TryGetValue<Quantity>( "MaxTemperature", out result ) == true
                    ? result
                    : default( Quantity );
            }
        }
        
        
        public Quantity MinTemperature
        {
            get 
            { 
                Quantity result;
                
                // This limit is read independently of MaxTemperature, and nothing in this class
                // checks that the minimum lies below the maximum or that TemperatureSetpoint falls
                // between them.
                return TryGetValue<Quantity>( "MinTemperature", out result ) == true
                    ? result
                    : default( Quantity );
            }
        }
        
        
        public Quantity StandbyTemperature
        {
            get 
            { 
                Quantity result;
                
                return TryGetValue<Quantity>( "StandbyTemperature", out result ) == true
                    ? result
                    : default( Quantity );
            }
        }
        
        
        public Quantity TemperatureSetpoint
        {
            get 
            { 
                Quantity result;
                
                // Reads the stored setpoint only, and nothing in this class writes it or compares
                // it with ActualTemperature.
                return TryGetValue<Quantity>( "TemperatureSetpoint", out result ) == true
                    ? result
                    : default( Quantity );
            }
        }
        
        
        public bool? StandbyTempControl
        {
            get 
            { 
                Boolean result;
                
                // A null value means the StandbyTempControl lookup failed, which callers should
                // not treat as false.
                return TryGetValue<Boolean>( "StandbyTempControl", out result ) == true
                    ? result
                    : default( bool? );
            }
        }
        
        
        public Quantity ActualTemperature
        {
            get 
            { 
                Quantity result;
                
                // ActualTemperature and PeltierTemperature use different keys, so they can report
                // different values.
                return TryGetValue<Quantity>( "ActualTemperature", out result ) == true
                    ? result
                    : default( Quantity );
            }
        }
        
        
        public int? DeviceWriteMapId
        {
            get 
            { 
                Int32 result;
                
                return TryGetValue<Int32>( "DeviceWriteMapId", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        public DeviceErrorOptions DeviceError_Enum
        {
            get
            {
                // The raw code is parsed through its text. For example, 132 gives "132" and
                // TempSens1Defect, and 129 gives HalfbridgeBDefect here even though
                // FastWashStation maps 129 to Pump1Defect. A code with no member parses to an
                // unnamed value, while a null DeviceError throws ArgumentException.
                return (DeviceErrorOptions)Enum.Parse( typeof( DeviceErrorOptions ), DeviceError.ToString( ) );
            }
        }
        
        
        public int? DeviceError
        {
            get 
            { 
                Int32 result;
                
                return TryGetValue<Int32>( "DeviceError", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        public DeviceStateOptions DeviceState_Enum
        {
            get
            {
                // A stored 4 parses to FaultPending, and a null DeviceState makes Enum.Parse throw
                // ArgumentException.
                return (DeviceStateOptions)Enum.Parse( typeof( DeviceStateOptions ), DeviceState.ToString( ) );
            }
        }
        
        
        public int? DeviceState
        {
            get 
            { 
                Int32 result;
                
                return TryGetValue<Int32>( "DeviceState", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        
        public Quantity DrawerOpenSpeed
        {
            get 
            { 
                Quantity result;
                
                // Opening and closing each have their own speed and current keys, read separately
                // with no link between them.
                return TryGetValue<Quantity>( "DrawerOpenSpeed", out result ) == true
                    ? result
                    : default( Quantity );
            }
        }
        
        
        public Quantity DrawerOpenCurrent
        {
            get 
            { 
                Quantity result;
                
                return TryGetValue<Quantity>( "DrawerOpenCurrent", out result ) == true
                    ? result
                    : default( Quantity );
            }
        }
        
        
        public Quantity DrawerCloseSpeed
        {
            get 
            { 
                Quantity result;
                
                return TryGetValue<Quantity>( "DrawerCloseSpeed", out result ) == true
                    ? result
                    : default( Quantity );
            }
        }
        
        
        public Quantity DrawerCloseCurrent
        {
            get 
            { 
                Quantity result;
                
                return TryGetValue<Quantity>( "DrawerCloseCurrent", out result ) == true
                    ? result
                    : default( Quantity );
            }
        }
        
        
        public Quantity PeltierTemperature
        {
            get 
            { 
                Quantity result;
                
                return TryGetValue<Quantity>( "PeltierTemperature", out result ) == true
                    ? result
                    : default( Quantity );
            }
        }
        
        
        /// <summary>
        /// Each get repeats the lookup, and a failed one yields default(Quantity).
        /// </summary>
        public Quantity ActualCurrent
        {
            get 
            { 
                Quantity result;
                
                return TryGetValue<Quantity>( "ActualCurrent", out result ) == true
                    ? result
                    : default( Quantity );
            }
        }
        
        
        public Quantity FanSpeed
        {
            get 
            { 
                Quantity result;
                
                return TryGetValue<Quantity>( "FanSpeed", out result ) == true
                    ? result
                    : default( Quantity );
            }
        }
        
        
        public Quantity TemperatureSensorOffset
        {
            get 
            { 
                Quantity result;
                
                // The offset is a Quantity, so a failed lookup gives default(Quantity) rather than
                // null.
                return TryGetValue<Quantity>( "TemperatureSensorOffset", out result ) == true
                    ? result
                    : default( Quantity );
            }
        }
        
        
        public double? TemperatureSensorGain
        {
            get 
            { 
                Double result;
                
                // Unlike the offset, the gain is a plain double with no unit type, and it returns
                // null on a failed lookup.
                return TryGetValue<Double>( "TemperatureSensorGain", out result ) == true
                    ? result
                    : default( double? );
            }
        }
        
        #endregion
        
        #region Nested Types
        
        /// <summary>
        /// Codes 0 to 24 are shared with the other modules' error enums, while 128 to 133 are this
        /// stack's own faults and differ from FastWashStation's names for 128 to 131.
        /// </summary>
        public enum DeviceErrorOptions : int 
        {
            None = 0,
            PllNotLocked = 1,
            ComputingTime = 2,
            I2tLimitMotorOrDrive = 3,
            CurrentLimitMotorOrDrive = 4,
            BridgeVoltageOutOfRange = 5,
            BridgeOverCurrentLimit = 6,
            TemperatureLimit = 7,
            VoltageOutOfRange = 8,
            ExternalError = 9,
            NoValidTamaCodeAvailable = 10,
            InvalidPersistentParameters = 11,
            TamaOutOfMemory = 12,
            TamaDivisionByZero = 13,
            TamaNullReference = 14,
            TamaIndexOutOfRange = 15,
            TamaCorruptedState = 16,
            MonitorIsNotRunning = 17,
            InvalidEepromData = 18,
            EepromWriteOperationFailed = 19,
            SafeTorqueOffActiveWarning = 20,
            SafeTorqueOffInconsistent = 21,
            SafeTorqueOffStartupTestFailure = 22,
            SafeTorqueOffPulseTestFailure = 23,
            SafeTorqueOffTemperatureLimit = 24,
            HalfbridgeADefect = 128,
            HalfbridgeBDefect = 129,
            PeltierDefect = 130,
            FanDefect = 131,
            TempSens1Defect = 132,
            TempSens2Defect = 133,
        }
        
        /// <summary>
        /// These six states match those of FastWashStation and ParkStation, and a stored value
        /// outside -1 to 4 parses to an unnamed member.
        /// </summary>
        public enum DeviceStateOptions : int 
        {
            StartUp = -1,
            NotReadyToSwitchOn = 0,
            ReadyToSwitchOn = 1,
            Operational = 2,
            FaultReactionActive = 3,
            FaultPending = 4,
        }
        
        #endregion
    }
}
