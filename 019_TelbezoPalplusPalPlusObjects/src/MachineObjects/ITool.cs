using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// Interface definition for ITool capability
    /// </summary>
    public interface ITool : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
        /// <summary>
        /// Provides access to the parameter 'Length'.
        /// </summary>
        /// <remarks>
        /// Length from the tool tip to the tool changer mounting flange
        /// </remarks>
        ParameterAccessor<double> Length { get; }
    }
}
