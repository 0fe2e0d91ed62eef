using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IDilutorValve capability
    /// </summary>
    public interface IDilutorValve : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
        /// <summary>
        /// Provides access to the parameter 'NumberOfPorts'.
        /// </summary>
        /// <remarks>
        /// Number of ports of valve<para/>
        /// statelist : [2 3 4 5 6 7 8 9 10]
        /// </remarks>
        ParameterAccessor<int> NumberOfPorts { get; }

        /// <summary>
        /// Provides access to the parameter 'SwitchTime'.
        /// </summary>
        /// <remarks>
        /// Time for switching of port(switching a single position)
        /// </remarks>
        ParameterAccessor<double> SwitchTime { get; }

        /// <summary>
        /// Provides access to the parameter 'ToolPositionPort'.
        /// </summary>
        /// <remarks>
        /// If tool is in Default position, then valve should be connected to this port
        /// </remarks>
        ParameterAccessor<int> ToolPositionPort { get; }

        /// <summary>
        /// Provides access to the parameter 'HomePositionPort'.
        /// </summary>
        /// <remarks>
        /// If dilutor is in Home position, then valve should be connected to this port
        /// </remarks>
        ParameterAccessor<int> HomePositionPort { get; }

        /// <summary>
        /// Provides access to the parameter 'CurrentPositionPort'.
        /// </summary>
        /// <remarks>
        /// Current position of valve, measured in port number
        /// </remarks>
        ParameterAccessor<int> CurrentPositionPort { get; }

        /// <summary>
        /// Provides access to the parameter 'PlungerHomingPositionPort'.
        /// </summary>
        /// <remarks>
        /// Specify port which should be used for return of plunger after downloading
        /// </remarks>
        ParameterAccessor<int> PlungerHomingPositionPort { get; }
    }
}
