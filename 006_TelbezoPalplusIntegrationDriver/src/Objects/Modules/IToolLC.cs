using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IToolLC

 This module specifies LC capability of tool, it includes all ITool behavior, with WashSource derivation. This enables correct
 wash sequence regarding the tool configuration(liquid, fiber)
*/

/// <summary>
/// IModule capability.IToolLC
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IToolLC" )]
public interface IToolLC : IToolFluid, ITool, IWashSource, IModule, IModuleReference, ICapability
	{
	#region ToolProperties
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
	#endregion // ToolProperties

	#region IToolFluidProperties
	/// <summary>
	/// Length per needle tip
	/// </summary>
	double? NeedleLength { get; }
	#endregion // IToolFluidProperties
}
}
