/*
 * Presents a fast wash station module to the driver as a read-only typed view over values held by
 * the inherited DynamicModule. Each property passes its own key to TryGetValue and returns null,
 * or the type's default, when that lookup fails. The raw DeviceError and DeviceState integers also
 * have enum views, which parse the same stored number into the nested option types. The class is
 * registered through its DriverModelObject attribute, whose name string has to stay equal to
 * TypeName.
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
    /// Marks the class as a resource module under its description name, and Metadata reads this
    /// attribute back by reflection.
    /// </summary>
    [DriverModelObject( DriverModelObjectType.ResourceModule, "FastWashStationDescription" )]
    public class FastWashStation : DynamicModule, IFastWashStation, IWashStation, IMoveTarget, IWashSource, IWasteTarget, IPumpModule, ITeachTarget
    {
        #region Constructors
    
        /// <summary>
        /// The constructor is internal and empty, so only this assembly can create instances, and
        /// every value lives in the base module's storage.
        /// </summary>
        internal FastWashStation( )
        {
        }

        #endregion

        #region Static Accessors
        
        public static string TypeName
        {
            // This is a separate copy of the attribute's name literal, so renaming one without the
            // other makes them disagree.
            get { return "FastWashStationDescription"; }
        }
        
        private static  DriverModelObjectAttribute Metadata
        {
            // The false argument skips inherited attributes, and without the attribute on this
            // class the index 0 access would throw IndexOutOfRangeException.
            get { return typeof( FastWashStation ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; }
        }
        
        #endregion
        
        #region Properties
        
        
        public int? WashVialCount
        {
            get 
            { 
                Int32 result;
                
                // Returning null on a failed lookup keeps that case distinct from a stored count
                // of 0.
                return TryGetValue<Int32>( "WashVialCount", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        
        public int? MaxIndex
        {
            get 
            { 
                Int32 result;
                
                return TryGetValue<Int32>( "MaxIndex", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        
        public string Type
        {
            get 
            { 
                String result;
                
                return TryGetValue<String>( "Type", out result ) == true
                    ? result
                    : default( string );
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
                // The raw code is parsed through its decimal text. For example, 129 becomes "129"
                // and parses to Pump1Defect, while a number with no member, such as 50, parses to
                // an unnamed value instead of throwing. A null DeviceError gives empty text, which
                // Enum.Parse rejects with ArgumentException.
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
                // The state goes through the same text round trip, so a stored -1 yields StartUp
                // and a null DeviceState throws ArgumentException.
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
        
        #endregion
        
        #region Nested Types
        
        /// <summary>
        /// Codes 0 to 24 match the ParkStation and PeltierStack12MT2T error enums, while 128 to 131
        /// belong to this station only, and PeltierStack12MT2T gives those same numbers other
        /// names.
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
            HalfbridgeDefect = 128,
            Pump1Defect = 129,
            Pump2Defect = 130,
            HalfbridgeMaxSetVoltageExceeded = 131,
        }
        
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
