using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.ITemperatureControl
 
 TEMPERATURECONTROL
 Capability to control the temperature
 
 Properties:
  ActualTemperature The actual temperature
*/

/// <summary>
/// IModule capability.ITemperatureControl
/// 
/// TEMPERATURECONTROL
/// Capability to control the temperature
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "ITemperatureControl" )]
	public interface ITemperatureControl : IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Gets the actual temperature
	/// </summary>
	Quantity ActualTemperature { get; }
}
}
