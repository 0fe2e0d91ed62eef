using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: Robot arm that is controlling the movement of a tool
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "IRobotArm")]
    public interface IRobotArm : IModule
    {
        /// <summary>
        /// 3D addressing of the robot arms home position
        /// If <see cref="HomePositionExplicitlySet" /> is false, home position is always the current position
        /// </summary>
        EuclideanVector HomePosition { get; }

        /// <summary>
        /// Check if home position has been set explicitly.
        /// </summary>
        bool? HomePositionExplicitlySet { get; }

        /// <summary>
        /// 3D addressing of the robot arms eject position
        /// </summary>
        EuclideanVector EjectPosition { get; }

        /// <summary>
        /// Indicates the acceleration/deceleration performance in percent.
        /// The acceleration/deceleration performance values can be positive values between 10 or 15 and 100 percent.
        /// </summary>
        Quantity AccelerationFactor { get; }
    }
}
