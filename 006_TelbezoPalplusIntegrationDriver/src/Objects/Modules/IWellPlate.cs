using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IWellPlate
 
 WELLPLATE
 Capability to provide the data of a wellplate, container plate
 
 Properties:
   MaxIndex		 The maximum Index of an available wellplate
   MaxVolume		The maximum volume that can be contained in a well in the wellPlate
   WipeOffOffset	   The WipeOff distance from the end of the plate in the plates coordinate system.
   CanWipeOff	  Indicates whether the WipeOffOffset is valid
   
   Remark: If the driver doesn't differentiate vials in different racks the whole collection of racks is seen as ONE rack. If
 the driver differentiates the racks so could do one vialContainer per available rack.
*/

/// <summary>
/// IModule capability.IWellPlate
/// 
/// WELLPLATE
/// Capability to provide the data of a wellplate, container plate
/// 
/// Remark: If the driver doesn't differentiate vials in different racks the whole collection of racks is seen as ONE rack. If
/// the driver differentiates the racks so could do one vialContainer per available rack.
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IWellPlate" )]
	public interface IWellPlate : ITray, IMoveTarget, IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// Gets the maximum Index of an available wellplate
	/// </summary>
	int? MaxIndex { get; }

	/// <summary>
	/// Gets the maximum volume that can be contained in a well in the wellPlate
	/// </summary>
	double? MaxVolume { get; }

	/// <summary>
	/// Gets the wipeoff distance from the end of the plate in the plates coordinate system. This can be different for the x and y
	/// coordinate.
	/// </summary>
	EuclideanVector WipeOffOffset { get; }

	/// <summary>
	/// Indicates to the client wether the WipeOffOffset is valid
	/// </summary>
	bool? CanWipeOff { get; }
}
}
