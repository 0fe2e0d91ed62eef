using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.ILcInjectorValve
 
 This is the LC extension of the generic IModule capability.ITwoPositionNPortValve.
 It provides an additional capability for parking of the needle/fiber injection tools.
 
 Properties:
 SwitchTime: Valve switch time. I.e. the duration of a switch between 1 to 2 or 2 to 1 after the actual move command.
*/

/// <summary>
/// IModule capability.ILcInjectorValve
/// 
/// This is the LC extension of the generic IModule capability.ITwoPositionNPortValve.
/// It provides an additional capability for parking of the needle/fiber injection tools.
/// 
/// Properties:
/// SwitchTime: Valve switch time. I.e. the duration of a switch between 1 to 2 or 2 to 1 after the actual move command.
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "ILcInjectorValve" )]
	public interface ILcInjectorValve : ITwoPositionNPortValve, IModule, IModuleReference, ICapability
	{
	#region ITwoPositionNPortValveProperties
	/// <summary>
	/// Valve switch time. I.e. the duration of a switch between 1 to 2 or 2 to 1 after the actual move command.
	/// </summary>
	double? SwitchTime { get; }
	#endregion // ITwoPositionNPortValveProperties
}
}
