using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/// <summary>
/// Module type description of the ISelectorValve.
/// </summary>
[DriverModelObject(DriverModelObjectType.ModuleDescription, "SelectorValveTypeDescription")]
public class SelectorValveType : DirectModule
{
	/// <summary>
	/// Internal constructor keeps creation inside this assembly.
	/// </summary>
	internal SelectorValveType() { }
	
	/// <summary>
	/// Auton type name
	/// </summary>
	public static string TypeName { get { return Metadata.Name; } }

	/// <summary>
	/// Relies on the DriverModelObject attribute; [0] throws without it.
	/// </summary>
	static DriverModelObjectAttribute Metadata
	{ get { return typeof( SelectorValveType ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; } }
	
	#region SelectorValveTypeProperties
	/// <summary>
	/// Number of valid valve positions (ports)
	/// </summary>
	public int? NumberOfPorts
	{
		get
		{
			int value;
			// Reads the same key as SelectorValve.NumberOfPorts, but from this type description's
			// own values.
			if ( TryGetValue<int>( "NumberOfPorts", out value ) )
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
			// Null when unset; it is not validated against NumberOfPorts.
			if ( TryGetValue<int>( "HomePositionPort", out value ) )
				return value;
			return null;
		}
	}
	#endregion // SelectorValveTypeProperties
}
}
