using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ISelectorValve capability - valves with 12, 14, or 25 ports, but not 16, 18, or 24!
    /// </summary>
    public interface ISelectorValve : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
        /// <summary>
        /// Provides access to the parameter 'NumberOfPorts'.
        /// </summary>
        /// <remarks>
        /// statelist : [12 14 25]
        /// </remarks>
        ParameterAccessor<int> NumberOfPorts { get; }

        /// <summary>
        /// Provides access to the parameter 'SwitchTime'.
        /// </summary>
        /// <remarks>
        /// Time for switching of port(switching a single position)
        /// </remarks>
        ParameterAccessor<double> SwitchTime { get; }
    }
}
