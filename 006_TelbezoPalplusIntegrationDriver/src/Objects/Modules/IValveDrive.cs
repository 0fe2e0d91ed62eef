using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IValveDrive
 
 Properties:
 ShowLocation indicates whether the application shows a picture representing the valve's current switch position (used only in Photometers).
*/

/// <summary>
/// IModule capability.IValveDrive
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IValveDrive" )]
public interface IValveDrive : IModule, IModuleReference, ICapability
	{
	#region ValveDriveProperties
	/// <summary>
	/// Enable indication of valve switch position (used only in Photometers)
	/// </summary>
	bool? ShowLocation { get; }
	#endregion // ValveDriveProperties
}
}
