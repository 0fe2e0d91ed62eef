using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IEditChildrenProhibited capability
    /// </summary>
    public interface IEditChildrenProhibited : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
