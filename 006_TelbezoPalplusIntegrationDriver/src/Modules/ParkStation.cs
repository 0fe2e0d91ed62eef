/*
 * Presents a park station module as a read-only typed view over the inherited DynamicModule
 * values. These cover its device and tool write map ids, its device error and state codes, and a
 * tool EEPROM access flag. Every property calls TryGetValue with its own key and yields null when
 * that lookup fails. The two _Enum properties reuse DeviceError and DeviceState, turning the
 * integer into the nested option types by parsing its text. These nested enums are separate types
 * from the same-named enums in other module classes, so a value cannot pass between them without a
 * cast.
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

    [DriverModelObject( DriverModelObjectType.ResourceModule, "ParkStationDescription" )]
    public class ParkStation : DynamicModule, IParkStation
    {
        #region Constructors
    
        /// <summary>
        /// Only code in this assembly can construct a station, and the constructor sets nothing.
        /// </summary>
        internal ParkStation( )
        {
        }

        #endregion

        #region Static Accessors
        
        public static string TypeName
        {
            get { return "ParkStationDescription"; }
        }
        
        private static  DriverModelObjectAttribute Metadata
        {
            // The attribute is found on this exact class, and index 0 throws if it is removed.
            get { return typeof( ParkStation ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; }
        }
        
        #endregion
        
        #region Properties
        
        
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
                // The raw code is parsed through its text, so 19 gives "19" and
                // EepromWriteOperationFailed. This enum stops at 24, so a code such as 128, which
                // FastWashStation names HalfbridgeDefect, parses here to an unnamed value rather
                // than throwing. A null DeviceError makes Enum.Parse throw ArgumentException.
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
                // A stored 2 parses to Operational, while a null DeviceState makes Enum.Parse
                // throw ArgumentException.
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
        
        
        public bool? ToolEepromAccess
        {
            get 
            { 
                Boolean result;
                
                // Yields true, false or null, and null reports a failed lookup, not false.
                return TryGetValue<Boolean>( "ToolEepromAccess", out result ) == true
                    ? result
                    : default( bool? );
            }
        }
        
        
        public int? ToolWriteMapId
        {
            get 
            { 
                Int32 result;
                
                // This value is read under its own key, apart from DeviceWriteMapId, and is null
                // when the lookup fails.
                return TryGetValue<Int32>( "ToolWriteMapId", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        #endregion
        
        #region Nested Types
        
        /// <summary>
        /// Holds only the shared codes 0 to 24, with no range above 127 like the error enums of
        /// FastWashStation and PeltierStack12MT2T.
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
        }
        
        /// <summary>
        /// These six states match the other modules' state enums, with StartUp as the only negative
        /// value.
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
