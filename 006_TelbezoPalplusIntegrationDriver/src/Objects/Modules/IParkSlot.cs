using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IParkSlot
 
 PARKSLOT
 Capability to provide access to the park stations available tools
 
 Properties:
  ParkStationName	The name of the parkstation which owns the module
  Tool	 The Habil that was stored at this parkslot position
*/

/// <summary>
/// IModule capability.IParkSlot
/// 
/// PARKSLOT
/// Capability to provide access to the park stations available tools
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IParkSlot" )]
	public interface IParkSlot : IModule, IModuleReference, ICapability
	{
	#region Properties
	/// <summary>
	/// Gets the name of the parkstation which owns the module
	/// </summary>
	string ParkStationName { get; }

	/// <summary>
	/// Gets the Habil that was stored at this parkslot position or null
	/// </summary>
	IModuleReference Tool { get; }
	#endregion
}
}
