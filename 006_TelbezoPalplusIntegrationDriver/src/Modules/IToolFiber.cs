using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: Fiber tool provides fiber-specific properties.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "IToolFiber")]
    public interface IToolFiber : ITool
    {
        /// <summary>
        /// The length of the fiber in millimeters.
        /// </summary>
        Quantity FiberLength { get; }

        /// <summary>
        /// The drawn off-position in millimeters.
        /// </summary>
        Quantity StandbyPositionOffset { get; }

        /// <summary>
        /// The alignment value of the left head in millimeters.
        /// </summary>
        Quantity FiberAlignmentLeftHead { get; }

        /// <summary>
        /// The alignment value of the right head in millimeters.
        /// </summary>
        Quantity FiberAlignmentRightHead { get; }

        /// <summary>
        /// The direction the fiber will be extended.
        /// </summary>
        int? FiberExposureDirection { get; }

        /// <summary>
        /// Whether or not the fiber requires an alignment process.
        /// </summary>
        bool? NeedsFiberAlignment { get; }
    }
}
