using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IPermanent capability
    /// </summary>
    public interface IPermanent : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
