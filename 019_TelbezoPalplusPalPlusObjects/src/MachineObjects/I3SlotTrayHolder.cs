using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for I3SlotTrayHolder capability
    /// </summary>
    public interface I3SlotTrayHolder : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
