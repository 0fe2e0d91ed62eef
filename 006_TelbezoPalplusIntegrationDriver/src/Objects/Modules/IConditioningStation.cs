using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IConditioningStation
 
 CONDITIONINGSTATION
 Capability to manage a conditioning station
 
 Properties:
  MaxIndex              The number of wash available conditioning station positions -1
*/

/// <summary>
/// IModule capability.IConditioningStation
/// 
/// CONDITIONINGSTATION
/// Capability to manage a conditioning station
/// 
/// Properties:
/// MaxIndex:             The number of wash available conditioning station positions -1
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IConditioningStation" )]
public interface IConditioningStation : IMoveTarget, IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Returns the number of available Positions -1 
	/// </summary>
	int? MaxIndex { get; }
}
}
