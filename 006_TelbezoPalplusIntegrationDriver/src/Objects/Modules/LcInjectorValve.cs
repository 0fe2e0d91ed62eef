using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/// <summary>
/// Auton-type description of the ILcInjectorValve.
/// </summary>
[DriverModelObject(DriverModelObjectType.ModuleDescription, "LcInjectorValveDescription")]
public class LcInjectorValve : DirectModule, ILcInjectorValve
{
	/// <summary>
	/// Internal constructor keeps creation inside this assembly.
	/// </summary>
	internal LcInjectorValve() { }
	
	/// <summary>
	/// Auton type name
	/// </summary>
	public static string TypeName { get { return Metadata.Name; } }

	/// <summary>
	/// Indexing [0] throws if the DriverModelObject attribute is removed from this class; TypeName
	/// depends on it.
	/// </summary>
	static DriverModelObjectAttribute Metadata
	{ get { return typeof( LcInjectorValve ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; } }
	
	#region LcInjectorValveProperties
	/// <summary>
	/// Valve switch time. I.e. the duration of a switch between 1 to 2 or 2 to 1 after the actual move command.
	/// </summary>
	public double? SwitchTime
	{
		get
		{
			double value;
			// Every getter follows the same pattern: a missing or unreadable key gives null, never
			// a default value.
			if ( TryGetValue<double>( "SwitchTime", out value ) )
				return value;
			return null;
		}
	}
	#endregion // LcInjectorValveProperties
	#region LcInjectorValveParameters
	/// <summary>
	/// Length offset for load position
	/// </summary>
	public Quantity ActiveLoadPosition
	{
		get
		{
			Quantity value;
			// ActiveLoadPosition and StandbyInjectPosition are read under separate keys, so either
			// may be null on its own.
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
	#endregion // LcInjectorValveParameters

	#region LcInjectorValveParametersVe
	/// <summary>
	/// Reference drive port
	/// </summary>
	public string HomePosition
	{
		get
		{
			string value;
			// HomePosition is a string here, unlike the int HomePositionPort of the selector
			// valve.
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
			// Null means the key is absent, which is distinct from false.
			if ( TryGetValue<bool>( "SyncPinLogic", out value ) )
				return value;
			return null;
		}
	}
	#endregion // LcInjectorValveParametersVe

	#region LcInjectorValveModuleCapability
	/// <summary>
	/// Returns an Auton-object of type "LC-injector-valve-type"
	/// </summary>
	public IModuleReference LcInjectorType
	{
		get
		{
			IModuleReference value;
			// Null when no LC injector type reference is stored.
			if ( TryGetValue<IModuleReference>( "LcInjectorType", out value ) )
				return value;
			return null;
		}
	}
	#endregion // LcInjectorValveModuleCapability
}
}
