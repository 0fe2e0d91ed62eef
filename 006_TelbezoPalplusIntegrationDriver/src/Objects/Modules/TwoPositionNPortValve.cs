using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/// <summary>
/// Auton-type description of the ITwoPositionNPortValve.
/// </summary>
[DriverModelObject(DriverModelObjectType.ModuleDescription, "TwoPositionNPortValveDescription")]
public class TwoPositionNPortValve : DirectModule, ITwoPositionNPortValve
{
	/// <summary>
	/// Internal constructor keeps creation inside this assembly.
	/// </summary>
	internal TwoPositionNPortValve() { }
	
	/// <summary>
	/// Auton type name
	/// </summary>
	public static string TypeName { get { return Metadata.Name; } }

	/// <summary>
	/// Relies on the DriverModelObject attribute being present; otherwise [0] throws.
	/// </summary>
	static DriverModelObjectAttribute Metadata
	{ get { return typeof( TwoPositionNPortValve ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; } }
	
	#region TwoPositionNPortValveProperties
	/// <summary>
	/// Valve switch time. I.e. the duration of a switch between 1 to 2 or 2 to 1 after the actual move command.
	/// </summary>
	public double? SwitchTime
	{
		get
		{
			double value;
			// A missing key returns null instead of 0, so an absent switch time is not mistaken
			// for an instant switch.
			if ( TryGetValue<double>( "SwitchTime", out value ) )
				return value;
			return null;
		}
	}
	#endregion // TwoPositionNPortValveProperties
	#region TwoPositionNPortValveParameters
	/// <summary>
	/// Length offset for load position
	/// </summary>
	public Quantity ActiveLoadPosition
	{
		get
		{
			Quantity value;
			// Each offset is looked up under its own key and may be null independently of the
			// other.
			if ( TryGetValue<Quantity>( "ActiveLoadPosition", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Length offset for injecting
	/// </summary>
	public Quantity StandbyInjectPosition
	{
		get
		{
			Quantity value;
			if ( TryGetValue<Quantity>( "StandbyInjectPosition", out value ) )
				return value;
			return null;
		}
	}
	#endregion // TwoPositionNPortValveParameters

	#region TwoPositionNPortValveParametersVe
	/// <summary>
	/// Reference drive port
	/// </summary>
	public string HomePosition
	{
		get
		{
			string value;
			// Returned as a string, not a port number; null when the key is absent.
			if ( TryGetValue<string>( "HomePosition", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Drive velocity
	/// </summary>
	public Quantity Velocity
	{
		get
		{
			Quantity value;
			if ( TryGetValue<Quantity>( "Velocity", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Move delay time (for optimized valve moves)
	/// </summary>
	public Quantity MoveDelay
	{
		get
		{
			Quantity value;
			if ( TryGetValue<Quantity>( "MoveDelay", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Synchronize SyncPin state with Network Pin Logic (for optimized valve mothion)
	/// </summary>
	public bool? SyncPinLogic
	{
		get
		{
			bool value;
			// Null means not configured, which is different from false.
			if ( TryGetValue<bool>( "SyncPinLogic", out value ) )
				return value;
			return null;
		}
	}
	#endregion // TwoPositionNPortValveParametersVe
}
}
