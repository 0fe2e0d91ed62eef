using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ICartridge capability
    /// </summary>
    public interface ICartridge : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
