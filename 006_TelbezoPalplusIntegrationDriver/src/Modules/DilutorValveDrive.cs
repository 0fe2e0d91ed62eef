using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The name given here is the descriptor type name this class is bound to, and it must stay
    /// identical to the string TypeName returns.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleDescription, "DilutorValveDriveDescription")]
    internal class DilutorValveDrive : DynamicModule, IValveDrive
    {
        #region Internal Constructor
        
        /// <summary>
        /// The constructor is internal, so instances come only from inside the driver assembly. The
        /// base constructor does all the setup, and every value below is read through the base
        /// lookup.
        /// </summary>
        internal DilutorValveDrive() : base() { }
        
        #endregion

        #region Public static Accessors

        /// <summary>
        /// Gets the type name of the driver model object type "Dilutor Valve Drive" as it is mapped in the driver model descriptor file
        /// </summary>
        public static string TypeName
        {
          // This literal must match the name in the DriverModelObject attribute on this class, or
          // the two ways of naming the type will disagree.
          get { return "DilutorValveDriveDescription"; }
        }
    
        /// <summary>
        /// Reads the DriverModelObject attribute placed on this class, so callers get the same type
        /// name and object kind the attribute declares.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
          // Indexing with [0] depends on the attribute being present on this exact type. The false
          // argument skips inherited attributes, so a subclass without its own attribute would get
          // an empty array and throw here.
          get { return typeof (DilutorValveDrive).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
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
      // Every parameter getter follows one pattern. It asks the descriptor model for a value under
      // a fixed key and returns null when the lookup fails, so a missing key and a missing value
      // look the same to callers.
      get {
        	int p0;
        	// The key string must match the descriptor member name exactly. Renaming the property
        	// does not change the key.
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
        ///     EncoderMagneticLevelOutOfRange - the encoder is not providing proper electrical values to the drive     
        /// </summary>
        public enum DeviceErrorOptions
        {                  
           /// <summary>
           /// None is 0, so the default value of this enum reads as "no error". The numbers below
           /// must match the raw device error codes, because the parse maps them by value.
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
           /// <summary>
           /// Device-specific codes start at 128, leaving a gap after 24. Every DeviceErrorOptions
           /// here has the same values from 0 to 24 and differs only from 128 upward, so codes
           /// above 24 cannot be compared across module types.
           /// </summary>
           EncoderMagneticLevelOutOfRange= 128

        }//DeviceErrorOptions
    														
        /// <summary>
        /// Returns Enum of DeviceError property for DilutorValveDrive module
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum
        {
            // When DeviceError is null, its ToString is an empty string and Enum.Parse throws, so
            // callers must know a code is present before reading this. A numeric string with no
            // matching member parses without error and gives an unnamed enum value. For example, a
            // raw 50 yields (DeviceErrorOptions)50, not None.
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
      // The raw code is kept as a nullable int, and DeviceError_Enum converts it to a name. Read
      // this value when the absence of a code has to be told apart from code 0.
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
           /// StartUp is -1, so the default value 0 is NotReadyToSwitchOn rather than an unknown
           /// state. Any check that treats 0 as "unset" is wrong for this enum.
           /// </summary>
           StartUp = -1,
           NotReadyToSwitchOn = 0,
           ReadyToSwitchOn = 1,
           Operational = 2,
           FaultReactionActive = 3,
           FaultPending = 4

        }//DeviceStateOptions
    														
        /// <summary>
        /// Returns Enum of DeviceState property for DilutorValveDrive module
        /// </summary>
        public DeviceStateOptions DeviceState_Enum
        {
            // If DeviceState is null, the empty string makes Enum.Parse throw. A negative raw
            // value such as -1 parses to StartUp, because Enum.Parse accepts signed numeric
            // strings.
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
      // The raw state code, with no range check. Values outside -1 to 4 still pass through
      // DeviceState_Enum as unnamed enum values.
      get {
        	int p0;
        	return TryGetValue("DeviceState", out p0) ? new System.Nullable<int>(p0) : new System.Nullable<int>();
      }
    }
    
    
        /// <summary>
        /// Gets the DynRedFactor property.
        /// </summary>
        /// <value>The DynRedFactor property.</value>
        /// <remarks>The property 'DynRedFactor' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity DynRedFactor
    {
      // Quantity values come back by reference from the lookup, and null means the key was absent.
      get {
        	Quantity p0;
        	return TryGetValue("DynRedFactor", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the IsCalibrated property.
        /// </summary>
        /// <value>The IsCalibrated property.</value>
        /// <remarks>The property 'IsCalibrated' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public bool? IsCalibrated
    {
      // A bool? has three states. Null means the descriptor holds no value, so it must not be read
      // as false.
      get {
        	bool p0;
        	return TryGetValue("IsCalibrated", out p0) ? new System.Nullable<bool>(p0) : new System.Nullable<bool>();
      }
    }
    
    
        /// <summary>
        /// Gets the IsHomed property.
        /// </summary>
        /// <value>The IsHomed property.</value>
        /// <remarks>The property 'IsHomed' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public bool? IsHomed
    {
      // Null here means the homed state is unknown, which is not the same as not homed. Test it
      // with == true rather than by casting.
      get {
        	bool p0;
        	return TryGetValue("IsHomed", out p0) ? new System.Nullable<bool>(p0) : new System.Nullable<bool>();
      }
    }
    
    
        /// <summary>
        /// Gets the ActualPosition property.
        /// </summary>
        /// <value>The ActualPosition property.</value>
        /// <remarks>The property 'ActualPosition' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity ActualPosition
    {
      // Each read does a fresh lookup, so two reads in a row can return different positions if the
      // model changes between them.
      get {
        	Quantity p0;
        	return TryGetValue("ActualPosition", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the ValveType property.
        /// </summary>
        /// <value>The ValveType property.</value>
        /// <remarks>The property 'ValveType' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public IModuleReference ValveType
    {
      // This module's ValveType is read under the same key as Dilutor.ValveType, but on this
      // drive's own descriptor, so the two values come from different objects.
      get {
        	IModuleReference p0;
        	return TryGetValue("ValveType", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the ValveTypeConfig property.
        /// </summary>
        /// <value>The ValveTypeConfig property.</value>
        /// <remarks>The property 'ValveTypeConfig' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public string ValveTypeConfig
    {
      // The raw configuration string is returned exactly as stored. No parsing or checking is done
      // here.
      get {
        	string p0;
        	return TryGetValue("ValveTypeConfig", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the RawPosition property.
        /// </summary>
        /// <value>The RawPosition property.</value>
        /// <remarks>The property 'RawPosition' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity RawPosition
    {
      // RawPosition and ActualPosition use separate keys. This class does no conversion between
      // them.
      get {
        	Quantity p0;
        	return TryGetValue("RawPosition", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the ReferencePositionOffset property.
        /// </summary>
        /// <value>The ReferencePositionOffset property.</value>
        /// <remarks>The property 'ReferencePositionOffset' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity ReferencePositionOffset
    {
      // The offset comes from its own key. No arithmetic combines it with ReferencePosition here.
      get {
        	Quantity p0;
        	return TryGetValue("ReferencePositionOffset", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the ReferencePosition property.
        /// </summary>
        /// <value>The ReferencePosition property.</value>
        /// <remarks>The property 'ReferencePosition' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity ReferencePosition
    {
      // Null when the descriptor has no reference position.
      get {
        	Quantity p0;
        	return TryGetValue("ReferencePosition", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the HomeSpd property.
        /// </summary>
        /// <value>The HomeSpd property.</value>
        /// <remarks>The property 'HomeSpd' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity HomeSpd
    {
      // The speed is returned as a Quantity, carrying whatever unit the descriptor gives it.
      get {
        	Quantity p0;
        	return TryGetValue("HomeSpd", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the GearTransmissionRatio property.
        /// </summary>
        /// <value>The GearTransmissionRatio property.</value>
        /// <remarks>The property 'GearTransmissionRatio' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public double? GearTransmissionRatio
    {
      // Double values use the nullable pattern, so null means absent, while 0.0 is a real stored
      // value. Check HasValue before dividing by it.
      get {
        	double p0;
        	return TryGetValue("GearTransmissionRatio", out p0) ? new System.Nullable<double>(p0) : new System.Nullable<double>();
      }
    }
    
    
        /// <summary>
        /// Gets the LengthConversionFactor property.
        /// </summary>
        /// <value>The LengthConversionFactor property.</value>
        /// <remarks>The property 'LengthConversionFactor' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public double? LengthConversionFactor
    {
      // The conversion factor is returned unapplied. Nothing in this class multiplies positions by
      // it.
      get {
        	double p0;
        	return TryGetValue("LengthConversionFactor", out p0) ? new System.Nullable<double>(p0) : new System.Nullable<double>();
      }
    }
    
    
        /// <summary>
        /// Gets the VelocityConversionFactor property.
        /// </summary>
        /// <value>The VelocityConversionFactor property.</value>
        /// <remarks>The property 'VelocityConversionFactor' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public double? VelocityConversionFactor
    {
      // Null when absent. No default factor of 1.0 is substituted.
      get {
        	double p0;
        	return TryGetValue("VelocityConversionFactor", out p0) ? new System.Nullable<double>(p0) : new System.Nullable<double>();
      }
    }
    
    
        /// <summary>
        /// Gets the AccelerationConversionFactor property.
        /// </summary>
        /// <value>The AccelerationConversionFactor property.</value>
        /// <remarks>The property 'AccelerationConversionFactor' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public double? AccelerationConversionFactor
    {
      // This is read on its own. It does not depend on the length or velocity factors being
      // present.
      get {
        	double p0;
        	return TryGetValue("AccelerationConversionFactor", out p0) ? new System.Nullable<double>(p0) : new System.Nullable<double>();
      }
    }
    
    
        /// <summary>
        /// Gets the PositionError property.
        /// </summary>
        /// <value>The PositionError property.</value>
        /// <remarks>The property 'PositionError' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity PositionError
    {
      // Null when the descriptor has no position error.
      get {
        	Quantity p0;
        	return TryGetValue("PositionError", out p0) ? p0 : null;
      }
    }
    #endregion
	
    }
}
