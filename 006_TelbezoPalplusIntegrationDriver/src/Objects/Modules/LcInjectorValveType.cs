/*
 * Describes the LC injector valve module type; it adds no settings beyond DirectModule and only
 * reports the name it is registered under.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/// <summary>
/// Module type description of the ILcInjectorValve.
/// </summary>
[DriverModelObject(DriverModelObjectType.ModuleDescription, "LcInjectorValveTypeDescription")]
public class LcInjectorValveType : DirectModule
{
	/// <summary>
	/// The internal constructor keeps creation of instances inside this assembly.
	/// </summary>
	internal LcInjectorValveType() { }
	
	/// <summary>
	/// Auton type name
	/// </summary>
	public static string TypeName { get { return Metadata.Name; } }

	/// <summary>
	/// Reads the DriverModelObject attribute declared on this exact class, not inherited ones, so
	/// TypeName yields its Name; the class must keep that attribute, or the [0] index throws.
	/// </summary>
	static DriverModelObjectAttribute Metadata
	{ get { return typeof( LcInjectorValveType ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; } }
	
}
}
