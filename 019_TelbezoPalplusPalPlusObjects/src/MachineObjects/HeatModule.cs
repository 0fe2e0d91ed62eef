using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Device which controls temperature, however does not bring anything in motion.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]	
    public class HeatModule : MachineObjectData, ITemperatureControl
	{
		/// <summary>
		/// Registered as the type name through the ModelObject attribute; renaming it changes the
		/// type name this object is known by.
		/// </summary>
		public const string TypeName = "HeatModuleDescription";
		
		//############### constructor declaration ###############
		internal HeatModule(MachineObjectData dataObject) : base(dataObject){}
		
		#region MachineObject related definitions
		public new HeatModule CreateUpdateObject()
		{
			// Converts the base update copy back to HeatModule.
			return base.CreateUpdateObject().ToModelObject<HeatModule>();
		}
		#endregion
		#region PropertyDefinitions
		
		private static ModelObjectAttribute Metadata 
		{
			get 
			{ 
			   // Index 0 relies on the ModelObject attribute declared on this class.
			   return typeof(HeatModule).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}		

		/// <summary>
		/// Held as an int id; the same parameter name appears on HeatexStirrerDrive.
		/// </summary>
		public ParameterAccessor<int> DeviceWriteMapId
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "DeviceWriteMapId"); 
			}
		}

		/// <summary>
		/// Device Error Code
		/// </summary>
		public ParameterAccessor<int> DeviceError
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "DeviceError"); 
			}
		}

		/// <summary>
		/// Device State
		/// </summary>
		public ParameterAccessor<int> DeviceState
		{
			get 
			{ 
				return new ParameterAccessor<int>(this, "DeviceState"); 
			}
		}

		/// <summary>
		/// Actual temperature of the device [°C].
		/// </summary>
		public ParameterAccessor<double> ActualTemperature
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "ActualTemperature"); 
			}
		}

		/// <summary>
		/// Setpoint temperature of the device [°C]
		/// </summary>
		public ParameterAccessor<double> TemperatureSetpoint
		{
			get 
			{ 
				// These temperatures are stored as they are given; nothing here keeps the setpoint
				// between MinTemperature and MaxTemperature.
				return new ParameterAccessor<double>(this, "TemperatureSetpoint"); 
			}
		}

		/// <summary>
		/// Returns hardware's maximum Temperature [°C].
		/// </summary>
		public ParameterAccessor<double> MaxTemperature
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "MaxTemperature"); 
			}
		}

		/// <summary>
		/// Returns hardware's minimum Temperature [°C].
		/// </summary>
		public ParameterAccessor<double> MinTemperature
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "MinTemperature"); 
			}
		}

		/// <summary>
		/// Standby setpoint temperature [°C].
		/// </summary>
		public ParameterAccessor<double> StandbyTemperature
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "StandbyTemperature"); 
			}
		}

		/// <summary>
		/// Limit heater supply current [A].
		/// </summary>
		public ParameterAccessor<double> CurrentLimit
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "CurrentLimit"); 
			}
		}

		/// <summary>
		/// Maximum slope to heat width heater [°C/min].
		/// </summary>
		public ParameterAccessor<double> MaximumSlope
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "MaximumSlope"); 
			}
		}

		/// <summary>
		/// Proportional gain of regulator.
		/// </summary>
		public ParameterAccessor<double> PIDGain
		{
			get 
			{ 
				// The gain and the time constants below are plain parameters; this class does no
				// control calculation with them.
				return new ParameterAccessor<double>(this, "PIDGain"); 
			}
		}

		/// <summary>
		/// Integral time constant of PID-regulator [s].
		/// </summary>
		public ParameterAccessor<double> PIDITimeConst
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "PIDITimeConst"); 
			}
		}

		/// <summary>
		/// Derivative time constant of PID-regulator [s].
		/// </summary>
		public ParameterAccessor<double> PIDDTimeConst
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "PIDDTimeConst"); 
			}
		}

		/// <summary>
		/// Filter time constant of D-portion of PID-regulator [s].
		/// </summary>
		public ParameterAccessor<double> PIDDFilterTimeConst
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "PIDDFilterTimeConst"); 
			}
		}

		/// <summary>
		/// Maximised temperature error (difference between actual and setpoint temperature) value [°C].
		/// </summary>
		public ParameterAccessor<double> TemperatureErrorLimit
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "TemperatureErrorLimit"); 
			}
		}

		/// <summary>
		/// Limit of Integrator contribution [%].
		/// </summary>
		public ParameterAccessor<double> IntegratorOutputLimit
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "IntegratorOutputLimit"); 
			}
		}

		/// <summary>
		/// Maximum power limit of heater [%].
		/// </summary>
		public ParameterAccessor<double> OutputLimit
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "OutputLimit"); 
			}
		}

		/// <summary>
		/// Boolean switch held next to StandbyTemperature; this class does not act on it.
		/// </summary>
		public ParameterAccessor<bool> StandbyTempControl
		{
			get 
			{ 
				return new ParameterAccessor<bool>(this, "StandbyTempControl"); 
			}
		}
		#endregion
	}
}
