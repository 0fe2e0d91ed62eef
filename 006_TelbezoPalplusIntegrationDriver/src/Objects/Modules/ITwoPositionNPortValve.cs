using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.ITwoPositionNPortValve
 
 Properties:
 SwitchTime: Valve switch time. I.e. the duration of a switch between 1 to 2 or 2 to 1 after the actual move command.
*/

/// <summary>
/// IModule capability.ITwoPositionNPortValve
/// 
/// Properties:
/// SwitchTime: Valve switch time. I.e. the duration of a switch between 1 to 2 or 2 to 1 after the actual move command.
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "ITwoPositionNPortValve" )]
	public interface ITwoPositionNPortValve : IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Valve switch time. I.e. the duration of a switch between 1 to 2 or 2 to 1 after the actual move command.
	/// </summary>
	double? SwitchTime { get; }
}
}
