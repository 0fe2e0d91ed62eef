using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.ITool
 
 TOOL
 Capability to provide the tool settings
 
 Properties:
  Volume  The maximum volume of the habil
  Length  The retract length of the habil
*/

/// <summary>
/// IModule capability.ITool
/// 
/// TOOL
/// Capability to provide the tool settings
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "ITool" )]
	public interface ITool : IModule, IModuleReference, ICapability
	{
	#region ToolProperties
	/// <summary>
	/// Returns the maximal volume this tool can aspirate and dispense
	/// </summary>
	Quantity Volume { get; }
	#endregion // ToolProperties

	#region ToolParameters
	/// <summary>
	/// Returns the fixed length of this tool.
	/// </summary>
	Quantity Length { get; }
	#endregion // ToolParameters
	#region ToolParametersVe
	/// <summary>
	/// Returns the tool type.
	/// </summary>
	string Type { get; }
	#endregion // ToolParametersVe
}
}
