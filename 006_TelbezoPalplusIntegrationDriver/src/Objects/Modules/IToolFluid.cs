using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IToolFluid
 
 TOOLFLUID
 Capability to provide the fluid tool settings

 Properties:
 NeedleLength  Length per needle tip
*/

/// <summary>
/// IModule capability.IToolFluid
/// 
/// TOOLFLUID
/// Capability to provide the fluid tool settings
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IToolFluid" )]
	public interface IToolFluid : ITool, IModule, IModuleReference, ICapability
	{
	#region ITool
	/// <summary>
	/// Returns the maximal volume this tool can aspirate and dispense
	/// </summary>
	new Quantity Volume { get; }
	/// <summary>
	/// Returns the fixed length of this tool.
	/// </summary>
	new Quantity Length { get; }
	/// <summary>
	/// Returns the tool type.
	/// </summary>
	new string Type { get; }
	#endregion // ITool

	#region ToolFluidProperties
	/// <summary>
	/// Length per needle tip
	/// </summary>
	double? NeedleLength { get; }
	#endregion // ToolFluidProperties
}
}
