using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IRobotArm capability
    /// </summary>
    public interface IRobotArm : IMachineObjectData, IParameterContainer, IXmlSerializable
    {

        /// <summary>
        /// Provides access to the parameter 'HomePosition'.
        /// </summary>
        /// <remarks>
        /// Robot home position (Parking space)
        /// </remarks>
        ParameterAccessor<Vector> HomePosition { get; }

        /// <summary>
        /// Provides access to the parameter 'HomePositionExplicitlySet'.
        /// </summary>
        /// <remarks>
        /// Tells if the home position is explicitly or implicitly defined for this robot arm.
        /// If the value of this parameter is true, the home position is explicitly set and cannot be changed
        /// by driver runtime calculations. If it is false, the home position is not explicitly defined by the user
        /// and can be overwritten during runtime.
        /// </remarks>
        ParameterAccessor<bool> HomePositionExplicitlySet { get; }

        /// <summary>
        /// Provides access to the parameter 'EjectPosition'.
        /// </summary>
        /// <remarks>
        /// Position for ejecting tools and other components
        /// </remarks>
        ParameterAccessor<Vector> EjectPosition { get; }

        /// <summary>
        /// Provides access to the parameter 'AccelerationFactor'.
        /// </summary>
        /// <remarks>
        /// Relative acceleration factor for all robot movements
        /// </remarks>
        ParameterAccessor<double> AccelerationFactor { get; }

    }
}
