/*
 * Exposes a two-position N-port valve module as read-only typed properties read by key from the
 * DynamicModule base, each null when TryGetValue fails. It reads the same keys and declares the
 * same StatusOptions numbering as LcInjectorValve, but has no LcInjectorType reference.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Description of 2 position valve
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "TwoPositionNPortValveDescription")]
	public class TwoPositionNPortValve: DynamicModule, ITwoPositionNPortValve
	{
		/// <summary>
		/// Internal, so only this assembly constructs it.
		/// </summary>
		internal TwoPositionNPortValve(): base()
		{
		}
		public static string TypeName => "TwoPositionNPortValveDescription";

		/// <summary>
		/// Reads this class's DriverModelObject attribute by reflection; the [0] index depends on
		/// the attribute declared above.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => typeof(TwoPositionNPortValve).GetCustomAttributes(typeof(DriverModelObjectAttribute), inherit: false)[0] as DriverModelObjectAttribute;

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

		public Quantity ActiveLoadPosition
		{
			get
			{
				if (TryGetValue<Quantity>("ActiveLoadPosition", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		public Quantity StandbyInjectPosition
		{
			get
			{
				if (TryGetValue<Quantity>("StandbyInjectPosition", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Allows to override the home position of the 2-Position NPort valve valve.</summary>
		/// <remarks>@Items={'Default';'ActiveLoadPosition';'StandByInjectPosition'}</remarks>
		public string HomePosition
		{
			get
			{
				if (TryGetValue<string>("HomePosition", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		public Quantity Velocity
		{
			get
			{
				if (TryGetValue<Quantity>("Velocity", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>
		/// Delay in seconds. The LC waits for a given delay before starting another injector action. This is useful to wait for move end in case of the injector does not provide move end.
		/// </summary>
		public Quantity MoveDelay
		{
			get
			{
				if (TryGetValue<Quantity>("MoveDelay", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>
		/// Nullable, so null means unset and stays distinct from false.
		/// </summary>
		public bool? SyncPinLogic
		{
			get
			{
				if (TryGetValue<bool>("SyncPinLogic", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>
		/// Status 3 formats as "3" and parses to StandbyInjectPosition. An undefined number such as
		/// 9 becomes an unnamed StatusOptions value, and a missing Status makes Enum.Parse throw.
		/// </summary>
		public StatusOptions Status_Enum => (StatusOptions)Enum.Parse(typeof(StatusOptions), Status.ToString());

		/// <summary>
		/// Numbering must match the stored Status integers, since Status_Enum converts by number.
		/// </summary>
		public enum StatusOptions
		{
			Service = 0,
			Error = 1,
			ActiveLoadPosition = 2,
			StandbyInjectPosition = 3,
		}

		public int? Status
		{
			get
			{
				if (TryGetValue<int>("Status", out var @value))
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
