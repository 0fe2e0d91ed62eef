using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IImmutable capability
    /// </summary>
    public interface IImmutable : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
