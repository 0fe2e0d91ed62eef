using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ITeachTarget capability
    /// </summary>
    public interface ITeachTarget : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
