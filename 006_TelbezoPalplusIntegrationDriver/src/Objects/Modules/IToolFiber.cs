using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Generated = Telbezo.Palplus.Integration.Driver.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
/*

 IModule capability.IToolFiber
 
 TOOLFIBER
 Capability to provide the fiber tool settings

 Properties:
 FiberLength					 Length of injection fiber
 StandbyPositionOffset			The offset of the injector head relative to the fiber inject position
 FiberAlignmentLeftHead /		The fiber alignment offsets for the left and right alignment heads. Offsets are considered to be relative to both alignment heads in standby position. Unit: Steps
 FiberAlignmentRightHead
 FiberExposureDirection		 The fiber exposure direction from calibration
*/

/// <summary>
/// IModule capability.IToolFiber
/// 
/// TOOLFIBER
/// Capability to provide the fiber tool settings
/// </summary>
[DriverModelObject( DriverModelObjectType.ModuleCapability, "IToolFiber" )]
	public interface IToolFiber : ITool, IModule, IModuleReference, ICapability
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

	#region IToolFiberProperties
	/// <summary>
	/// Length of injection fiber
	/// </summary>
	double? FiberLength { get; }

	/// <summary>
	/// The offset of the injector head relative to the fiber inject position
	/// </summary>
	double? StandbyPositionOffset { get; }

	/// <summary>
	/// The fiber alignment offset from calibration
	/// </summary>
	double? FiberAlignmentLeftHead { get; }

	/// <summary>
	/// The fiber alignment offset from calibration
	/// </summary>
	double? FiberAlignmentRightHead { get; }

	/// <summary>
	/// The fiber exposure direction from calibration
	/// </summary>
	int? FiberExposureDirection { get; }
	#endregion // IToolFiberProperties
}
}
