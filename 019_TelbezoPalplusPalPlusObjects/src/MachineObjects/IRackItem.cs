using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IRackItem capability
    /// </summary>
    public interface IRackItem : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
