using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ITemplateBasedMachineObjectType capability
    /// </summary>
    public interface ITemplateBasedMachineObjectType : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
