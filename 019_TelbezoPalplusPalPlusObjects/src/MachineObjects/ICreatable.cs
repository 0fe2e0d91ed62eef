using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ICreatable capability
    /// </summary>
    public interface ICreatable : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
