using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IWashSource capability
    /// </summary>
    public interface IWashSource : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
