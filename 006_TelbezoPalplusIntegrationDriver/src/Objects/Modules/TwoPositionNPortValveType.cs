/*
 * Describes the two-position N-port valve module type; it adds no settings beyond DirectModule and
 * only reports the name it is registered under.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/// <summary>
/// Module type description of the ITwoPositionNPortValve.
/// </summary>
[DriverModelObject(DriverModelObjectType.ModuleDescription, "TwoPositionNPortValveTypeDescription")]
public class TwoPositionNPortValveType : DirectModule
{
	/// <summary>
	/// Only code in this assembly can construct instances, as the constructor is internal.
	/// </summary>
	internal TwoPositionNPortValveType() { }
	
	/// <summary>
	/// Auton type name
	/// </summary>
	public static string TypeName { get { return Metadata.Name; } }

	/// <summary>
	/// Looks up the first DriverModelObject attribute on this class itself, ignoring base classes,
	/// and TypeName returns its Name; without the attribute the empty array makes the [0] index
	/// throw.
	/// </summary>
	static DriverModelObjectAttribute Metadata
	{ get { return typeof( TwoPositionNPortValveType ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; } }
	
}
}
