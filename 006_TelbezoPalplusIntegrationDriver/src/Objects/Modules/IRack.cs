using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IRack
 
 RACK
 Capability to provide the data of a rack
 
 Properties:
   MaxIndex		 The maximum Index of an available rack

 Remark: If the driver doesn't differentiate vials in different racks the whole collection of racks is seen as ONE rack. If
 the driver differentiates the racks so could do one vialContainer per available rack.
*/

/// <summary>
/// IModule capability.IRack
/// 
/// RACK
/// Capability to provide the data of a rack
/// 
/// Remark: If the driver doesn't differentiate vials in different racks the whole collection of racks is seen as ONE rack. If
/// the driver differentiates the racks so could do one vialContainer per available rack.
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IRack" )]
public interface IRack : ITray, IVialContainer, IMoveTarget, IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Gets the maximum Index of an available rack
	/// </summary>
	int? MaxIndex { get; }
}
}
