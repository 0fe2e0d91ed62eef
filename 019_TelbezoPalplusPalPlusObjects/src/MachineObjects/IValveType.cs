using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IValveType capability
    /// </summary>
    public interface IValveType : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
