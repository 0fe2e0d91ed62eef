using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IRackType capability
    /// </summary>
    public interface IRackType : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
