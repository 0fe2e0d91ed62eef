using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Description for <b>SPMEArrowCond</b>.
	/// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "SPMEArrowCondDescription")]
	public class SPMEArrowCond : DynamicModule, Telbezo.Palplus.Integration.Driver.Modules.IConditioningStation, IMoveTarget, ITeachTarget, ITemperatureControl, IModule, IModuleReference, ICapability
	{
		/// <summary>
		/// Only code in this assembly can create an instance.
		/// </summary>
		internal SPMEArrowCond()
		{
		}

		/// <summary>
		/// Gets the type name of the class which is used in the configuration.
		/// </summary>
		public static string TypeName
		{
			// This must stay identical to the name in the DriverModelObject attribute.
			get
			{
                return "SPMEArrowCondDescription";
			}
		}

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] throws if the DriverModelObject attribute is removed from this
                // class.
                return typeof(SPMEArrowCond).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

		                                /// <summary>
		/// Gets the value of property <b>MaxIndex</b>.
		/// </summary>
		public int? MaxIndex  {  
		    get  
		    {
                int value;
                // This is null when the store holds no int under "MaxIndex".
                if (TryGetValue<int>("MaxIndex", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>MaxTemperature</b>.
		/// </summary>
		public Quantity MaxTemperature  {  
		    get  
		    {
                // Each temperature getter returns null when its key is unset, so range checks must
                // allow for a missing bound.
                Quantity value;if (TryGetValue<Quantity>("MaxTemperature", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>MinTemperature</b>.
		/// </summary>
		public Quantity MinTemperature  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("MinTemperature", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>StandbyTemperature</b>.
		/// </summary>
		public Quantity StandbyTemperature  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("StandbyTemperature", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>TemperatureSetpoint</b>.
		/// </summary>
		public Quantity TemperatureSetpoint  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("TemperatureSetpoint", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>StandbyTempControl</b>.
		/// </summary>
		public bool? StandbyTempControl  {  
		    get  
		    {
                bool value;
                // Three states are possible: true, false, or null when the flag is not stored.
                if (TryGetValue<bool>("StandbyTempControl", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>ActualTemperature</b>.
		/// </summary>
		public Quantity ActualTemperature  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("ActualTemperature", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>DeviceWriteMapId</b>.
		/// </summary>
		public int? DeviceWriteMapId  {  
		    get  
		    {
                int value;
                // An unset "DeviceWriteMapId" returns null, keeping 0 as a real stored value.
                if (TryGetValue<int>("DeviceWriteMapId", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the enum value of property <b>DeviceError</b>.
		/// </summary>
		public DeviceErrorOptions DeviceError_Enum  {  
		    get  
		    {
                // This enum is nested in this class and is a separate type from
                // FiberConditioningStation.DeviceErrorOptions. It shares the same numbers, so the
                // two can only be converted by value. A stored 129 parses to TempSensDefect, and
                // an unnamed number is returned as a bare cast.
                if (!DeviceError.HasValue)
                {
                    return DeviceErrorOptions.None;
                }
                return (DeviceErrorOptions)System.Enum.Parse(typeof(DeviceErrorOptions),DeviceError.ToString());
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>DeviceError</b>.
		/// </summary>
		public int? DeviceError  {  
		    get  
		    {
                int value;
                // This raw code feeds DeviceError_Enum; it is null when the store holds no int
                // under "DeviceError".
                if (TryGetValue<int>("DeviceError", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
				/// <summary>
		/// Options for the <b>DeviceError</b> property.
		/// </summary>
        public enum DeviceErrorOptions
        {
			/// <summary>
			/// Option <b>None</b>.
			/// </summary>
			 None=0,
			/// <summary>
			/// Option <b>PllNotLocked</b>.
			/// </summary>
			 PllNotLocked=1,
			/// <summary>
			/// Option <b>ComputingTime</b>.
			/// </summary>
			 ComputingTime=2,
			/// <summary>
			/// Option <b>I2tLimitMotorOrDrive</b>.
			/// </summary>
			 I2tLimitMotorOrDrive=3,
			/// <summary>
			/// Option <b>CurrentLimitMotorOrDrive</b>.
			/// </summary>
			 CurrentLimitMotorOrDrive=4,
			/// <summary>
			/// Option <b>BridgeVoltageOutOfRange</b>.
			/// </summary>
			 BridgeVoltageOutOfRange=5,
			/// <summary>
			/// Option <b>BridgeOverCurrentLimit</b>.
			/// </summary>
			 BridgeOverCurrentLimit=6,
			/// <summary>
			/// Option <b>TemperatureLimit</b>.
			/// </summary>
			 TemperatureLimit=7,
			/// <summary>
			/// Option <b>VoltageOutOfRange</b>.
			/// </summary>
			 VoltageOutOfRange=8,
			/// <summary>
			/// Option <b>ExternalError</b>.
			/// </summary>
			 ExternalError=9,
			/// <summary>
			/// Option <b>NoValidTamaCodeAvailable</b>.
			/// </summary>
			 NoValidTamaCodeAvailable=10,
			/// <summary>
			/// Option <b>InvalidPersistentParameters</b>.
			/// </summary>
			 InvalidPersistentParameters=11,
			/// <summary>
			/// Option <b>TamaOutOfMemory</b>.
			/// </summary>
			 TamaOutOfMemory=12,
			/// <summary>
			/// Option <b>TamaDivisionByZero</b>.
			/// </summary>
			 TamaDivisionByZero=13,
			/// <summary>
			/// Option <b>TamaNullReference</b>.
			/// </summary>
			 TamaNullReference=14,
			/// <summary>
			/// Option <b>TamaIndexOutOfRange</b>.
			/// </summary>
			 TamaIndexOutOfRange=15,
			/// <summary>
			/// Option <b>TamaCorruptedState</b>.
			/// </summary>
			 TamaCorruptedState=16,
			/// <summary>
			/// Option <b>MonitorIsNotRunning</b>.
			/// </summary>
			 MonitorIsNotRunning=17,
			/// <summary>
			/// Option <b>InvalidEepromData</b>.
			/// </summary>
			 InvalidEepromData=18,
			/// <summary>
			/// Option <b>EepromWriteOperationFailed</b>.
			/// </summary>
			 EepromWriteOperationFailed=19,
			/// <summary>
			/// Option <b>SafeTorqueOffActiveWarning</b>.
			/// </summary>
			 SafeTorqueOffActiveWarning=20,
			/// <summary>
			/// Option <b>SafeTorqueOffInconsistent</b>.
			/// </summary>
			 SafeTorqueOffInconsistent=21,
			/// <summary>
			/// Option <b>SafeTorqueOffStartupTestFailure</b>.
			/// </summary>
			 SafeTorqueOffStartupTestFailure=22,
			/// <summary>
			/// Option <b>SafeTorqueOffPulseTestFailure</b>.
			/// </summary>
			 SafeTorqueOffPulseTestFailure=23,
			/// <summary>
			/// Option <b>SafeTorqueOffTemperatureLimit</b>.
			/// </summary>
			 SafeTorqueOffTemperatureLimit=24,
			/// <summary>
			/// Option <b>HalfbridgeDefect</b>.
			/// </summary>
			 HalfbridgeDefect=128,
			/// <summary>
			/// Option <b>TempSensDefect</b>.
			/// </summary>
			 TempSensDefect=129,
			/// <summary>
			/// Option <b>HeaterCartridgeDefect</b>.
			/// </summary>
			 HeaterCartridgeDefect=130,
			/// <summary>
			/// Option <b>DriveBeltError</b>.
			/// </summary>
			 DriveBeltError=131,
			/// <summary>
			/// Option <b>StepperIcTempLimit</b>.
			/// </summary>
			 StepperIcTempLimit=132,
		}
		                                /// <summary>
		/// Gets the enum value of property <b>DeviceState</b>.
		/// </summary>
		public DeviceStateOptions DeviceState_Enum  {  
		    get  
		    {
                // This follows the same parse path as DeviceError_Enum. A stored 2 maps to
                // Operational.
                if (!DeviceState.HasValue)
                {
                    return DeviceStateOptions.StartUp;
                }
                return (DeviceStateOptions)System.Enum.Parse(typeof(DeviceStateOptions),DeviceState.ToString());
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>DeviceState</b>.
		/// </summary>
		public int? DeviceState  {  
		    get  
		    {
                int value;
                // Negative codes are expected, because StartUp is -1; the value is null when the
                // key is unset.
                if (TryGetValue<int>("DeviceState", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
				/// <summary>
		/// Options for the <b>DeviceState</b> property.
		/// </summary>
        public enum DeviceStateOptions
        {
			/// <summary>
			/// Option <b>StartUp</b>.
			/// </summary>
			 StartUp=-1,
			/// <summary>
			/// Option <b>NotReadyToSwitchOn</b>.
			/// </summary>
			 NotReadyToSwitchOn=0,
			/// <summary>
			/// Option <b>ReadyToSwitchOn</b>.
			/// </summary>
			 ReadyToSwitchOn=1,
			/// <summary>
			/// Option <b>Operational</b>.
			/// </summary>
			 Operational=2,
			/// <summary>
			/// Option <b>FaultReactionActive</b>.
			/// </summary>
			 FaultReactionActive=3,
			/// <summary>
			/// Option <b>FaultPending</b>.
			/// </summary>
			 FaultPending=4,
		}
		                                /// <summary>
		/// Gets the value of property <b>CalibrationTemperature1</b>.
		/// </summary>
		public Quantity CalibrationTemperature1  {  
		    get  
		    {
                // Each of the two calibration temperatures returns null on its own, so one can be
                // set without the other.
                Quantity value;if (TryGetValue<Quantity>("CalibrationTemperature1", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>CalibrationTemperature2</b>.
		/// </summary>
		public Quantity CalibrationTemperature2  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("CalibrationTemperature2", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>TemperatureSensorOffset</b>.
		/// </summary>
		public Quantity TemperatureSensorOffset  {  
		    get  
		    {
                // This is stored as a Quantity, while TemperatureSensorGain is a bare double.
                Quantity value;if (TryGetValue<Quantity>("TemperatureSensorOffset", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>TemperatureSensorGain</b>.
		/// </summary>
		public double? TemperatureSensorGain  {  
		    get  
		    {
                double value;
                // This is null when no double is stored under the key.
                if (TryGetValue<double>("TemperatureSensorGain", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>PenetrationSpeed</b>.
		/// </summary>
		public Quantity PenetrationSpeed  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("PenetrationSpeed", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>DepenetrationSpeed</b>.
		/// </summary>
		public Quantity DepenetrationSpeed  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("DepenetrationSpeed", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>DefNdlPenetrDepth</b>.
		/// </summary>
		public Quantity DefNdlPenetrDepth  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("DefNdlPenetrDepth", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>MaxNdlPenetrDepth</b>.
		/// </summary>
		public Quantity MaxNdlPenetrDepth  {  
		    get  
		    {
                Quantity value;if (TryGetValue<Quantity>("MaxNdlPenetrDepth", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		                                /// <summary>
		/// Gets the value of property <b>GasValveOpened</b>.
		/// </summary>
		public bool? GasValveOpened  {  
		    get  
		    {
                bool value;
                // Three states are possible: true, false, or null when the valve state is not
                // stored.
                if (TryGetValue<bool>("GasValveOpened", out value))
                {   
		            return value;  
		        } 
		        return null;
		    }
		}
		
	}
}
