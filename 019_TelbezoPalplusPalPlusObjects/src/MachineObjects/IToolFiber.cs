using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IToolFiber capability
    /// </summary>
    public interface IToolFiber : ITool
    {
        /// <summary>
        /// Provides access to the parameter 'FiberLength'.
        /// </summary>
        /// <remarks>
        /// Length of the fiber itself
        /// </remarks>
        ParameterAccessor<double> FiberLength { get; }

        /// <summary>
        /// Provides access to the parameter 'StandbyPositionOffset'.
        /// </summary>
        /// <remarks>
        /// Flex travel that has to be stil available after a move to standy-by position. (current tracks)
        /// </remarks>
        ParameterAccessor<double> StandbyPositionOffset { get; }

        /// <summary>
        /// Provides access to the parameter 'FiberAlignmentLeftHead'.
        /// </summary>
        /// <remarks>
        /// Base fiber exposure alignment for left head platforms
        /// </remarks>
        ParameterAccessor<double> FiberAlignmentLeftHead { get; }

        /// <summary>
        /// Provides access to the parameter 'FiberAlignmentRightHead'.
        /// </summary>
        /// <remarks>
        /// Base fiber exposure alignment for right head platforms
        /// </remarks>
        ParameterAccessor<double> FiberAlignmentRightHead { get; }

        /// <summary>
        /// Provides access to the parameter 'FiberExposureDirection'.
        /// </summary>
        /// <remarks>
        /// Fiber exposure direction:<para/>
        /// 0 = backwards (horizontally)<para/>
        /// 1 = inwards (horizontally)<para/>
        /// 2 = vertically
        /// </remarks>
        ParameterAccessor<int> FiberExposureDirection { get; }

        /// <summary>
        /// Provides access to the parameter 'NeedsFiberAlignment'.
        /// </summary>
        /// <remarks>
        /// States if the fiber needs an alignment
        /// </remarks>
        ParameterAccessor<bool> NeedsFiberAlignment { get; }

        /// <summary>
        /// Provides access to the parameter 'Length'.
        /// </summary>
        /// <remarks>
        /// Length from the tool tip to the tool changer mounting flange
        /// </remarks>
        ParameterAccessor<double> Length { get; }
    }
}
