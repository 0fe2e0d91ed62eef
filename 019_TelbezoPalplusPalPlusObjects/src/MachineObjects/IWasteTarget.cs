using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IWasteTarget capability
    /// </summary>
    public interface IWasteTarget : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
