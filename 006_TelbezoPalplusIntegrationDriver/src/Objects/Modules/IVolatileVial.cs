using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.volatile IVial
 
 VOLATILEVIAL
 Standard Capability to move an volatile vial into the sampling line of an HS sampler. For HS sampler only.
 
 Properties:
  MaxIndex The maximum Index of an available volatile vial
*/

/// <summary>
/// IModule capability.IVolatileVial
/// 
/// VOLATILEVIAL
/// Standard Capability to move an volatile vial into the sampling line of an HS sampler. For HS sampler only.
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IVolatileVial" )]
public interface IVolatileVial : IVial, IMoveTarget, IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Gets the MaxIndex
	/// </summary>
	int? MaxIndex { get; }
}
}
