using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The name must match TypeName. This module exposes only the write map, error and state
    /// values.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleDescription, "DilutorBubbleDetectorDescription")]
    internal class DilutorBubbleDetector : DynamicModule
    {
        #region Internal Constructor
        
        /// <summary>
        /// The constructor is internal, and the base class does the setup.
        /// </summary>
        internal DilutorBubbleDetector() : base() { }
        
        #endregion

        #region Public static Accessors

        /// <summary>
        /// Gets the type name of the driver model object type "Dilutor Bubble Detector" as it is mapped in the driver model descriptor file
        /// </summary>
        public static string TypeName
        {
          // Must stay equal to the attribute string.
          get { return "DilutorBubbleDetectorDescription"; }
        }
    
        /// <summary>
        /// Reads the attribute declared directly on this class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
          // The [0] index throws if the attribute is missing, because inherited attributes are not
          // searched.
          get { return typeof (DilutorBubbleDetector).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
    
        #endregion

        #region Public Parameters(s)


        /// <summary>
        /// Gets the DeviceWriteMapId property.
        /// </summary>
        /// <value>The DeviceWriteMapId property.</value>
        /// <remarks>The property 'DeviceWriteMapId' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public int? DeviceWriteMapId
    {
      // Null when the lookup fails.
      get {
        	int p0;
        	return TryGetValue("DeviceWriteMapId", out p0) ? new System.Nullable<int>(p0) : new System.Nullable<int>();
      }
    }
    
    
        /// <summary>
        /// Enumeration of DeviceErrorOptions 
        ///     
        ///     PllNotLocked - the drive needs a valid speed reference to lock the software PLL                          
        ///     ComputingTime - Processor Error: wrong interrupt time                                                    
        ///     I2tLimitMotorOrDrive - motor or driver i2t integrator exceed warning limit                               
        ///     CurrentLimitMotorOrDrive - motor or driver i2t integrator exceed error limit                             
        ///     BridgeVoltageOutOfRange - DC bus voltage is lower or higher than the specified limits                    
        ///     BridgeOverCurrentLimit - drive has been switched off because the current limit has been exceeded         
        ///     TemperatureLimit - drive temperature exceeded limit                                                      
        ///     VoltageOutOfRange - control voltage is lower or higher than the specified limits                         
        ///     ExternalError - digital input signals error from connected external periphery                            
        ///     NoValidTamaCodeAvailable - the mainboard program contains no Tama code part                              
        ///     InvalidPersistentParameters - the calibration data from the eeprom is not valid                          
        ///     TamaOutOfMemory - out of memory error in the mainboard program                                           
        ///     TamaDivisionByZero - odd integer/quad math behaviour in the mainboard program                            
        ///     TamaNullReference - odd integer/quad math behaviour in the mainboard program                             
        ///     TamaIndexOutOfRange - index out of bounds issue in the mainboard program                                 
        ///     TamaCorruptedState - the mainboard program was found to be corrupted                                     
        ///     MonitorIsNotRunning - the watchdog task did intervene - software issue in the drive                      
        ///     InvalidEepromData - eeprom data is not valid                                                             
        ///     EepromWriteOperationFailed - eeprom operation did fail                                                   
        ///     SafeTorqueOffActiveWarning - STO hardwired signal has been activated                                     
        ///     SafeTorqueOffInconsistent - STO hardwired wires are not consistent                                       
        ///     SafeTorqueOffStartupTestFailure - STO startup test failue                                                
        ///     SafeTorqueOffPulseTestFailure - STO pulse test failue                                                    
        ///     SafeTorqueOffTemperatureLimit - STO temperature limit exceeded                                           
        ///     HalfbridgeDefect - halfbridge defect                                                                     
        ///     HalfbridgeMaxSetVoltageExceeded - halfbridge defect                                                      
        /// </summary>
        public enum DeviceErrorOptions
        {                  
           /// <summary>
           /// Codes 0 to 24 match the drive enums. The members from 128 upward are specific to this
           /// module.
           /// </summary>
           None = 0,
           PllNotLocked= 1,
           ComputingTime= 2,
           I2tLimitMotorOrDrive= 3,
           CurrentLimitMotorOrDrive= 4,
           BridgeVoltageOutOfRange= 5,
           BridgeOverCurrentLimit= 6,
           TemperatureLimit= 7,
           VoltageOutOfRange= 8,
           ExternalError= 9,
           NoValidTamaCodeAvailable= 10,
           InvalidPersistentParameters= 11,
           TamaOutOfMemory= 12,
           TamaDivisionByZero= 13,
           TamaNullReference= 14,
           TamaIndexOutOfRange= 15,
           TamaCorruptedState= 16,
           MonitorIsNotRunning= 17,
           InvalidEepromData= 18,
           EepromWriteOperationFailed= 19,
           SafeTorqueOffActiveWarning= 20,
           SafeTorqueOffInconsistent= 21,
           SafeTorqueOffStartupTestFailure= 22,
           SafeTorqueOffPulseTestFailure= 23,
           SafeTorqueOffTemperatureLimit= 24,
           HalfbridgeDefect= 128,
           /// <summary>
           /// Here 128 and 129 carry halfbridge names. The pump puts
           /// HalfbridgeMaxSetVoltageExceeded at 131 instead, so map raw codes per module type.
           /// </summary>
           HalfbridgeMaxSetVoltageExceeded= 129

        }//DeviceErrorOptions
    														
        /// <summary>
        /// Returns Enum of DeviceError property for DilutorBubbleDetector module
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum
        {
            // This throws when DeviceError is null. An undefined numeric code returns an unnamed
            // value.
            get { return ((DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString()));}
        }
        
        /// <summary>
        /// Gets the DeviceError property.
        /// </summary>
        /// <value>The DeviceError property.</value>
        /// <remarks>The property 'DeviceError' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public int? DeviceError
    {
      // This is the raw code that DeviceError_Enum parses.
      get {
        	int p0;
        	return TryGetValue("DeviceError", out p0) ? new System.Nullable<int>(p0) : new System.Nullable<int>();
      }
    }
    
    
        /// <summary>
        /// Enumeration of DeviceStateOptions 
        ///     
        ///     StartUp - state unknown                              
        ///     NotReadyToSwitchOn - driver is not ready to switch on
        ///     ReadyToSwitchOn - driver is ready for rotation       
        ///     Operational - drive is on and quadrature operated    
        ///     FaultReactionActive - stopping due to fault          
        ///     FaultPending - fault condition to be acknowledged    
        /// </summary>
        public enum DeviceStateOptions
        {                  
           /// <summary>
           /// -1 must parse to StartUp, so keep the signed value.
           /// </summary>
           StartUp = -1,
           NotReadyToSwitchOn = 0,
           ReadyToSwitchOn = 1,
           Operational = 2,
           FaultReactionActive = 3,
           FaultPending = 4

        }//DeviceStateOptions
    														
        /// <summary>
        /// Returns Enum of DeviceState property for DilutorBubbleDetector module
        /// </summary>
        public DeviceStateOptions DeviceState_Enum
        {
            // This throws on null, because the empty string cannot be parsed.
            get { return ((DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString()));}
        }
        
        /// <summary>
        /// Gets the DeviceState property.
        /// </summary>
        /// <value>The DeviceState property.</value>
        /// <remarks>The property 'DeviceState' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public int? DeviceState
    {
      // Null means the state is unknown.
      get {
        	int p0;
        	return TryGetValue("DeviceState", out p0) ? new System.Nullable<int>(p0) : new System.Nullable<int>();
      }
    }
    #endregion
	
    }
}
