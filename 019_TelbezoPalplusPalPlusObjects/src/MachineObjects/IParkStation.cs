using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IParkStation capability
    /// </summary>
    public interface IParkStation : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
