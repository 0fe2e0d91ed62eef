using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// A valve with two positions and 4 ports(<ITwoPositionNPortValve.Capability-IsA><SplitTargets>ICartridge, IConstForceInjector</SplitTargets></ITwoPositionNPortValve.Capability-IsA>).
    /// </summary>
    public interface ITwoPositionNPortValve : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
        /// <summary>
        /// Provides access to the parameter 'SwitchTime'.
        /// </summary>
        /// <remarks>
        /// Time for switching of port(switching a single position)
        /// </remarks>
        ParameterAccessor<double> SwitchTime { get; }
    }
}
