/*
 * Exposes a selector valve module as read-only typed properties, each fetching one named value
 * from the DynamicModule base via TryGetValue and returning null when none is found. The integer
 * PortCountDirection is also mapped onto PortCountDirectionOptions.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Description of a selector value
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "SelectorValveDescription")]
	public class SelectorValve: DynamicModule, ISelectorValve
	{
		internal SelectorValve(): base()
		{
		}
		public static string TypeName => "SelectorValveDescription";

		private static DriverModelObjectAttribute Metadata => typeof(SelectorValve).GetCustomAttributes(typeof(DriverModelObjectAttribute), inherit: false)[0] as DriverModelObjectAttribute;

		public int? NumberOfPorts
		{
			get
			{
				if (TryGetValue<int>("NumberOfPorts", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		public Quantity SwitchTime
		{
			get
			{
				if (TryGetValue<Quantity>("SwitchTime", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>
		/// Port number as int?, null when unset; nothing here bounds it by NumberOfPorts.
		/// </summary>
		public int? HomePositionPort
		{
			get
			{
				if (TryGetValue<int>("HomePositionPort", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		public Quantity OffsetPort1
		{
			get
			{
				if (TryGetValue<Quantity>("OffsetPort1", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Clock-wise (1) or ant-clock-wise (2)</summary>
		public PortCountDirectionOptions PortCountDirection_Enum => (PortCountDirectionOptions)Enum.Parse(typeof(PortCountDirectionOptions), PortCountDirection.ToString());

		/// <summary>
		/// Values start at 1: a stored 1 gives ClockWise and 2 gives AntiClockWise. A stored 0 has
		/// no name, and Enum.Parse of "0" yields an unnamed value rather than throwing. A missing
		/// PortCountDirection makes the parse throw.
		/// </summary>
		public enum PortCountDirectionOptions
		{
			ClockWise = 1,
			AntiClockWise = 2,
		}

		public int? PortCountDirection
		{
			get
			{
				if (TryGetValue<int>("PortCountDirection", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>
		/// Current port as stored, read under a key separate from HomePositionPort.
		/// </summary>
		public int? Port
		{
			get
			{
				if (TryGetValue<int>("Port", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		public Quantity ValveDrivePosition
		{
			get
			{
				if (TryGetValue<Quantity>("ValveDrivePosition", out var @value))
				{
					return @value;
				}
				return null;
			}
		}
	}
}
