using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IVialContainer
 
 VIALCONTAINER
 Capability to provide the data of a container of a number of vials
 
 Properties:
  MaxIndex		 The maximum Index of an available vialContainer

 Remark: If the driver doesn't differentiate the vial containers the whole collection of them is seen as ONE container. If
 the driver differentiates the containers so could do one vialContainer per available container.
*/

/// <summary>
/// IModule capability.IVialContainer
/// 
/// VIALCONTAINER
/// Capability to provide the data of a container of a number of vials
/// 
/// Remark: If the driver doesn't differentiate the vial containers the whole collection of them is seen as ONE container. If
/// the driver differentiates the containers so could do one vialContainer per available container.
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IVialContainer" )]
	public interface IVialContainer : IMoveTarget, IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Gets the maximum Index of an available vialContainer
	/// </summary>
	int? MaxIndex { get; }
}
}
