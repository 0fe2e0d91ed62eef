using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IValveDrive capability
    /// </summary>
    public interface IValveDrive : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
