using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ITraySlotType capability
    /// </summary>
    public interface ITraySlotType : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
