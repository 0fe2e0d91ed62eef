using System.Dynamic;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

// ReSharper disable once CheckNamespace
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <Description>Available for PalHTXPlus with SPME needles only. Only Applicable slaves of this heaters were altered to include this heater module. Unfortunately this heater module used significant and up to now unassigned inputs/outputs. Therefore it was not possible to provide a flux control module for slaves with filled IO with this heater module.<para/></Description>
	[DriverModelObject(DriverModelObjectType.Module, @"SyringeHeaterDescription")]
	public class SyringeHeater : DynamicModule, ITemperatureControl
	{
		/// <Attention>This constructor is for synthesizing driver model objects. You should never call it in your drivers!</Attention>
		internal SyringeHeater() : base() { }

		/// <summary> The name of the driver model object type as it appears in the device description. </summary>
		public new static string TypeName
		{
			// This hides the base TypeName and only applies through the SyringeHeater type. It has
			// to match the string in the class attribute.
			get { return @"SyringeHeaterDescription"; }
		}
		
		/// <summary> Returns the metadata of this driver model object type. </summary>
		private static DriverModelObjectAttribute Metadata
		{
			// Index 0 throws if the attribute is removed from the class. Inherited attributes are
			// ignored because of the false argument.
			get { return typeof(SyringeHeater).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
		}

		/// <summary> Maximum configurable temperature</summary>
		public Entities.Quantity MaxTemperature
		{
			get
			{
				Entities.Quantity value;
				// Every getter here returns null for a missing key. Limits and setpoints are
				// returned as stored, with no check that the setpoint lies between MinTemperature
				// and MaxTemperature.
				if (TryGetValue(@"MaxTemperature", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Minimum configurable temperature</summary>
		public Entities.Quantity MinTemperature
		{
			get
			{
				Entities.Quantity value;
				if (TryGetValue(@"MinTemperature", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Standby temperature. The temperature after an analysis run until it is turned off.</summary>
		public Entities.Quantity StandbyTemperature
		{
			get
			{
				Entities.Quantity value;
				if (TryGetValue(@"StandbyTemperature", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Current set temperature</summary>
		public Entities.Quantity TemperatureSetpoint
		{
			get
			{
				Entities.Quantity value;
				if (TryGetValue(@"TemperatureSetpoint", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> Set true in order to be able to use a standby temperature</summary>
		public System.Nullable<bool> StandbyTempControl
		{
			get
			{
				bool value;
				// A missing key gives null, not false, so callers must decide what an unset flag
				// means.
				if (TryGetValue(@"StandbyTempControl", out value))
				{
					return new System.Nullable<bool>(value);
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> The actual and current temperature</summary>
		public Entities.Quantity ActualTemperature
		{
			get
			{
				Entities.Quantity value;
				// This is read from the stored values like the configured settings are. Nothing in
				// this class refreshes it from the device.
				if (TryGetValue(@"ActualTemperature", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> to correct the temperature reading slightly</summary>
		public Entities.Quantity TemperatureSensorOffset
		{
			get
			{
				Entities.Quantity value;
				if (TryGetValue(@"TemperatureSensorOffset", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> to fine tune the accuracy of the temperature reading</summary>
		public System.Nullable<double> TemperatureSensorGain
		{
			get
			{
				double value;
				// This is a plain double rather than a Quantity, so it carries no unit. Null means
				// the key is absent, and a stored gain of 0 is returned as 0.
				if (TryGetValue(@"TemperatureSensorGain", out value))
				{
					return new System.Nullable<double>(value);
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> get first calibration value</summary>
		public Entities.Quantity CalibrationTemperature1
		{
			get
			{
				Entities.Quantity value;
				// The two calibration values are independent keys, so either one can be null while
				// the other is present.
				if (TryGetValue(@"CalibrationTemperature1", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
			
		/// <summary> get second calibration value</summary>
		public Entities.Quantity CalibrationTemperature2
		{
			get
			{
				Entities.Quantity value;
				if (TryGetValue(@"CalibrationTemperature2", out value))
				{
					return value;
				}
				else
				{
					return null;
				}
			}
		}
	}
}
