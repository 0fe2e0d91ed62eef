using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IDataPublisher capability
    /// </summary>
    public interface IDataPublisher : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
