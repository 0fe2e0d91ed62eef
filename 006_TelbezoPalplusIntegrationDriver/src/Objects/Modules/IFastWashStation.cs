using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IFastWashStation
 
 FASTWASHSTATION
 Capability to manage a fast wash station
 
 Properties:
  WashVialCount The number of wash vial positions
  MaxIndex The number of wash vial positions - 1
*/

/// <summary>
/// IModule capability.IFastWashStation
/// 
/// FASTWASHSTATION
/// Capability to manage a fast wash station
/// 
/// Properties:
/// WashVialCount:          The number of wash vial positions
/// MaxIndex:               The number of wash vial positions - 1
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IFastWashStation" )]
public interface IFastWashStation : IWashStation, IMoveTarget, IWashSource, IWasteTarget, IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Returns the number of available Positions
	/// MaxIndex = WashVialCount - 1 
	/// </summary>
	int? WashVialCount { get; }

	/// <summary>
	/// Returns the number of available Positions -1 
	/// </summary>
	int? MaxIndex { get; }
}
}
