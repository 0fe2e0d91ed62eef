using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ITrayType capability
    /// </summary>
    public interface ITrayType : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
