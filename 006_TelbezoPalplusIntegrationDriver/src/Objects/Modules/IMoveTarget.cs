using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IMoveTarget
 
 MOVETARGET
 Capability to move a robot arm to a specific target position
 
 Properties:
  MaxIndex The maximal index value
*/

/// <summary>
/// IModule capability.IMoveTarget
/// 
/// MOVETARGET
/// Capability to move a robot arm to a specific target position
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IMoveTarget" )]
public interface IMoveTarget : IModule, IModuleReference, ICapability
	{
		/// <summary>
		/// Gets the Maximum Index Value
		/// </summary>
	int? MaxIndex { get; }
}
}
