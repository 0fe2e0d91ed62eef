using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IParkSlot capability
    /// </summary>
    public interface IParkSlot : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
