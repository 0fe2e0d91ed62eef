using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ITraySlot capability
    /// </summary>
    public interface ITraySlot : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
