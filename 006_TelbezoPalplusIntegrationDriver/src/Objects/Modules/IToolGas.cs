using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IToolGas

 It is part of the Gas Analyzer project.
 
 Properties:
  NeedleLength	Length per needle tip
*/

/// <summary>
/// IModule capability.IToolGas
/// 
/// It is part of the Gas Analyzer project.
/// 
/// </summary>
[DriverModelObject(DriverModelObjectType.ModuleCapability, "IToolGas")]
	public interface IToolGas : IToolFluid, ITool, IModule, IModuleReference, ICapability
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
