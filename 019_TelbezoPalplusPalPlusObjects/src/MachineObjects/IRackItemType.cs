using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IRackItemType capability
    /// </summary>
    public interface IRackItemType : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
