using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IToolWithoutPlunger capability
    /// </summary>
    public interface IToolWithoutPlunger : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
