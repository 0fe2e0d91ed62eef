using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IWashLiner
 
 WASHLINER
 Capability to manage a wash liner
 
 Properties:
  MaxIndex		 The number of wash available liner positions - 1
*/

/// <summary>
/// IModule capability.IWashLiner
/// 
/// WASHLINER
/// Capability to manage a wash liner
/// 
/// Properties:
/// MaxIndex:              The number of wash available liner positions - 1
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IWashLiner" )]
	public interface IWashLiner : IMoveTarget, IWashSource, IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Returns the number of available Positions -1 
	/// </summary>
	int? MaxIndex { get; }
}
}
