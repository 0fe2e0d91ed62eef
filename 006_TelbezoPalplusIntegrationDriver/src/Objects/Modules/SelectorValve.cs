using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/// <summary>
/// Auton-type description of the ISelectorValve.
/// </summary>
[DriverModelObject(DriverModelObjectType.ModuleDescription, "SelectorValveDescription")]
public class SelectorValve : DirectModule, ISelectorValve
{
	/// <summary>
	/// Internal constructor keeps creation inside this assembly.
	/// </summary>
	internal SelectorValve() { }
	
	/// <summary>
	/// Auton type name
	/// </summary>
	public static string TypeName { get { return Metadata.Name; } }

	/// <summary>
	/// Throws on access if the DriverModelObject attribute is missing, since [0] is taken
	/// unchecked.
	/// </summary>
	static DriverModelObjectAttribute Metadata
	{ get { return typeof( SelectorValve ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; } }
	
	#region SelectorValveProperties
	/// <summary>
	/// Number of valid valve positions (ports)
	/// </summary>
	public int? NumberOfPorts
	{
		get
		{
			int value;
			// Null when the port count is not configured; callers should check before using it as
			// a bound.
			if ( TryGetValue<int>( "NumberOfPorts", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Valve switch time. I.e. the duration of a switch between port1 and port2 after the actual move command.
	/// </summary>
	public double? SwitchTime
	{
		get
		{
			double value;
			if ( TryGetValue<double>( "SwitchTime", out value ) )
				return value;
			return null;
		}
	}

	/// <summary>
	/// Reference drive port
	/// </summary>
	public int? HomePositionPort
	{
		get
		{
			int value;
			// No check ties this value to NumberOfPorts; each is read independently.
			if ( TryGetValue<int>( "HomePositionPort", out value ) )
				return value;
			return null;
		}
	}
	#endregion // SelectorValveProperties
}
}
