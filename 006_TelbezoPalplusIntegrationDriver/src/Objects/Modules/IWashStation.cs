using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IWashStation
 
 WASHSTATION
 Capability to manage a wash station
 
 Properties:
  Type			  The wash station type
  WashVialCount The number of wash vial positions
  MaxIndex		 The number of wash vial positions - 1
*/

/// <summary>
/// IModule capability.IWashStation
/// 
/// WASHSTATION
/// Capability to manage a wash station
/// 
/// Properties:
/// Type:                    The wash station type
/// WashVialCount:          The number of wash vial positions
/// MaxIndex:               The number of wash vial positions - 1
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IWashStation" )]
	public interface IWashStation : IMoveTarget, IWashSource, IWasteTarget, IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Gets the wash station type
	/// </summary>
	string Type { get; }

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
