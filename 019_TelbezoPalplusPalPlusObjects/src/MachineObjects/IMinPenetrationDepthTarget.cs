using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IMinPenetrationDepthTarget capability
    /// </summary>
    public interface IMinPenetrationDepthTarget : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
