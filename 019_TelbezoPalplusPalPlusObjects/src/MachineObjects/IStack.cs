using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IStack capability
    /// </summary>
    public interface IStack : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
