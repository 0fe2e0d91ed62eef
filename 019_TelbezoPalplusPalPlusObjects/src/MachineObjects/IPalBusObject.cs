using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IPalBusObject capability
    /// </summary>
    public interface IPalBusObject : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
