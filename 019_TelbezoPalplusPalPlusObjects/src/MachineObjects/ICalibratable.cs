using Telbezo.Palplus.Base.Units;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ICalibratable capability
    /// </summary>
    public interface ICalibratable : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
        /// <summary>
        /// Provides access to the parameter 'Length'.
        /// </summary>
        /// <remarks>
        /// Physical length, either overall length or implicitly defined by other parameters
        /// </remarks>
        ParameterAccessor<double> Length { get; }
    }
}
