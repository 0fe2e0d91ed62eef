using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.ISelectorValve
 
 SELECTORVALVE
 Capability to control a selector valve
 
 Properties:
 NumberOfPorts		   Number of valid valve positions (ports)
  SwitchTime			Valve switch time. I.e. the duration of a switch between port1 and port2 after the actual move command.
*/

/// <summary>
/// IModule capability.ISelectorValve
/// 
/// SELECTORVALVE
/// Capability to control a selector valve
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "ISelectorValve" )]
	public interface ISelectorValve : IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Number of valid valve positions (ports)
	/// </summary>
	int? NumberOfPorts { get; }

	/// <summary>
	/// Valve switch time. I.e. the duration of a switch between port1 and port2 after the actual move command.
	/// </summary>
	double? SwitchTime { get; }
}
}
