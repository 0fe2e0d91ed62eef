using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IInjector
 
 INJECTOR
 Capability to control a injector
 
 Properties:
 Type		   The injector type
 MaxIndex	   The maximum Index of an available injector
*/

/// <summary>
/// IModule capability.IInjector
/// 
/// INJECTOR
/// Capability to control a injector
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IInjector" )]
public interface IInjector : IMoveTarget, IModule, IModuleReference, ICapability
	{
		/// <summary>
		/// Gets the injector type
		/// </summary>
	string Type { get; }

		/// <summary>
		/// Gets the maximum Index of an available injector
		/// </summary>
	int? MaxIndex { get; }
}
}
