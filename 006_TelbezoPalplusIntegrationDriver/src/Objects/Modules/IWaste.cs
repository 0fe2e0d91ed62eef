using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IWaste
 
 WASTE
 Capability to manage a waste station
 
 Properties:
  MaxIndex The number of available positions - 1
*/


/// <summary>
/// IModule capability.IWaste
/// 
/// WASTE
/// Capability to manage a waste station
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IWaste" )]
	public interface IWaste : IMoveTarget, IWasteTarget, IModule, IModuleReference, ICapability
	{
	#region Properties
	/// <summary>
	/// Gets the the number of available Positions -1 
	/// </summary>
	int? MaxIndex { get; }
	#endregion // Properties
}
}
