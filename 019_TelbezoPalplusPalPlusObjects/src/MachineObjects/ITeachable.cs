using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ITeachable capability
    /// </summary>
    public interface ITeachable : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
