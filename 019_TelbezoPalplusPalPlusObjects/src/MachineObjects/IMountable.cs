using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IMountable capability
    /// </summary>
    public interface IMountable : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
