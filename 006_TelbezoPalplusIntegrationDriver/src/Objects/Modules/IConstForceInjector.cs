using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IConstForceInjector
 
 CONSTFORCEINJECTOR
 Capability to control a injector
 
 Properties:
 MaxIndex	The maximum Index of an available injector
*/

/// <summary>
/// IModule capability.IConstForceInjector
/// 
/// CONSTFORCEINJECTOR
/// Capability to control a injector
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IConstForceInjector" )]
public interface IConstForceInjector : IInjector, IMoveTarget, IModule, IModuleReference, ICapability
	{
		/// <summary>
		/// Gets the maximum Index of an available injector
		/// </summary>
	int? MaxIndex { get; }
}
}
