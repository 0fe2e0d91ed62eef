using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IToolAdapter
 
 TOOLADAPTER
 Capability to provide the tool adapter settings
 
 Properties:
  MaxIndex The number of tool positions - 1
*/

/// <summary>
/// IModule capability.IToolAdapter
/// 
/// TOOLADAPTER
/// Capability to provide the tool adapter settings
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IToolAdapter" )]
	public interface IToolAdapter : IMoveTarget, IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Returns the number of available Positions -1 
	/// </summary>
	int? MaxIndex { get; }
}
}
