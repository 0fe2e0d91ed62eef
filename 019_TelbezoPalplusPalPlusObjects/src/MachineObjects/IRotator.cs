using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IRotator capability
    /// </summary>
    public interface IRotator : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
