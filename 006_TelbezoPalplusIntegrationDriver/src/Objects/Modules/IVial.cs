using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IVial
 
 VIAL
 Standard Capability to provide the data of a vial
 
 Properties:
  MaxIndex		 The maximum Index of an available vial
*/

/// <summary>
/// IModule capability.IVial
/// 
/// VIAL
/// Standard Capability to provide the data of a vial
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IVial" )]
	public interface IVial : IMoveTarget, IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Gets the maximum Index of an available vial
	/// </summary>
	int? MaxIndex { get; }
}
}
