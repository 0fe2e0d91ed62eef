using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IIncubator

 INCUBATOR
 Capability to control an incubator

  Properties:
  MaxIndex			 The maximum Index of an available incubator
  ActualTemperature	  The actual temperature of the incubator
*/

/// <summary>
/// IModule capability.IIncubator
/// 
/// INCUBATOR
/// Capability to control an incubator
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IIncubator" )]
public interface IIncubator : IVialContainer, IMoveTarget, ITemperatureControl, IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Gets the maximum Index of an available incubator
	/// </summary>
	int? MaxIndex { get; }
}
}
