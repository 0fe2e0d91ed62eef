using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, TypeName)]	
    public class HeatexStirrerDrive : MachineObjectData, IPalDriveRotative
	{
		/// <summary>
		/// Registered as the type name through the ModelObject attribute; renaming it changes the
		/// type name this object is known by.
		/// </summary>
		public const string TypeName = "HeatexStirrerDriveDescription";
		
		//############### constructor declaration ###############
		internal HeatexStirrerDrive(MachineObjectData dataObject) : base(dataObject){}
		
		#region MachineObject related definitions
		public new HeatexStirrerDrive CreateUpdateObject()
		{
			// Converts the base update copy back to HeatexStirrerDrive.
			return base.CreateUpdateObject().ToModelObject<HeatexStirrerDrive>();
		}
		#endregion
		#region PropertyDefinitions
		
		private static ModelObjectAttribute Metadata 
		{
			get 
			{ 
			   // Index 0 relies on the ModelObject attribute declared on this class.
			   return typeof(HeatexStirrerDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}		

		/// <summary>
		/// Held as an int id; the same parameter name appears on HeatModule.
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
		/// Dynamic reduction factor. [1<=n<=100]
		/// For example, factor 2 means that the axis only have half the max speed and acceleration.
		/// </summary>
		public ParameterAccessor<double> DynRedFactor
		{
			get 
			{ 
				// Range 1 to 100 is stated in the comment above but not checked here; factor 4
				// gives a quarter of the maximum speed and acceleration.
				return new ParameterAccessor<double>(this, "DynRedFactor"); 
			}
		}

		/// <summary>
		/// True if the axis has been calibrated yet.
		/// </summary>
		public ParameterAccessor<bool> IsCalibrated
		{
			get 
			{ 
				return new ParameterAccessor<bool>(this, "IsCalibrated"); 
			}
		}

		/// <summary>
		/// True if the drive has been homed yet.
		/// </summary>
		public ParameterAccessor<bool> IsHomed
		{
			get 
			{ 
				return new ParameterAccessor<bool>(this, "IsHomed"); 
			}
		}

		/// <summary>
		/// Actual drive position in [mm]
		/// </summary>
		public ParameterAccessor<double> ActualPosition
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "ActualPosition"); 
			}
		}

		/// <summary>
		/// Transmission ratio of the belt drive between the motor (spindle) and the axis (also see transmission spindle ratio).
		/// </summary>
		public ParameterAccessor<double> GearTransmissionRatio
		{
			get 
			{ 
				return new ParameterAccessor<double>(this, "GearTransmissionRatio"); 
			}
		}

		/// <summary>
		/// Factor for distance conversions between the axis and the encoder (including the gear ratio).
		/// Conversion from X[unit] to Y[ticks] is: Y = (X * GearTransmissionRatio) * [Ticks/Unit] = X * LengthConversionFactor
		/// </summary>
		public ParameterAccessor<double> LengthConversionFactor
		{
			get 
			{ 
				// Example: with a factor of 200 ticks per unit, 2.5 units convert to 500 ticks.
				return new ParameterAccessor<double>(this, "LengthConversionFactor"); 
			}
		}

		/// <summary>
		/// Factor for velocity conversions between the axis and the encoder (including the gear ratio).
		/// Conversion from V[unit/s] to V'[ticks/s] is: V' = (V * GearTransmissionRatio) * [Ticks/Unit] = V * VelocityConversionFactor
		/// </summary>
		public ParameterAccessor<double> VelocityConversionFactor
		{
			get 
			{ 
				// Example: with a factor of 200, a speed of 3 units/s converts to 600 ticks/s.
				return new ParameterAccessor<double>(this, "VelocityConversionFactor"); 
			}
		}

		/// <summary>
		/// Factor for acceleration conversions between the axis and the encoder (including the gear ratio).
		/// Conversion from A[unit/s²] to A'[ticks/s²] is: A' = (A * GearTransmissionRatio) * [Ticks/Unit] = A * AccelerationConversionFactor
		/// </summary>
		public ParameterAccessor<double> AccelerationConversionFactor
		{
			get 
			{ 
				// The three conversion factors are stored separately; nothing here keeps them
				// consistent with GearTransmissionRatio.
				return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); 
			}
		}
		#endregion
	}
}
