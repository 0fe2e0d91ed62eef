using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IPumpModule capability
    /// </summary>
    public interface IPumpModule : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
