using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The descriptor name must match TypeName. Unlike DilutorValveDrive, this class implements no
    /// drive interface, so it is reached only through the DynamicModule base.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleDescription, "DilutorPlungerDriveDescription")]
    internal class DilutorPlungerDrive : DynamicModule
    {
        #region Internal Constructor
        
        /// <summary>
        /// The constructor is internal, and the base class does all the setup.
        /// </summary>
        internal DilutorPlungerDrive() : base() { }
        
        #endregion

        #region Public static Accessors

        /// <summary>
        /// Gets the type name of the driver model object type "Dilutor Plunger Drive" as it is mapped in the driver model descriptor file
        /// </summary>
        public static string TypeName
        {
          // Must stay equal to the string in the DriverModelObject attribute.
          get { return "DilutorPlungerDriveDescription"; }
        }
    
        /// <summary>
        /// Reads the attribute declared directly on DilutorPlungerDrive, not on a base type.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
          // The [0] index throws if the attribute is removed from the class, because inherit is
          // false.
          get { return typeof (DilutorPlungerDrive).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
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
      // Null when the lookup fails. A stored 0 comes back as 0.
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
        ///     EncoderMagneticLevelOutOfRange - the encoder is not providing proper electrical values to the drive     
        /// </summary>
        public enum DeviceErrorOptions
        {                  
           /// <summary>
           /// None must stay 0 so that an error code of 0 parses to None.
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
           /// This drive uses code 128 for the encoder entry. The bubble detector and pump give 128
           /// a different name, so the same number means different things per module.
           /// </summary>
           EncoderMagneticLevelOutOfRange= 128

        }//DeviceErrorOptions
    														
        /// <summary>
        /// Returns Enum of DeviceError property for DilutorPlungerDrive module
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum
        {
            // This throws when DeviceError is null, because the empty string cannot be parsed.
            // Codes that are undefined but numeric, such as 25 to 127, return an unnamed value
            // without throwing.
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
      // This is the raw device error code that DeviceError_Enum parses.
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
           /// -1 is a valid state here, so signed codes must pass through unchanged.
           /// </summary>
           StartUp = -1,
           NotReadyToSwitchOn = 0,
           ReadyToSwitchOn = 1,
           Operational = 2,
           FaultReactionActive = 3,
           FaultPending = 4

        }//DeviceStateOptions
    														
        /// <summary>
        /// Returns Enum of DeviceState property for DilutorPlungerDrive module
        /// </summary>
        public DeviceStateOptions DeviceState_Enum
        {
            // Same parse rules as the error enum: null throws, and an undefined number such as 7
            // yields an unnamed value.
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
      // Null means the state was not read, which is different from NotReadyToSwitchOn (0).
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
      // Null when absent.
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
      // Null means the calibration state is unknown, not uncalibrated.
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
      // Null means unknown. Treat only true as homed.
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
      // Each access does a new lookup, and no value is cached.
      get {
        	Quantity p0;
        	return TryGetValue("ActualPosition", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the PositionErrorLimit property.
        /// </summary>
        /// <value>The PositionErrorLimit property.</value>
        /// <remarks>The property 'PositionErrorLimit' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity PositionErrorLimit
    {
      // The limit is returned as stored. Nothing here compares it with a position.
      get {
        	Quantity p0;
        	return TryGetValue("PositionErrorLimit", out p0) ? p0 : null;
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
      // Null when absent.
      get {
        	Quantity p0;
        	return TryGetValue("ReferencePosition", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the EncoderIndexPosition property.
        /// </summary>
        /// <value>The EncoderIndexPosition property.</value>
        /// <remarks>The property 'EncoderIndexPosition' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity EncoderIndexPosition
    {
      // Returned as stored, with no conversion.
      get {
        	Quantity p0;
        	return TryGetValue("EncoderIndexPosition", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the CollRetrDist property.
        /// </summary>
        /// <value>The CollRetrDist property.</value>
        /// <remarks>The property 'CollRetrDist' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity CollRetrDist
    {
      // Null when the descriptor lacks this key.
      get {
        	Quantity p0;
        	return TryGetValue("CollRetrDist", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the CollRetrVel property.
        /// </summary>
        /// <value>The CollRetrVel property.</value>
        /// <remarks>The property 'CollRetrVel' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity CollRetrVel
    {
      // Null when the descriptor lacks this key.
      get {
        	Quantity p0;
        	return TryGetValue("CollRetrVel", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the AxisLength property.
        /// </summary>
        /// <value>The AxisLength property.</value>
        /// <remarks>The property 'AxisLength' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity AxisLength
    {
      // Limits are returned only. No bounds check uses this value in this class.
      get {
        	Quantity p0;
        	return TryGetValue("AxisLength", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the CheckAxisLimit property.
        /// </summary>
        /// <value>The CheckAxisLimit property.</value>
        /// <remarks>The property 'CheckAxisLimit' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public bool? CheckAxisLimit
    {
      // Null differs from false here. A caller that defaults null to false treats an unset flag as
      // off.
      get {
        	bool p0;
        	return TryGetValue("CheckAxisLimit", out p0) ? new System.Nullable<bool>(p0) : new System.Nullable<bool>();
      }
    }
    
    
        /// <summary>
        /// Gets the VelocityMax property.
        /// </summary>
        /// <value>The VelocityMax property.</value>
        /// <remarks>The property 'VelocityMax' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity VelocityMax
    {
      // Returned as stored.
      get {
        	Quantity p0;
        	return TryGetValue("VelocityMax", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the AccelerationMax property.
        /// </summary>
        /// <value>The AccelerationMax property.</value>
        /// <remarks>The property 'AccelerationMax' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity AccelerationMax
    {
      // The acceleration and deceleration limits use separate keys, and neither falls back to the
      // other.
      get {
        	Quantity p0;
        	return TryGetValue("AccelerationMax", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the DecelerationMax property.
        /// </summary>
        /// <value>The DecelerationMax property.</value>
        /// <remarks>The property 'DecelerationMax' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity DecelerationMax
    {
      // Null when absent, even if AccelerationMax is set.
      get {
        	Quantity p0;
        	return TryGetValue("DecelerationMax", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the JerkMax property.
        /// </summary>
        /// <value>The JerkMax property.</value>
        /// <remarks>The property 'JerkMax' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity JerkMax
    {
      // Returned as stored.
      get {
        	Quantity p0;
        	return TryGetValue("JerkMax", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the HomeDetCurr property.
        /// </summary>
        /// <value>The HomeDetCurr property.</value>
        /// <remarks>The property 'HomeDetCurr' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity HomeDetCurr
    {
      // Returned as stored.
      get {
        	Quantity p0;
        	return TryGetValue("HomeDetCurr", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the HomingRetract property.
        /// </summary>
        /// <value>The HomingRetract property.</value>
        /// <remarks>The property 'HomingRetract' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity HomingRetract
    {
      // Returned as stored.
      get {
        	Quantity p0;
        	return TryGetValue("HomingRetract", out p0) ? p0 : null;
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
      // Null when absent.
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
      // Null means absent, while 0.0 is a stored value. Check before dividing.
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
      // Returned unapplied.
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
      // Returned unapplied, with no default.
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
      // Returned unapplied, with no default.
      get {
        	double p0;
        	return TryGetValue("AccelerationConversionFactor", out p0) ? new System.Nullable<double>(p0) : new System.Nullable<double>();
      }
    }
    
    
        /// <summary>
        /// Gets the JerkConversionFactor property.
        /// </summary>
        /// <value>The JerkConversionFactor property.</value>
        /// <remarks>The property 'JerkConversionFactor' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public double? JerkConversionFactor
    {
      // The plunger drive also has a jerk factor, which the valve drive does not.
      get {
        	double p0;
        	return TryGetValue("JerkConversionFactor", out p0) ? new System.Nullable<double>(p0) : new System.Nullable<double>();
      }
    }
    
    
        /// <summary>
        /// Gets the IdxToEdgeTol property.
        /// </summary>
        /// <value>The IdxToEdgeTol property.</value>
        /// <remarks>The property 'IdxToEdgeTol' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity IdxToEdgeTol
    {
      // Returned as stored.
      get {
        	Quantity p0;
        	return TryGetValue("IdxToEdgeTol", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the UpperAxisLimit property.
        /// </summary>
        /// <value>The UpperAxisLimit property.</value>
        /// <remarks>The property 'UpperAxisLimit' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity UpperAxisLimit
    {
      // The upper and lower limits are read separately. Their order is not checked here.
      get {
        	Quantity p0;
        	return TryGetValue("UpperAxisLimit", out p0) ? p0 : null;
      }
    }
    
    
        /// <summary>
        /// Gets the LowerAxisLimit property.
        /// </summary>
        /// <value>The LowerAxisLimit property.</value>
        /// <remarks>The property 'LowerAxisLimit' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public Quantity LowerAxisLimit
    {
      // Null when absent. Nothing enforces that the lower limit is below the upper one.
      get {
        	Quantity p0;
        	return TryGetValue("LowerAxisLimit", out p0) ? p0 : null;
      }
    }
    #endregion
	
    }
}
