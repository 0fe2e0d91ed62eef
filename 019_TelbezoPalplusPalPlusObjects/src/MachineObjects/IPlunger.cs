using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IPlunger capability
    /// </summary>
    public interface IPlunger : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
