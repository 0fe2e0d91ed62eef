using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.ITray
 
 TRAY
 Capability to provide the data of a tray
 
 Properties:
   Description	 user defined description
   TrayType		 TrayType used by IAD
   TrayVialTypeName Vial Type name contained in this tray
   TrayContainerName Name of rack that contains this tray
   TrayVialTypeReference Reference to the VialType contained in this tray
   Count			The number of slots for vials
   SlotIndex		Zero based index of the first slot on the rack
   SlotName		The Slot Name
   MaxIndex		 The maximum Index of an available tray
*/

/// <summary>
/// IModule capability.ITray
/// 
/// TRAY
/// Capability to provide the data of a tray
/// </summary>

[DriverModelObject( DriverModelObjectType.ModuleCapability, "ITray" )]
	public interface ITray : IMoveTarget, IModule, IModuleReference, ICapability
	{
	/// <summary>
	/// User defined description, assigned in the System Configuration program
	/// </summary>
	string Description { get; }
	/// <summary>
	/// Tray type name assigned in the System Configuration program
	/// </summary>
	string TrayType { get; }

	/// <summary>
	/// Contained vial type name, assigned in the System Configuration program
	/// </summary>
	string TrayVialTypeName { get; }

	/// <summary>
	/// Name of containing rack, assigned in the System Configuration program
	/// </summary>
	string TrayContainerName { get; }

	/// <summary>
	/// Reference to contained vial type object
	/// </summary>
	IModuleReference TrayVialTypeReference { get; }
	/// <summary>
	/// Gets the number of slots available to this tray definition
	/// </summary>
	int? Count { get; }

	/// <summary>
	/// Gets the zero based index of the first slot on the rack given to this tray definition
	/// </summary>
	int? SlotIndex { get; }

	/// <summary>
	/// Returns the name of the slot as it is used in the host application
	/// </summary>
	string SlotName { get; }

	/// <summary>
	/// Returns the number of available Positions -1 
	/// </summary>
	int? MaxIndex { get; }
}
}
